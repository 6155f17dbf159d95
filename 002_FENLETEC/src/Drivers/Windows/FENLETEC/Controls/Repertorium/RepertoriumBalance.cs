/*
 * Draws one summary row of fee and tax amounts that lines up with the repertorium table's columns.
 * On construction each label is placed left to right at a width read from RepertoriumColumns, and
 * the control's own size is set to the total width. Print repeats the row on a Graphics surface
 * using each column's print width, starting at column 6. It writes the amounts through
 * PriceLabel.Print and outlines each cell. Callers fill the labels through the public properties
 * before showing or printing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using FENLETEC.Controls.Repertorium;
using FENLETEC.Controls.Common;

namespace FENLETEC.Controls.Repertorium
{
    public sealed class RepertoriumBalance : UserControl
    {
        private Label description;
        private Label grupa;
        private PriceLabel spadek;
        private Label stawka;
        private PriceLabel cywilny;
        private Label empty;
        private PriceLabel skarbowa;
        private PriceLabel sadowa;
        private PriceLabel druk;
        private PriceLabel wynagrodzenie;
        private PriceLabel podatek;
        private PriceLabel kwota;
        private PriceLabel razem;

        private Container components;

        /// <summary>
        /// These properties expose the labels themselves, so callers set their text directly.
        /// </summary>
        public Label Description
        {
            get { return description; }
        }
        
        public Label  GrupaPodatkowa
        {
            get { return grupa; }
        }

        public PriceLabel PodatekOdSpadkowIDarowizn
        {
            get { return spadek; }
        }

        public Label StawkaPodatku
        {
            get { return stawka; }
        }
        
        public PriceLabel PodatekOdCzynnosciCywilnoPrawnych
        {
            get { return cywilny; }
        }

        public PriceLabel OplataSkarbowa
        {
            get { return skarbowa; }
        }

        public PriceLabel OplataSadowa
        {
            get { return sadowa; }
        }

        public PriceLabel OplataZaDrukKsiegiWieczystej
        {
            get { return druk; }
        }

        public PriceLabel WynagrodzenieNotariusza
        {
            get { return wynagrodzenie; }
        }

        public PriceLabel PodatekVAT
        {
            get { return podatek; }
        }

        public PriceLabel KwotaBrutto
        {
            get { return kwota; }
        }

        public PriceLabel Razem
        {
            get { return razem; }
        }

        public Label Empty
        {
            get { return empty; }
        }

        public RepertoriumBalance()
        {
            InitializeComponent();
            Initialize();
        }

        private void Initialize()
        {
            int posx = 0;
            // posy is used as the row height of every label, not as a vertical offset, since all
            // labels sit at y = 0.
            int posy = 20;
                        
            // The shared column widths are set up before they are read; Print later relies on this
            // having happened here.
            RepertoriumColumns.Initialize();
            RepertoriumColumn columns = RepertoriumColumns.Columns;

            SuspendLayout();

            description.Location = new Point(posx, 0);
            // The description label covers the first five columns. If columns 1 to 5 were each 50
            // wide, it would be 250 wide and grupa would start at x = 250.
            description.Size = new Size(columns[1].Width + columns[2].Width + columns[3].Width + columns[4].Width + columns[5].Width, posy);
            posx += description.Width;

            // Each label starts where the previous one ended, so its left edge equals the sum of
            // the widths before it.
            grupa.Location = new Point(posx, 0);
            grupa.Size = new Size(columns[6].Width, posy);
            posx += grupa.Width;

            spadek.Location = new Point(posx, 0);
            spadek.Size = new Size(columns[7].Width, posy);
            posx += spadek.Width;

            stawka.Location = new Point(posx, 0);
            stawka.Size = new Size(columns[8].Width, posy);
            posx += stawka.Width;

            cywilny.Location = new Point(posx, 0);
            cywilny.Size = new Size(columns[9].Width, posy);
            posx += cywilny.Width;

            skarbowa.Location = new Point(posx, 0);
            skarbowa.Size = new Size(columns[10].Width, posy);
            posx += skarbowa.Width;

            sadowa.Location = new Point(posx, 0);
            sadowa.Size = new Size(columns[11].Width, posy);
            posx += sadowa.Width;

            druk.Location = new Point(posx, 0);
            druk.Size = new Size(columns[12].Width, posy);
            posx += druk.Width;

            wynagrodzenie.Location = new Point(posx, 0);
            wynagrodzenie.Size = new Size(columns[13].Width, posy);
            posx += wynagrodzenie.Width;

            podatek.Location = new Point(posx, 0);
            podatek.Size = new Size(columns[14].Width, posy);
            posx += podatek.Width;

            kwota.Location = new Point(posx, 0);
            kwota.Size = new Size(columns[15].Width, posy);
            posx += kwota.Width;

            razem.Location = new Point(posx, 0);
            razem.Size = new Size(columns[16].Width, posy);
            posx += razem.Width;

            empty.Location = new Point(posx, 0);
            // The trailing empty label covers columns 17 to 21, so that the row spans the same
            // width as the table.
            empty.Size = new Size(columns[17].Width + columns[18].Width + columns[19].Width + columns[20].Width + columns[21].Width, posy);
            posx += empty.Width;

            Location = new Point(0, 0);
            // The designer's width of 2000 is replaced by the summed width, and the height is the
            // 20-pixel row height.
            Size = new Size(posx, posy);

            ResumeLayout(false);
        }

        /// <summary>
        /// Prints cells for columns 6 to 16 only, using PrintWidth rather than the on-screen
        /// widths; the description and trailing columns are not drawn. Every cell is height tall
        /// and x is the left edge of the column 6 cell.
        /// </summary>
        public void Print(Graphics g, int x, int y, int width , int height)
        {
            RepertoriumColumn columns = RepertoriumColumns.Columns;
            int posx = x;            

            // The group column is printed as an empty outlined cell, with no text.
            g.DrawRectangle(RepertoriumGraphicObjects.Pen, posx, y, columns[6].PrintWidth, height);
            posx += columns[6].PrintWidth;

            // The amount is drawn first and the cell border is drawn over it at the same
            // rectangle.
            spadek.Print(g, posx, y, columns[7].PrintWidth, height, true);
            g.DrawRectangle(RepertoriumGraphicObjects.Pen, posx, y, columns[7].PrintWidth, height);
            posx += columns[7].PrintWidth;            

            // The rate column is likewise printed as an empty outlined cell.
            g.DrawRectangle(RepertoriumGraphicObjects.Pen, posx, y, columns[8].PrintWidth, height);
            posx += columns[8].PrintWidth;            

            cywilny.Print(g, posx, y, columns[9].PrintWidth, height, true);
            g.DrawRectangle(RepertoriumGraphicObjects.Pen, posx, y, columns[9].PrintWidth, height);
            posx += columns[9].PrintWidth;           

            skarbowa.Print(g, posx, y, columns[10].PrintWidth, height, true);
            g.DrawRectangle(RepertoriumGraphicObjects.Pen, posx, y, columns[10].PrintWidth, height);
            posx += columns[10].PrintWidth;            

            sadowa.Print(g, posx, y, columns[11].PrintWidth, height, true);
            g.DrawRectangle(RepertoriumGraphicObjects.Pen, posx, y, columns[11].PrintWidth, height);
            posx += columns[11].PrintWidth;            

            druk.Print(g, posx, y, columns[12].PrintWidth, height, true);
            g.DrawRectangle(RepertoriumGraphicObjects.Pen, posx, y, columns[12].PrintWidth, height);            
            posx += columns[12].PrintWidth;            

            wynagrodzenie.Print(g, posx, y, columns[13].PrintWidth, height, true);
            g.DrawRectangle(RepertoriumGraphicObjects.Pen, posx, y, columns[13].PrintWidth, height);
            posx += columns[13].PrintWidth;
          
            podatek.Print(g, posx, y, columns[14].PrintWidth, height, true);
            g.DrawRectangle(RepertoriumGraphicObjects.Pen, posx, y, columns[14].PrintWidth, height);
            posx += columns[14].PrintWidth;
            
            kwota.Print(g, posx, y, columns[15].PrintWidth, height, true);
            g.DrawRectangle(RepertoriumGraphicObjects.Pen, posx, y, columns[15].PrintWidth, height);
            posx += columns[15].PrintWidth;            

            razem.Print(g, posx, y, columns[16].PrintWidth, height, true);
            g.DrawRectangle(RepertoriumGraphicObjects.Pen, posx, y, columns[16].PrintWidth, height);
            posx += columns[16].PrintWidth;
        }

        /// <summary>
        /// The child labels are disposed directly before the designer container, and then the base
        /// UserControl is disposed.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            description.Dispose();
            grupa.Dispose();
            spadek.Dispose();
            stawka.Dispose();
            cywilny.Dispose();
            skarbowa.Dispose();
            sadowa.Dispose();
            druk.Dispose();
            wynagrodzenie.Dispose();
            podatek.Dispose();
            kwota.Dispose();
            razem.Dispose();

            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.description = new System.Windows.Forms.Label();
            this.spadek = new FENLETEC.Controls.Common.PriceLabel();
            this.grupa = new System.Windows.Forms.Label();
            this.stawka = new System.Windows.Forms.Label();
            this.cywilny = new FENLETEC.Controls.Common.PriceLabel();
            this.skarbowa = new FENLETEC.Controls.Common.PriceLabel();
            this.sadowa = new FENLETEC.Controls.Common.PriceLabel();
            this.druk = new FENLETEC.Controls.Common.PriceLabel();
            this.wynagrodzenie = new FENLETEC.Controls.Common.PriceLabel();
            this.podatek = new FENLETEC.Controls.Common.PriceLabel();
            this.kwota = new FENLETEC.Controls.Common.PriceLabel();
            this.razem = new FENLETEC.Controls.Common.PriceLabel();
            this.empty = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // description
            // 
            this.description.BackColor = System.Drawing.SystemColors.Window;
            this.description.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.description.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
            this.description.Name = "description";
            this.description.Size = new System.Drawing.Size(100, 20);
            this.description.TabIndex = 0;
            this.description.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // spadek
            // 
            this.spadek.BackColor = System.Drawing.Color.White;
            this.spadek.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spadek.Location = new System.Drawing.Point(216, 0);
            this.spadek.Name = "spadek";
            this.spadek.Size = new System.Drawing.Size(100, 20);
            this.spadek.TabIndex = 1;
            this.spadek.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // grupa
            // 
            this.grupa.BackColor = System.Drawing.SystemColors.Window;
            this.grupa.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grupa.Location = new System.Drawing.Point(112, 0);
            this.grupa.Name = "grupa";
            this.grupa.Size = new System.Drawing.Size(100, 20);
            this.grupa.TabIndex = 2;
            // 
            // stawka
            // 
            this.stawka.BackColor = System.Drawing.SystemColors.Window;
            this.stawka.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.stawka.Location = new System.Drawing.Point(328, 0);
            this.stawka.Name = "stawka";
            this.stawka.Size = new System.Drawing.Size(100, 20);
            this.stawka.TabIndex = 3;
            // 
            // cywilny
            // 
            this.cywilny.BackColor = System.Drawing.Color.White;
            this.cywilny.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cywilny.Location = new System.Drawing.Point(440, 0);
            this.cywilny.Name = "cywilny";
            this.cywilny.Size = new System.Drawing.Size(100, 20);
            this.cywilny.TabIndex = 4;
            this.cywilny.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // skarbowa
            // 
            this.skarbowa.BackColor = System.Drawing.Color.White;
            this.skarbowa.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.skarbowa.Location = new System.Drawing.Point(552, 0);
            this.skarbowa.Name = "skarbowa";
            this.skarbowa.Size = new System.Drawing.Size(100, 20);
            this.skarbowa.TabIndex = 5;
            this.skarbowa.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // sadowa
            // 
            this.sadowa.BackColor = System.Drawing.Color.White;
            this.sadowa.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.sadowa.Location = new System.Drawing.Point(656, 0);
            this.sadowa.Name = "sadowa";
            this.sadowa.Size = new System.Drawing.Size(100, 20);
            this.sadowa.TabIndex = 6;
            this.sadowa.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // druk
            // 
            this.druk.BackColor = System.Drawing.Color.White;
            this.druk.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.druk.Location = new System.Drawing.Point(760, 0);
            this.druk.Name = "druk";
            this.druk.Size = new System.Drawing.Size(100, 20);
            this.druk.TabIndex = 7;
            this.druk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // wynagrodzenie
            // 
            this.wynagrodzenie.BackColor = System.Drawing.Color.White;
            this.wynagrodzenie.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.wynagrodzenie.Location = new System.Drawing.Point(864, 0);
            this.wynagrodzenie.Name = "wynagrodzenie";
            this.wynagrodzenie.Size = new System.Drawing.Size(100, 20);
            this.wynagrodzenie.TabIndex = 8;
            this.wynagrodzenie.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // podatek
            // 
            this.podatek.BackColor = System.Drawing.Color.White;
            this.podatek.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.podatek.Location = new System.Drawing.Point(960, 0);
            this.podatek.Name = "podatek";
            this.podatek.Size = new System.Drawing.Size(100, 20);
            this.podatek.TabIndex = 9;
            this.podatek.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // kwota
            // 
            this.kwota.BackColor = System.Drawing.Color.White;
            this.kwota.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.kwota.Location = new System.Drawing.Point(1064, 0);
            this.kwota.Name = "kwota";
            this.kwota.Size = new System.Drawing.Size(100, 20);
            this.kwota.TabIndex = 10;
            this.kwota.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // razem
            // 
            this.razem.BackColor = System.Drawing.Color.White;
            this.razem.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.razem.Location = new System.Drawing.Point(1168, 0);
            this.razem.Name = "razem";
            this.razem.Size = new System.Drawing.Size(100, 20);
            this.razem.TabIndex = 11;
            this.razem.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // empty
            // 
            this.empty.BackColor = System.Drawing.SystemColors.Window;
            this.empty.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.empty.Location = new System.Drawing.Point(1272, 0);
            this.empty.Name = "empty";
            this.empty.Size = new System.Drawing.Size(100, 20);
            this.empty.TabIndex = 12;
            // 
            // RepertoriumBalance
            // 
            this.Controls.Add(this.empty);
            this.Controls.Add(this.razem);
            this.Controls.Add(this.kwota);
            this.Controls.Add(this.podatek);
            this.Controls.Add(this.wynagrodzenie);
            this.Controls.Add(this.druk);
            this.Controls.Add(this.sadowa);
            this.Controls.Add(this.skarbowa);
            this.Controls.Add(this.cywilny);
            this.Controls.Add(this.stawka);
            this.Controls.Add(this.grupa);
            this.Controls.Add(this.spadek);
            this.Controls.Add(this.description);
            this.Name = "RepertoriumBalance";
            this.Size = new System.Drawing.Size(2000, 20);
            this.ResumeLayout(false);

        }
        #endregion            
    }
}
