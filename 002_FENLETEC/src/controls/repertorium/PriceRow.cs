/*
 * Shows one row of ten numeric cells side by side, each a PriceTextBox except the NumericTextBox
 * GrupaPodatkowa, placed by the widths of RepertoriumColumns entries 5 through 14. FillData loads
 * the cells from a PriceData object. Save writes them back as one UPDATE on the Oplata table for
 * the record whose id_oplaty equals IdOplaty. Print draws the cells onto a Graphics surface using
 * each column's PrintWidth. Edits inside the cells reach the owner through the PriceChanged and
 * RowsChanged events, and RowsChanged carries IdOplaty, so IdOplaty has to be set before Save is
 * called or row events are handled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using FENLETEC.Classes;
using FENLETEC.Classes.DataBase;
using static FENLETEC.Classes.Enumerators;
using FENLETEC.Controls.Common;
using FENLETEC.Controls.Delegates;

namespace FENLETEC.Controls.Repertorium
{
    /// <summary>
    /// The row's own background is ControlText, and each cell is laid out two pixels narrower than
    /// its column, so that color shows in the two-pixel strip between neighbouring cells.
    /// </summary>
    public sealed class PriceRow : UserControl
    {
        /// <summary>
        /// Database key of the Oplata record this row edits; Save uses it in the WHERE clause and
        /// PriceRow_RowChanged passes it in RowsChangedEventArgs.
        /// </summary>
        private Int64 oplata;
        private PriceTextBox WartoscPrzedmiotu;
        private NumericTextBox GrupaPodatkowa;
        private PriceTextBox PodatekOdSpadkowIDarowizn;
        private PriceTextBox PodatekOdCzynnosciCywilnoPrawnych;
        private PriceTextBox OplataSkarbowa;
        private PriceTextBox OplataSadowa;
        private PriceTextBox OplataZaDrukKsiegiWieczystej;
        private PriceTextBox WynagrodzenieNotariusza;
        private PriceTextBox PodatekVAT;
        private System.ComponentModel.Container components;
        /// <summary>
        /// Unlike the other PriceTextBox cells, this one gets no PriceChanged or RowChanged
        /// subscription in InitializeComponent, so its edits raise neither row event.
        /// </summary>
        private PriceTextBox StawkaPodatku;
        /// <summary>
        /// Total laid-out width computed in Initialize; it stays 0 until that method runs.
        /// </summary>
        private Int32 width;

        #region EventHandlers

        /// <summary>
        /// Makes it possible to add rows
        /// </summary>
        public event RowsChangedEventHandler RowsChanged;

        /// <summary>
        /// Makes it possible to adjust price statistics
        /// </summary>
        public event PriceChangedEventHandler PriceChanged;

        #endregion EventHandlers

        #region Properties

        /// <summary>
        /// Each property named ...Control hands out the cell itself rather than its value, so
        /// callers can read or set Value and subscribe to the cell's own events.
        /// </summary>
        public PriceTextBox WartoscPrzedmiotuControl
        {
            get
            {
                return this.WartoscPrzedmiotu;
            }
        }

        public NumericTextBox GrupaPodatkowaControl
        {
            get
            {
                return this.GrupaPodatkowa;
            }
        }

        public PriceTextBox PodatekOdSpadkowIDarowiznControl
        {
            get
            {
                return this.PodatekOdSpadkowIDarowizn;
            }
        }

        public PriceTextBox StawkaPodatkuControl
        {
            get
            {
                return this.StawkaPodatku;
            }
        }

        public PriceTextBox PodatekOdCzynnosciCywilnoPrawnychControl
        {
            get
            {
                return this.PodatekOdCzynnosciCywilnoPrawnych;
            }
        }

        public PriceTextBox OplataSkarbowaControl
        {
            get
            {
                return this.OplataSkarbowa;
            }
        }

        public PriceTextBox OplataSadowaControl
        {
            get
            {
                return this.OplataSadowa;
            }
        }

        public PriceTextBox OplataZaDrukKsiegiWieczystejControl
        {
            get
            {
                return this.OplataZaDrukKsiegiWieczystej;
            }
        }

        public PriceTextBox WynagrodzenieNotariuszaControl
        {
            get
            {
                return this.WynagrodzenieNotariusza;
            }
        }

        public PriceTextBox PodatekVATControl
        {
            get
            {
                return this.PodatekVAT;
            }
        }

        /// <summary>
        /// Declared on PriceRow, this hides Control.Width for callers holding a PriceRow reference
        /// and returns the width fixed in Initialize, not the live Size.Width.
        /// </summary>
        public Int32 Width
        {
            get
            {
                return this.width;
            }
        }

        /// <summary>
        /// Not shown in any cell; setting it only changes which database record Save updates and
        /// which id RowsChanged reports.
        /// </summary>
        public Int64 IdOplaty
        {
            get
            {
                return this.oplata;
            }
            set
            {
                this.oplata = value;
            }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the PriceRow class.
        /// </summary>
        public PriceRow()
        {
            this.InitializeComponent();
            // Runs after InitializeComponent because it repositions and resizes the cells that
            // method created, replacing the fixed designer locations and 20-pixel height with
            // column-based ones.
            this.Initialize();
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        private void Initialize()
        {
            // ResizeRedraw makes the control repaint fully whenever its size changes.
            this.ResizeRedraw = true;
            // Starts at 1, so the first cell is inset one pixel from the row's left edge.
            Int32 left = 1;
            Int32 height = 13;
            // Called before any Columns entry is read below.
            RepertoriumColumns.Initialize();
            this.SuspendLayout();

            #region 5
            this.WartoscPrzedmiotu.Location = new System.Drawing.Point(left, 0);
            // Each cell is its column's width minus 2, and the next cell starts a full column
            // width later; with column 5 at 100 and column 6 at 80, this cell starts at x 1 with
            // width 98 and the next starts at x 101 with width 78.
            this.WartoscPrzedmiotu.Size = new System.Drawing.Size(RepertoriumColumns.Columns[5].Width - 2, height);
            left += RepertoriumColumns.Columns[5].Width;
            #endregion 5

            #region 6
            this.GrupaPodatkowa.Location = new System.Drawing.Point(left, 0);
            this.GrupaPodatkowa.Size = new System.Drawing.Size(RepertoriumColumns.Columns[6].Width - 2, height);
            left += RepertoriumColumns.Columns[6].Width;
            #endregion 6

            #region 7
            this.PodatekOdSpadkowIDarowizn.Location = new System.Drawing.Point(left, 0);
            this.PodatekOdSpadkowIDarowizn.Size = new System.Drawing.Size(RepertoriumColumns.Columns[7].Width - 2, height);
            left += RepertoriumColumns.Columns[7].Width;
            #endregion 7

            #region 8
            // Column 8 is placed between columns 7 and 9 on screen, although its TabIndex of 10
            // puts it last in keyboard order.
            this.StawkaPodatku.Location = new System.Drawing.Point(left, 0);
            this.StawkaPodatku.Size = new System.Drawing.Size(RepertoriumColumns.Columns[8].Width - 2, height);
            left += RepertoriumColumns.Columns[8].Width;
            #endregion 8

            #region 9
            this.PodatekOdCzynnosciCywilnoPrawnych.Location = new System.Drawing.Point(left, 0);
            this.PodatekOdCzynnosciCywilnoPrawnych.Size = new System.Drawing.Size(RepertoriumColumns.Columns[9].Width - 2, height);
            left += RepertoriumColumns.Columns[9].Width;
            #endregion 9

            #region 10
            this.OplataSkarbowa.Location = new System.Drawing.Point(left, 0);
            this.OplataSkarbowa.Size = new System.Drawing.Size(RepertoriumColumns.Columns[10].Width - 2, height);
            left += RepertoriumColumns.Columns[10].Width;
            #endregion 10

            #region 11
            this.OplataSadowa.Location = new System.Drawing.Point(left, 0);
            this.OplataSadowa.Size = new System.Drawing.Size(RepertoriumColumns.Columns[11].Width - 2, height);
            left += RepertoriumColumns.Columns[11].Width;
            #endregion 11

            #region 12
            this.OplataZaDrukKsiegiWieczystej.Location = new System.Drawing.Point(left, 0);
            this.OplataZaDrukKsiegiWieczystej.Size = new System.Drawing.Size(RepertoriumColumns.Columns[12].Width - 2, height);
            left += RepertoriumColumns.Columns[12].Width;
            #endregion 12

            #region 13
            this.WynagrodzenieNotariusza.Location = new System.Drawing.Point(left, 0);
            this.WynagrodzenieNotariusza.Size = new System.Drawing.Size(RepertoriumColumns.Columns[13].Width - 2, height);
            left += RepertoriumColumns.Columns[13].Width;
            #endregion 13

            #region 14
            this.PodatekVAT.Location = new System.Drawing.Point(left, 0);
            this.PodatekVAT.Size = new System.Drawing.Size(RepertoriumColumns.Columns[14].Width - 2, height);
            left += RepertoriumColumns.Columns[14].Width;
            #endregion 14

            // The final left equals 1 plus the sum of column widths 5 through 14; both Size and
            // the width field take that value, with a height of 13.
            this.Size = new System.Drawing.Size(left, height);
            this.width = left;
            // ResumeLayout(false) closes the SuspendLayout above without forcing an immediate
            // layout pass.
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Creates the ten cells, gives them placeholder positions and sizes that Initialize later
        /// overrides, and subscribes the row's handlers to their events; only WartoscPrzedmiotu and
        /// GrupaPodatkowa also forward raw TextChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.StawkaPodatku = new PriceTextBox();
            this.PodatekVAT = new PriceTextBox();
            this.WynagrodzenieNotariusza = new PriceTextBox();
            this.GrupaPodatkowa = new NumericTextBox();
            this.OplataZaDrukKsiegiWieczystej = new PriceTextBox();
            this.OplataSadowa = new PriceTextBox();
            this.OplataSkarbowa = new PriceTextBox();
            this.PodatekOdCzynnosciCywilnoPrawnych = new PriceTextBox();
            this.PodatekOdSpadkowIDarowizn = new PriceTextBox();
            this.WartoscPrzedmiotu = new PriceTextBox();
            this.SuspendLayout();
            // 
            // StawkaPodatku
            // 
            this.StawkaPodatku.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            this.StawkaPodatku.BorderStyle = BorderStyle.None;
            this.StawkaPodatku.In = true;
            this.StawkaPodatku.Location = new System.Drawing.Point(312, 0);
            this.StawkaPodatku.Multiline = true;
            this.StawkaPodatku.Name = "StawkaPodatku";
            this.StawkaPodatku.Size = new System.Drawing.Size(96, 20);
            this.StawkaPodatku.TabIndex = 10;
            this.StawkaPodatku.TextAlign = HorizontalAlignment.Right;
            this.StawkaPodatku.Value = 0d;
            // 
            // PodatekVAT
            // 
            this.PodatekVAT.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            this.PodatekVAT.BorderStyle = BorderStyle.None;
            this.PodatekVAT.In = true;
            this.PodatekVAT.Location = new System.Drawing.Point(936, 0);
            this.PodatekVAT.Multiline = true;
            this.PodatekVAT.Name = "PodatekVAT";
            this.PodatekVAT.Size = new System.Drawing.Size(100, 20);
            this.PodatekVAT.TabIndex = 9;
            this.PodatekVAT.TextAlign = HorizontalAlignment.Right;
            this.PodatekVAT.Value = 0d;
            this.PodatekVAT.PriceChanged += new PriceChangedEventHandler(this.PriceRow_PriceChanged);
            this.PodatekVAT.RowChanged += new RowChangedEventHandler(this.PriceRow_RowChanged);
            // 
            // WynagrodzenieNotariusza
            // 
            this.WynagrodzenieNotariusza.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            this.WynagrodzenieNotariusza.BorderStyle = BorderStyle.None;
            this.WynagrodzenieNotariusza.In = true;
            this.WynagrodzenieNotariusza.Location = new System.Drawing.Point(832, 0);
            this.WynagrodzenieNotariusza.Multiline = true;
            this.WynagrodzenieNotariusza.Name = "WynagrodzenieNotariusza";
            this.WynagrodzenieNotariusza.Size = new System.Drawing.Size(100, 20);
            this.WynagrodzenieNotariusza.TabIndex = 8;
            this.WynagrodzenieNotariusza.TextAlign = HorizontalAlignment.Right;
            this.WynagrodzenieNotariusza.Value = 0d;
            this.WynagrodzenieNotariusza.PriceChanged += new PriceChangedEventHandler(this.PriceRow_PriceChanged);
            this.WynagrodzenieNotariusza.RowChanged += new RowChangedEventHandler(this.PriceRow_RowChanged);
            // 
            // GrupaPodatkowa
            // 
            this.GrupaPodatkowa.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            this.GrupaPodatkowa.BackColor = System.Drawing.SystemColors.Window;
            this.GrupaPodatkowa.BorderStyle = BorderStyle.None;
            this.GrupaPodatkowa.In = true;
            this.GrupaPodatkowa.Location = new System.Drawing.Point(104, 0);
            this.GrupaPodatkowa.Multiline = true;
            this.GrupaPodatkowa.Name = "GrupaPodatkowa";
            this.GrupaPodatkowa.Size = new System.Drawing.Size(96, 20);
            this.GrupaPodatkowa.TabIndex = 1;
            this.GrupaPodatkowa.TextAlign = HorizontalAlignment.Right;
            this.GrupaPodatkowa.Value = 0;
            this.GrupaPodatkowa.RowChanged += new RowChangedEventHandler(this.PriceRow_RowChanged);
            this.GrupaPodatkowa.TextChanged += new EventHandler(this.GrupaPodatkowa_TextChanged);
            // 
            // OplataZaDrukKsiegiWieczystej
            // 
            this.OplataZaDrukKsiegiWieczystej.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            this.OplataZaDrukKsiegiWieczystej.BorderStyle = BorderStyle.None;
            this.OplataZaDrukKsiegiWieczystej.In = true;
            this.OplataZaDrukKsiegiWieczystej.Location = new System.Drawing.Point(728, 0);
            this.OplataZaDrukKsiegiWieczystej.Multiline = true;
            this.OplataZaDrukKsiegiWieczystej.Name = "OplataZaDrukKsiegiWieczystej";
            this.OplataZaDrukKsiegiWieczystej.Size = new System.Drawing.Size(100, 20);
            this.OplataZaDrukKsiegiWieczystej.TabIndex = 7;
            this.OplataZaDrukKsiegiWieczystej.TextAlign = HorizontalAlignment.Right;
            this.OplataZaDrukKsiegiWieczystej.Value = 0d;
            this.OplataZaDrukKsiegiWieczystej.PriceChanged += new PriceChangedEventHandler(this.PriceRow_PriceChanged);
            this.OplataZaDrukKsiegiWieczystej.RowChanged += new RowChangedEventHandler(this.PriceRow_RowChanged);
            // 
            // OplataSadowa
            // 
            this.OplataSadowa.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            this.OplataSadowa.BorderStyle = BorderStyle.None;
            this.OplataSadowa.In = true;
            this.OplataSadowa.Location = new System.Drawing.Point(624, 0);
            this.OplataSadowa.Multiline = true;
            this.OplataSadowa.Name = "OplataSadowa";
            this.OplataSadowa.Size = new System.Drawing.Size(100, 20);
            this.OplataSadowa.TabIndex = 6;
            this.OplataSadowa.TextAlign = HorizontalAlignment.Right;
            this.OplataSadowa.Value = 0d;
            this.OplataSadowa.PriceChanged += new PriceChangedEventHandler(this.PriceRow_PriceChanged);
            this.OplataSadowa.RowChanged += new RowChangedEventHandler(this.PriceRow_RowChanged);
            // 
            // OplataSkarbowa
            // 
            this.OplataSkarbowa.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            this.OplataSkarbowa.BorderStyle = BorderStyle.None;
            this.OplataSkarbowa.In = true;
            this.OplataSkarbowa.Location = new System.Drawing.Point(520, 0);
            this.OplataSkarbowa.Multiline = true;
            this.OplataSkarbowa.Name = "OplataSkarbowa";
            this.OplataSkarbowa.Size = new System.Drawing.Size(100, 20);
            this.OplataSkarbowa.TabIndex = 5;
            this.OplataSkarbowa.TextAlign = HorizontalAlignment.Right;
            this.OplataSkarbowa.Value = 0d;
            this.OplataSkarbowa.PriceChanged += new PriceChangedEventHandler(this.PriceRow_PriceChanged);
            this.OplataSkarbowa.RowChanged += new RowChangedEventHandler(this.PriceRow_RowChanged);
            // 
            // PodatekOdCzynnosciCywilnoPrawnych
            // 
            this.PodatekOdCzynnosciCywilnoPrawnych.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            this.PodatekOdCzynnosciCywilnoPrawnych.BorderStyle = BorderStyle.None;
            this.PodatekOdCzynnosciCywilnoPrawnych.In = true;
            this.PodatekOdCzynnosciCywilnoPrawnych.Location = new System.Drawing.Point(416, 0);
            this.PodatekOdCzynnosciCywilnoPrawnych.Multiline = true;
            this.PodatekOdCzynnosciCywilnoPrawnych.Name = "PodatekOdCzynnosciCywilnoPrawnych";
            this.PodatekOdCzynnosciCywilnoPrawnych.Size = new System.Drawing.Size(100, 20);
            this.PodatekOdCzynnosciCywilnoPrawnych.TabIndex = 4;
            this.PodatekOdCzynnosciCywilnoPrawnych.TextAlign = HorizontalAlignment.Right;
            this.PodatekOdCzynnosciCywilnoPrawnych.Value = 0d;
            this.PodatekOdCzynnosciCywilnoPrawnych.PriceChanged += new PriceChangedEventHandler(this.PriceRow_PriceChanged);
            this.PodatekOdCzynnosciCywilnoPrawnych.RowChanged += new RowChangedEventHandler(this.PriceRow_RowChanged);
            // 
            // PodatekOdSpadkowIDarowizn
            // 
            this.PodatekOdSpadkowIDarowizn.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            this.PodatekOdSpadkowIDarowizn.BorderStyle = BorderStyle.None;
            this.PodatekOdSpadkowIDarowizn.In = true;
            this.PodatekOdSpadkowIDarowizn.Location = new System.Drawing.Point(208, 0);
            this.PodatekOdSpadkowIDarowizn.Multiline = true;
            this.PodatekOdSpadkowIDarowizn.Name = "PodatekOdSpadkowIDarowizn";
            this.PodatekOdSpadkowIDarowizn.Size = new System.Drawing.Size(96, 20);
            this.PodatekOdSpadkowIDarowizn.TabIndex = 2;
            this.PodatekOdSpadkowIDarowizn.TextAlign = HorizontalAlignment.Right;
            this.PodatekOdSpadkowIDarowizn.Value = 0d;
            this.PodatekOdSpadkowIDarowizn.PriceChanged += new PriceChangedEventHandler(this.PriceRow_PriceChanged);
            this.PodatekOdSpadkowIDarowizn.RowChanged += new RowChangedEventHandler(this.PriceRow_RowChanged);
            // 
            // WartoscPrzedmiotu
            // 
            this.WartoscPrzedmiotu.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            this.WartoscPrzedmiotu.BorderStyle = BorderStyle.None;
            this.WartoscPrzedmiotu.In = true;
            this.WartoscPrzedmiotu.Location = new System.Drawing.Point(0, 0);
            this.WartoscPrzedmiotu.Multiline = true;
            this.WartoscPrzedmiotu.Name = "WartoscPrzedmiotu";
            this.WartoscPrzedmiotu.Size = new System.Drawing.Size(100, 20);
            this.WartoscPrzedmiotu.TabIndex = 0;
            this.WartoscPrzedmiotu.TextAlign = HorizontalAlignment.Right;
            this.WartoscPrzedmiotu.Value = 0d;
            this.WartoscPrzedmiotu.PriceChanged += new PriceChangedEventHandler(this.PriceRow_PriceChanged);
            this.WartoscPrzedmiotu.RowChanged += new RowChangedEventHandler(this.PriceRow_RowChanged);
            this.WartoscPrzedmiotu.TextChanged += new EventHandler(this.WartoscPrzedmiotu_TextChanged);
            // 
            // PriceRow
            // 
            this.BackColor = System.Drawing.SystemColors.ControlText;
            this.Controls.Add(this.StawkaPodatku);
            this.Controls.Add(this.PodatekVAT);
            this.Controls.Add(this.WynagrodzenieNotariusza);
            this.Controls.Add(this.GrupaPodatkowa);
            this.Controls.Add(this.OplataZaDrukKsiegiWieczystej);
            this.Controls.Add(this.OplataSadowa);
            this.Controls.Add(this.OplataSkarbowa);
            this.Controls.Add(this.PodatekOdCzynnosciCywilnoPrawnych);
            this.Controls.Add(this.PodatekOdSpadkowIDarowizn);
            this.Controls.Add(this.WartoscPrzedmiotu);
            this.Name = "PriceRow";
            this.Size = new System.Drawing.Size(1288, 20);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Constructors

        #region Methods

        #region Public

        /// <summary>
        /// Copies each PriceData field into the matching cell's Value in column order; IdOplaty is
        /// not touched, so the caller sets it separately.
        /// </summary>
        public void FillData(PriceData data)
        {
            this.WartoscPrzedmiotu.Value = data.WartoscPrzedmiotu;
            this.GrupaPodatkowa.Value = data.GrupaPodatkowa;
            this.PodatekOdSpadkowIDarowizn.Value = data.PodatekOdSpadkowIDarowizn;
            this.StawkaPodatku.Value = data.StawkaPodatku;
            this.PodatekOdCzynnosciCywilnoPrawnych.Value = data.PodatekOdCzynnosciCywilnoPrawnych;
            this.OplataSkarbowa.Value = data.OplataSkarbowa;
            this.OplataSadowa.Value = data.OplataSadowa;
            this.OplataZaDrukKsiegiWieczystej.Value = data.OplataZaDrukKsiegiWieczystej;
            this.WynagrodzenieNotariusza.Value = data.WynagrodzenieNotariusza;
            this.PodatekVAT.Value = data.PodatekVat;
        }

        /// <summary>
        /// Saves the row.
        /// </summary>
        public void Save()
        {
            // Sends one UPDATE that sets all ten columns of the Oplata record whose id_oplaty
            // matches this row; numeric cells go through Convertions.ToStringMySql, and each value
            // is wrapped in single quotes.
            try
            {
                // GrupaPodatkowa is written from its Text, not its Value. Backslashes are doubled
                // before quotes are escaped, so the backslash added for a quote is not doubled
                // again; for example a'b becomes a\'b and a\b becomes a\\b.
                DataBaseEx.Query("UPDATE Oplata SET wartosc_przedmiotu='"
                    + Convertions.ToStringMySql(this.WartoscPrzedmiotu.Value)
                    + "', podatek_od_spadkow_i_darowizn='"
                    + Convertions.ToStringMySql(this.PodatekOdSpadkowIDarowizn.Value)
                    + "', grupa_podatkowa='" + this.GrupaPodatkowa.Text.Replace("\\", "\\\\").Replace("'", "\\'")
                    + "', podatek_od_czynnosci_cywilnoprawnych='" + Convertions.ToStringMySql(this.PodatekOdCzynnosciCywilnoPrawnych.Value)
                    + "', stawka_podatku='" + Convertions.ToStringMySql(this.StawkaPodatku.Value)
                    + "', oplata_skarbowa='" + Convertions.ToStringMySql(this.OplataSkarbowa.Value)
                    + "', oplata_sadowa='" + Convertions.ToStringMySql(this.OplataSadowa.Value)
                    + "', oplata_za_druk_ksiegi_wieczystej='" + Convertions.ToStringMySql(this.OplataZaDrukKsiegiWieczystej.Value)
                    + "', wynagrodzenie_notariusza='" + Convertions.ToStringMySql(this.WynagrodzenieNotariusza.Value)
                    + "', podatek_vat='" + Convertions.ToStringMySql(this.PodatekVAT.Value)
                    + "' WHERE id_oplaty='" + this.oplata.ToString() + "'");
            }
            catch
            {
                // Any exception from the query is replaced by a plain Exception whose message
                // includes this row's id.
                throw new Exception("Błąd podczas zapisywania opłaty o numerze id = " + this.oplata.ToString());
            }
        }

        /// <summary>
        /// Prints the specified graphics instance.
        /// </summary>
        /// <param name="g">The <see cref="System.Drawing.Graphics"/> instance.</param>
        /// <param name="x">Horizontal coordinate.</param>
        /// <param name="y">Vertical coordinate.</param>
        /// <param name="width">Width of this row.</param>
        /// <param name="height">Height of this row.</param>
        /// <param name="IsOdd">if set to <c>true</c> this is odd row.</param>
        public void Print(Graphics g, Int32 x, Int32 y, Int32 width, Int32 height, Boolean IsOdd)
        {
            // Cells are drawn left to right starting at x, each advancing by its column's
            // PrintWidth rather than its on-screen width.
            Int32 left = x;

            #region 5
            // An odd call draws only the column 5 cell and returns. An even call draws columns 6
            // through 14 starting at x itself, so the two kinds of call together cover columns 5
            // through 14.
            if (IsOdd)
            {
                this.WartoscPrzedmiotu.Print(g, left, y, RepertoriumColumns.Columns[5].PrintWidth, height);
                left += RepertoriumColumns.Columns[5].PrintWidth;
                return;
            }
            #endregion 5

            #region 6
            this.GrupaPodatkowa.Print(g, left, y, RepertoriumColumns.Columns[6].PrintWidth, height);
            // Example: with x = 50 and a column 6 PrintWidth of 40, the column 7 cell is drawn at
            // 90.
            left += RepertoriumColumns.Columns[6].PrintWidth;
            #endregion 6

            #region 7
            this.PodatekOdSpadkowIDarowizn.Print(g, left, y, RepertoriumColumns.Columns[7].PrintWidth, height);
            left += RepertoriumColumns.Columns[7].PrintWidth;
            #endregion 7

            #region 8
            this.StawkaPodatku.Print(g, left, y, RepertoriumColumns.Columns[8].PrintWidth, height);
            left += RepertoriumColumns.Columns[8].PrintWidth;
            #endregion 8

            #region 9
            this.PodatekOdCzynnosciCywilnoPrawnych.Print(g, left, y, RepertoriumColumns.Columns[9].PrintWidth, height);
            left += RepertoriumColumns.Columns[9].PrintWidth;
            #endregion 9

            #region 10
            this.OplataSkarbowa.Print(g, left, y, RepertoriumColumns.Columns[10].PrintWidth, height);
            left += RepertoriumColumns.Columns[10].PrintWidth;
            #endregion 10

            #region 11
            this.OplataSadowa.Print(g, left, y, RepertoriumColumns.Columns[11].PrintWidth, height);
            left += RepertoriumColumns.Columns[11].PrintWidth;
            #endregion 11

            #region 12
            this.OplataZaDrukKsiegiWieczystej.Print(g, left, y, RepertoriumColumns.Columns[12].PrintWidth, height);
            left += RepertoriumColumns.Columns[12].PrintWidth;
            #endregion 12

            #region 13
            this.WynagrodzenieNotariusza.Print(g, left, y, RepertoriumColumns.Columns[13].PrintWidth, height);
            left += RepertoriumColumns.Columns[13].PrintWidth;
            #endregion 13

            #region 14
            this.PodatekVAT.Print(g, left, y, RepertoriumColumns.Columns[14].PrintWidth, height);
            left += RepertoriumColumns.Columns[14].PrintWidth;
            #endregion 14
        }

        #endregion Public

        #region Private

        /// <summary>
        /// Disposes every cell explicitly before the designer container and the base class, whether
        /// or not disposing is true.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            WartoscPrzedmiotu.Dispose();
            GrupaPodatkowa.Dispose();
            PodatekOdSpadkowIDarowizn.Dispose();
            StawkaPodatku.Dispose();
            PodatekOdCzynnosciCywilnoPrawnych.Dispose();
            OplataSkarbowa.Dispose();
            OplataSadowa.Dispose();
            OplataZaDrukKsiegiWieczystej.Dispose();
            WynagrodzenieNotariusza.Dispose();
            PodatekVAT.Dispose();

            if (disposing && (this.components != null))
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Tags the event args with the column of the cell that raised the event by comparing
        /// sender against each cell, then forwards the same sender and args. The sender must be a
        /// PriceTextBox or the cast throws. The checks are independent ifs, so for a sender
        /// matching none of them e.Type keeps whatever the caller set; column 8 has no branch.
        /// </summary>
        private void PriceRow_PriceChanged(object sender, PriceChangedEventArgs e)
        {
            PriceTextBox ptb = (PriceTextBox)sender;

            #region 5
            if (ptb.Equals(this.WartoscPrzedmiotu))
                e.Type = ColumnName.WartoscPrzedmiotu;
            #endregion 5

            #region 6
            if (ptb.Equals(this.GrupaPodatkowa))
                e.Type = ColumnName.GrupaPodatkowa;
            #endregion 6

            #region 7
            if (ptb.Equals(this.PodatekOdSpadkowIDarowizn))
                e.Type = ColumnName.PodatekOdSpadkowIDarowizn;
            #endregion 7

            #region 9
            if (ptb.Equals(this.PodatekOdCzynnosciCywilnoPrawnych))
                e.Type = ColumnName.PodatekOdCyw;
            #endregion 9

            #region 10
            if (ptb.Equals(this.OplataSkarbowa))
                e.Type = ColumnName.OplataSkarbowa;
            #endregion 10

            #region 11
            if (ptb.Equals(this.OplataSadowa))
                e.Type = ColumnName.OplataSadowa;
            #endregion 11

            #region 12
            if (ptb.Equals(this.OplataZaDrukKsiegiWieczystej))
                e.Type = ColumnName.OplataZaDrukKsiegiWieczystej;
            #endregion 12

            #region 13
            if (ptb.Equals(this.WynagrodzenieNotariusza))
            {
                e.Type = ColumnName.WynagrodzenieNotariusza;
                // A change to the notary fee recomputes VAT at a fixed 22 percent before the event
                // is forwarded; for example a fee of 1000 gives 220.
                this.PodatekVAT.Value = this.WynagrodzenieNotariusza.Value * 0.22;
            }
            #endregion 13

            #region 14
            if (ptb.Equals(this.PodatekVAT))
                e.Type = ColumnName.PodatekVat;
            #endregion 14

            // Forwarded with the cell as sender, not this row, so subscribers identify the column
            // through e.Type.
            if (PriceChanged != null)
                PriceChanged(sender, e);
        }

        /// <summary>
        /// Re-raises a cell's RowChanged as RowsChanged, keeping IsAdding and adding IdOplaty so
        /// the listener knows which fee record the change concerns; the sender stays the cell.
        /// </summary>
        private void PriceRow_RowChanged(object sender, RowChangedEventArgs e)
        {
            if (RowsChanged != null)
                RowsChanged(sender, new RowsChangedEventArgs(e.IsAdding, this.oplata));
        }

        #endregion Private

        #region Events

        /// <summary>
        /// Routes a text change in the group cell through PriceRow_PriceChanged with args built
        /// from 0 and the GrupaPodatkowa column. The sender passed is the WartoscPrzedmiotu cell,
        /// and PriceRow_PriceChanged sets e.Type from that sender.
        /// </summary>
        private void GrupaPodatkowa_TextChanged(object sender, EventArgs e)
        {
            PriceRow_PriceChanged(WartoscPrzedmiotu, new PriceChangedEventArgs(0, FENLETEC.Classes.Enumerators.ColumnName.GrupaPodatkowa));
        }

        /// <summary>
        /// Same path for the subject-value cell: a raw text change is reported as a PriceChanged
        /// whose args are built from 0 and the WartoscPrzedmiotu column.
        /// </summary>
        private void WartoscPrzedmiotu_TextChanged(object sender, EventArgs e)
        {
            PriceRow_PriceChanged(WartoscPrzedmiotu, new PriceChangedEventArgs(0, FENLETEC.Classes.Enumerators.ColumnName.WartoscPrzedmiotu));
        }

        #endregion Events

        #endregion Methods
    }
}
