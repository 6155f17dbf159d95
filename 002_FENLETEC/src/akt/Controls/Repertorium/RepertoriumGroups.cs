/*
 * Stacks RepertoriumGroup controls vertically at full width and grows its own height to fit them.
 * Groups are appended through the indexer setter, which also makes them child controls and
 * subscribes to their events. A lines change in any group restacks the groups and raises
 * ResizeNotification, while price changes are passed on unchanged through PriceChanged.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FENLETEC.Controls.Delegates;

namespace FENLETEC.Controls.Repertorium
{
	public class RepertoriumGroups : System.Windows.Forms.UserControl
	{
		private ArrayList groups;
		private System.ComponentModel.Container components = null;

		public ArrayList Groups {
			get {
				return groups;
			}
		}
		/// <summary>
		/// Returns the first group whose RodzinaOplat matches and throws when none does; the setter
		/// ignores the index and appends value as a new group.
		/// </summary>
		public RepertoriumGroup this[ long rodzina ] {
			get {
				foreach ( RepertoriumGroup g in groups )
					if ( g.RodzinaOplat == rodzina )
						return g;

				throw new Exception( 
					"Brak grupy opłat z numerem rodziny opłat równym - " +
					rodzina.ToString());
			}
			set {
				groups.Add( value );

				Controls.Add( value );

				value.LinesChanged += new LinesChangedEventHandler( RepertoriumGroups_LinesChanged );
				value.PriceChanged += new PriceChangedEventHandler( RepertoriumGroups_PriceChanged );
			}
		}

		event EventHandler resizeHandler;
		public event EventHandler ResizeNotification {
			add {
				resizeHandler += value;
			}
			remove {
				resizeHandler -= value;
			}
		}

		event PriceChangedEventHandler priceChanged;
		public event PriceChangedEventHandler PriceChanged {
			add {
				priceChanged += value;
			}
			remove {
				priceChanged -= value;
			}
		}

		public RepertoriumGroups() {
			InitializeComponent();

			Initialize();
		}

		private void Initialize() {
			groups = new ArrayList();
		}

		/// <summary>
		/// Groups are placed in list order, each at the running height, and tab order follows list
		/// order. With heights 40 and 60 the second group sits at y=40 and the control becomes 100
		/// high.
		/// </summary>
		public void PlaceGroups() {
			int width = this.Width;
			int height = 0;
			int counter = 0;

			SuspendLayout();

			foreach ( RepertoriumGroup tmp in groups ) {
				tmp.TabIndex = counter;
				tmp.Location = new Point( 0, height );
				tmp.Size = new Size( width, tmp.Height );
				height += tmp.Height;

				++counter;
			}

			Size = new Size( width, height );

			ResumeLayout();
		}

		/// <summary>
		/// Disposes every group, empties the list and the child controls, and then restacks, which
		/// leaves the height at 0.
		/// </summary>
		public void ClearGroups() {
			foreach ( RepertoriumGroup p in groups )
				p.Dispose();

			groups.Clear();

			Controls.Clear();

			PlaceGroups();
		}

		public void Save() {
			foreach ( RepertoriumGroup g in groups )
				g.Save();
		}

		private void RepertoriumGroups_LinesChanged(object sender, LinesChangedEventArgs e) {
			PlaceGroups();
			// Listeners are called with null sender and args after the new layout has been
			// applied.
			if ( resizeHandler != null )
				resizeHandler( null, null );
		}

		private void RepertoriumGroups_PriceChanged(object sender, PriceChangedEventArgs e) {
			if ( priceChanged != null )
				priceChanged( sender, e );
		}

		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				ClearGroups();

				if ( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Kod generowany przez Projektanta składników
		private void InitializeComponent()
		{
			// 
			// RepertoriumGroups
			// 
			this.Name = "RepertoriumGroups";
			this.Size = new System.Drawing.Size(176, 40);

		}
		#endregion
	}
}
