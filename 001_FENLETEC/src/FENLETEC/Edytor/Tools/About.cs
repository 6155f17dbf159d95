/*
 * Shows a fixed-size dialog with a picture, contact labels and a version label; the constructor
 * appends the executing assembly's version to that label. Both link labels start an external
 * process on the same web address, and OK closes the form. The registration button opens a KeyTest
 * dialog. When that dialog returns OK, it enables a fixed set of named controls on the command bar
 * passed to the second constructor.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using FENLETEC.Controls.LicencjaForm;
using System.Reflection;
using Office = Microsoft.Office.Core;

namespace FENLETEC.Edytor.Tools
{
	/// <summary>
	/// Summary description for About.
	/// </summary>
	public class About : Form
	{
		private LinkLabel link;
		private System.Windows.Forms.Label solleren;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.LinkLabel linkLabel1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label wersjaLabel;
		private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button rejestracjaButton;
		/// <summary>
		/// Set only by the CommandBar constructor and read only by rejestracjaButton_Click. It
		/// stays null when the parameterless constructor is used.
		/// </summary>
		private Office.CommandBar akt3MenuBar;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public About()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			Assembly info = Assembly.GetExecutingAssembly();
			string versionStr = info.GetName().Version.ToString();
			wersjaLabel.Text += versionStr;
		}

		public About(Office.CommandBar cb)
		{
			InitializeComponent();
			// Kept so that a successful registration can later re-enable controls on this bar.
			akt3MenuBar = cb;

			Assembly info = Assembly.GetExecutingAssembly();
			string versionStr = info.GetName().Version.ToString();
			wersjaLabel.Text += versionStr;
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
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
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(About));
			this.link = new System.Windows.Forms.LinkLabel();
			this.solleren = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.button1 = new System.Windows.Forms.Button();
			this.wersjaLabel = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.rejestracjaButton = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// link
			// 
			this.link.DisabledLinkColor = System.Drawing.Color.Black;
			this.link.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.link.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.link.LinkColor = System.Drawing.Color.Black;
			this.link.Location = new System.Drawing.Point(96, 288);
			this.link.Name = "link";
			this.link.Size = new System.Drawing.Size(200, 24);
			this.link.TabIndex = 0;
			this.link.TabStop = true;
			this.link.Text = "http://www.vendor.example";
			this.link.VisitedLinkColor = System.Drawing.Color.Black;
			this.link.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.link_LinkClicked);
			// 
			// solleren
			// 
			this.solleren.BackColor = System.Drawing.Color.Transparent;
			this.solleren.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.solleren.Location = new System.Drawing.Point(128, 312);
			this.solleren.Name = "solleren";
			this.solleren.Size = new System.Drawing.Size(136, 40);
			this.solleren.TabIndex = 2;
			this.solleren.Text = "Example Vendor Ltd.";
			this.solleren.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(96, 360);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(96, 16);
			this.label1.TabIndex = 3;
			this.label1.Text = "ul. Przykładowa 1 ";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(200, 360);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(96, 16);
			this.label2.TabIndex = 4;
			this.label2.Text = "00-000 Miasto";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(96, 384);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(96, 16);
			this.label3.TabIndex = 5;
			this.label3.Text = "tel. 000 000-00-00";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(200, 384);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(104, 16);
			this.label4.TabIndex = 6;
			this.label4.Text = "fax. 000 000-00-00";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// linkLabel1
			// 
			this.linkLabel1.LinkColor = System.Drawing.Color.Black;
			this.linkLabel1.Location = new System.Drawing.Point(152, 408);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size(88, 23);
			this.linkLabel1.TabIndex = 7;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = "www.vendor.example";
			this.linkLabel1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.linkLabel1.VisitedLinkColor = System.Drawing.Color.Black;
			this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(160, 440);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 8;
			this.button1.Text = "OK";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// wersjaLabel
			// 
			this.wersjaLabel.Location = new System.Drawing.Point(80, 272);
			this.wersjaLabel.Name = "wersjaLabel";
			this.wersjaLabel.Size = new System.Drawing.Size(232, 16);
			this.wersjaLabel.TabIndex = 9;
			this.wersjaLabel.Text = "wersja nr: ";
			this.wersjaLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(88, 8);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(216, 256);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 11;
			this.pictureBox1.TabStop = false;
			// 
			// rejestracjaButton
			// 
			this.rejestracjaButton.Location = new System.Drawing.Point(297, 440);
			this.rejestracjaButton.Name = "rejestracjaButton";
			this.rejestracjaButton.Size = new System.Drawing.Size(75, 23);
			this.rejestracjaButton.TabIndex = 12;
			this.rejestracjaButton.Text = "Rejestracja";
			this.rejestracjaButton.UseVisualStyleBackColor = true;
			this.rejestracjaButton.Click += new System.EventHandler(this.rejestracjaButton_Click);
			// 
			// About
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(384, 472);
			this.Controls.Add(this.rejestracjaButton);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.wersjaLabel);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.linkLabel1);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.solleren);
			this.Controls.Add(this.link);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "About";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "About";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		private void link_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Starts the "IExplore" process by name with the address as its argument; the click
			// event arguments are not read.
			System.Diagnostics.Process.Start("IExplore", "http://www.vendor.example");
		}

		private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start("IExplore", "http://www.vendor.example");
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void rejestracjaButton_Click(object sender, EventArgs e)
		{
			KeyTest form = new KeyTest();

			// Controls are enabled only when the key dialog returns OK; any other result leaves
			// the bar untouched.
			if (form.ShowDialog() == DialogResult.OK)
			{
                // One try covers all twelve lookups. If a caption is missing or the bar is null,
                // the controls before it stay enabled and those after it are skipped silently.
                try
                {
                    akt3MenuBar.Controls["Data"].Enabled = true;
                    akt3MenuBar.Controls["Notariusz"].Enabled = true;
                    akt3MenuBar.Controls["Osoba"].Enabled = true;
                    akt3MenuBar.Controls["Tytuł aktu"].Enabled = true;
                    akt3MenuBar.Controls["Paragrafy"].Enabled = true;
                    akt3MenuBar.Controls["Oplaty"].Enabled = true;
                    akt3MenuBar.Controls["Tekst"].Enabled = true;
                    akt3MenuBar.Controls["Statystyka"].Enabled = true;
                    akt3MenuBar.Controls["Wstaw liczbę"].Enabled = true;
                    akt3MenuBar.Controls["Wykreskuj"].Enabled = true;
                    akt3MenuBar.Controls["Do Repertorium"].Enabled = true;
                    akt3MenuBar.Controls["Import"].Enabled = true;
                }
                catch { }
			}
		}
	}
}
