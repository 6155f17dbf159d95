/*
 * Toolbar control with two date pickers and two image buttons that turns their UI events into
 * three public events. A change in either picker raises OnDataChanged, button1 raises Confirm and
 * button2 raises Odswierz. OdData and DoData read and write the pickers' Value directly, so
 * setting a different date through them also raises OnDataChanged.
 */
#region Using Directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Controls;

#endregion

namespace FENLETEC.Controls.ToolStripData
{
	/// <summary>
	/// UserControl container class for methods and controls related to Data Search and Reload.
	/// </summary>
	public class Data2x : UserControl
	{
	
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		public Data2x()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		//////////////////////////////////////////////////////////
		#region Control dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion
		//////////////////////////////////////////////////////////

		private DateTimePicker doDTP;
		private Button button1;
		private Button button2;
		private Label label1;
		private DateTimePicker odDTP;
		private Label label2;

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			doDTP = new System.Windows.Forms.DateTimePicker();
			button1 = new System.Windows.Forms.Button();
			button2 = new System.Windows.Forms.Button();
			label1 = new System.Windows.Forms.Label();
			odDTP = new System.Windows.Forms.DateTimePicker();
			label2 = new System.Windows.Forms.Label();
			SuspendLayout();
			// 
			// doDTP
			// 
			doDTP.CustomFormat = "dd-mm-yyyy";
			doDTP.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			doDTP.Location = new System.Drawing.Point(129, 0);
			doDTP.Name = "doDTP";
			doDTP.Size = new System.Drawing.Size(81, 20);
			doDTP.TabIndex = 1;
			doDTP.ValueChanged += new System.EventHandler(DTP_ValueChanged);
			// 
			// button1
			// 
			button1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			button1.Image = global::Controls.Properties.Resources.ikona_akceptuje; 
			
			button1.Location = new System.Drawing.Point(213, 0);
			button1.Name = "button1";
			button1.Size = new System.Drawing.Size(19, 20);
			button1.TabIndex = 4;
			button1.UseVisualStyleBackColor = true;
			button1.Click += new System.EventHandler(button1_Click);
			// 
			// button2
			// 
			button2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			button2.Image = global::Controls.Properties.Resources.ikona_odswiez_a; 
			button2.Location = new System.Drawing.Point(238, 0);
			button2.Name = "button2";
			button2.Size = new System.Drawing.Size(19, 20);
			button2.TabIndex = 5;
			button2.UseVisualStyleBackColor = true;
			button2.Click += new System.EventHandler(button2_Click);
			// 
			// label1
			// 
			label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			label1.Location = new System.Drawing.Point(3, 2);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(23, 18);
			label1.TabIndex = 2;
			label1.Text = "od";
			// 
			// odDTP
			// 
			odDTP.CustomFormat = "dd-mm-yyyy";
			odDTP.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			odDTP.Location = new System.Drawing.Point(23, 0);
			odDTP.Name = "odDTP";
			odDTP.Size = new System.Drawing.Size(81, 20);
			odDTP.TabIndex = 0;
			odDTP.ValueChanged += new System.EventHandler(DTP_ValueChanged);
			// 
			// label2
			// 
			label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			label2.Location = new System.Drawing.Point(110, 2);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(23, 18);
			label2.TabIndex = 3;
			label2.Text = "do";
			// 
			// Data2x
			// 
			this.AccessibleRole = System.Windows.Forms.AccessibleRole.MenuPopup;
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			BackColor = System.Drawing.SystemColors.Menu;
			Controls.Add(button2);
			Controls.Add(button1);
			Controls.Add(odDTP);
			Controls.Add(doDTP);
			Controls.Add(label2);
			Controls.Add(label1);
			Name = "Data2x";
			Size = new System.Drawing.Size(259, 20);
			ResumeLayout(false);

		}
		#endregion

		#region Event Handling
		/// <summary>
		/// Event related to both selection change events.
		/// </summary>
		public event EventHandler OnDataChanged;
		public event EventHandler Confirm;
		public event EventHandler Odswierz;

		/// <summary>
		/// Raises the event with a fresh EventArgs and does nothing when no handler is attached; it
		/// is public, so other code can raise it too.
		/// </summary>
		public void DataChanged()
		{
			if (OnDataChanged != null)
				OnDataChanged(this, new EventArgs());
		}
		public void DataConfirm()
		{
			if (Confirm != null)
				Confirm(this, new EventArgs());
		}
		public void DataOdswierz()
		{
			if (Odswierz != null)
				Odswierz(this, new EventArgs());
		}
		#endregion


		//------------------- Properties ------------------
		public DateTime OdData
		{
			get {return odDTP.Value;}
			// Assigning a different value fires the picker's ValueChanged, and so OnDataChanged.
			set {odDTP.Value = value;}
		}
		public DateTime DoData
		{
			get {return doDTP.Value;}
			set {doDTP.Value = value;}
		}

		private void monthCalendar1_DateSelected(object sender, DateRangeEventArgs e)
		{
			MessageBox.Show("DateSelected");
		}

		/// <summary>
		/// Shared by both pickers; DataChanged passes this control as sender, so listeners cannot
		/// tell which picker changed.
		/// </summary>
		private void DTP_ValueChanged(object sender, System.EventArgs e)
		{
			DataChanged();
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			DataConfirm();
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			DataOdswierz();
		}
	}
}
