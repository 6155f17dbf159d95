/*
 * A user control that lists rows of the czynnosc table in a details-view ListView when its fill
 * button is clicked. FillOperations runs a row-count query and then loads at most the first 100
 * rows. It rebuilds three columns and adds one item per row: a running index, the row's first
 * field and its third field.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using FENLETEC.Classes.Configuration;
using FENLETEC.DataBase;
using System.Data;

namespace FENLETEC.Controls.Repertorium {
	/// <summary>
	/// Description of OperationArchFindList.
	/// </summary>
	public class OperationArchFindList : System.Windows.Forms.UserControl {
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListView list;
		private System.Windows.Forms.Button FillBT;
    private System.Windows.Forms.Button button2;
		
    private int liczbaWierszy = 0;
    private int biezWiersz = 0;
    private int pozStartLimit = 0;
    private int pozEndLimit = 0;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Managed components are released only when disposing is true, that is, on an explicit
			// Dispose call rather than from the finalizer.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
      this.list = new System.Windows.Forms.ListView();
      this.FillBT = new System.Windows.Forms.Button();
      this.button2 = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // list
      // 
      this.list.Location = new System.Drawing.Point(3, 3);
      this.list.Name = "list";
      this.list.Size = new System.Drawing.Size(789, 364);
      this.list.TabIndex = 0;
      this.list.UseCompatibleStateImageBehavior = false;
      // 
      // FillBT
      // 
      this.FillBT.Location = new System.Drawing.Point(3, 373);
      this.FillBT.Name = "FillBT";
      this.FillBT.Size = new System.Drawing.Size(154, 23);
      this.FillBT.TabIndex = 1;
      this.FillBT.Text = "Wypełnij czynnosciami";
      this.FillBT.UseVisualStyleBackColor = true;
      this.FillBT.Click += new System.EventHandler(this.FillBT_Click);
      // 
      // button2
      // 
      this.button2.Location = new System.Drawing.Point(333, 399);
      this.button2.Name = "button2";
      this.button2.Size = new System.Drawing.Size(75, 23);
      this.button2.TabIndex = 2;
      this.button2.Text = "button2";
      this.button2.UseVisualStyleBackColor = true;
      // 
      // OperationArchFindList
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.button2);
      this.Controls.Add(this.FillBT);
      this.Controls.Add(this.list);
      this.Name = "OperationArchFindList";
      this.Size = new System.Drawing.Size(795, 454);
      this.ResumeLayout(false);

		}
		public OperationArchFindList() {
			 InitializeComponent();
		}

    public void FillOperations() {
      int q = 0;

      string query = "SELECT COUNT(*) FROM czynnosc"; 
      DataSet ds = DataBase.DataBase.QueryDs(query, RepertoriumConfiguration.IP, "fenletec", FENLETEC.Classes.IpAddress.Uzytkownik, FENLETEC.Classes.IpAddress.Haslo);

      Convert.ToInt32(ds.Tables[0].Rows[0][0].ToString());

      // LIMIT 0,100 means offset 0 and at most 100 rows, so later rows never appear in the list.
      query = "SELECT * FROM czynnosc LIMIT 0,100"; 
      ds = DataBase.DataBase.QueryDs(query, RepertoriumConfiguration.IP, "fenletec", FENLETEC.Classes.IpAddress.Uzytkownik, FENLETEC.Classes.IpAddress.Haslo);
      list.Scrollable=true;
      // BeginUpdate holds off repainting until EndUpdate, so adding many items redraws the list
      // only once.
      list.BeginUpdate();
      list.View = View.Details;
      list.HeaderStyle = ColumnHeaderStyle.Nonclickable;
      // Columns and items are cleared first, so clicking again rebuilds the list instead of adding
      // duplicate columns and rows.
      list.Columns.Clear();
      ColumnHeader col0 = new ColumnHeader();
      ColumnHeader col1 = new ColumnHeader();
      ColumnHeader col2 = new ColumnHeader();
      col0.Name = "index";
      col0.Text = "Index";
      col1.Name = "id";
      col1.Text = "ID";
      col2.Name = "text";
      col2.Text = "TEXT";
      list.Columns.Add(col0);
      list.Columns.Add(col1);
      list.Columns.Add(col2);
      list.Items.Clear();
      foreach(DataRow d in ds.Tables[0].Rows){

        string[] subItems = new string[3];
        // The post-increment numbers the rows 0, 1, 2 and so on.
        subItems[0] = (q++).ToString();
        subItems[1] = d[0].ToString();
        // The second field, d[1], is skipped; which field lands here depends on the column order
        // that SELECT * returns.
        subItems[2] = d[2].ToString();

        ListViewItem  item = new ListViewItem(subItems);

        list.Items.Add(item);

      }
      list.EndUpdate();

    }
		
		void FillBT_Click(object sender, EventArgs e)
		{
			FillOperations();
		}
	}
}
