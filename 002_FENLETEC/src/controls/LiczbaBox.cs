using System;
using System.Windows.Forms;
namespace FENLETEC.Controls {
	public sealed class LiczbaBox : TextBox {

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public int Value {
			get { 
				try {
					// The comma is turned into a dot so parsing ignores the current culture.
					// Converting the decimal to int rounds half to even, so "2,5" gives 2 and
					// "3,5" gives 4.
					return Convert.ToInt32(Convert.ToDecimal(Text.Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));
				}
				catch {
					// Empty, unparsable or out-of-range text reads as 0.
					return 0;
				}
			}
			set { 
				Text = value.ToString();
			}
		}

		public LiczbaBox(System.ComponentModel.IContainer container) {
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
		}

		public LiczbaBox() {
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			InitializeComponent();

			TextAlign=HorizontalAlignment.Right;
			Text="0";
			Multiline=false;
		}

		protected override void OnKeyPress(KeyPressEventArgs e) {
			
			int keyCode=Convert.ToInt32(e.KeyChar);

			// Codes 48 to 57 are the digits 0 to 9.
			if ((keyCode>47)&&(keyCode<=57)) { //jeśli cyfra
				e.Handled=false;
				return;
			}

			if (keyCode==44) { //jeśli przecinek
				// Only one comma is accepted as the decimal separator.
				if (Text.IndexOf(',')>-1) { //przecinek już istnieje
					e.Handled=true;
					return;
				}
				e.Handled=false;
				return;
			}

			if ((keyCode==46)||(keyCode==32)) { //kropka lub biały znak
				e.Handled=true;
				return;
			}

			if (keyCode==8) {//backspace dozwolony
				e.Handled=false;
				return;
			}

			//nie dozwolony
			e.Handled=true;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			components = new System.ComponentModel.Container();
        }
		#endregion
	}
}
