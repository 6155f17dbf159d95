/*
 * Shows a client record editor backed by a MySQL database. It lets the user search clients by name
 * prefix, preview and load a stored client, edit every field, and save, update or delete the
 * record. A `Klient` object sits between the controls and the database: `AktualizujOkno` copies it
 * into the controls and `AktualizujKlienta` copies the controls back into it. Search and preview
 * queries run on the form's own connection, which `Polacz` opens and `Rozlacz` closes when the
 * form closes. Saves and deletes go through `DataBaseEx` instead. A free-text description can be
 * parsed to fill identity and address fields automatically or by context menu.
 */
namespace FENLETEC.Controls.Shared
{
    using FENLETEC;
    using FENLETEC.Classes;
    using FENLETEC.Classes.Configuration;
    using FENLETEC.Classes.DataBase;
    using MySQLDriverCS;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Windows.Forms;

    public class KlientForm26 : Form
    {
        /// <summary>
        /// Connection used only by the list search and the preview query; it is opened by `Polacz`
        /// and closed by `Rozlacz`.
        /// </summary>
        private MySQLConnection polaczenie;
        /// <summary>
        /// Rows behind `klienciListView`: list item i is built from row i, and both list handlers
        /// look up `id_klienta` by the selected index in this table.
        /// </summary>
        private DataTable daneKlientow;
        /// <summary>
        /// True only after `Polacz` succeeds. `AktualizujListView` skips querying while it is
        /// false, and `Rozlacz` resets it.
        /// </summary>
        private bool polaczony;
        /// <summary>
        /// The record being edited. `Klient` returns it to the caller after Confirm, and the save
        /// and delete buttons work on it.
        /// </summary>
        private FENLETEC.Classes.DataBase.Klient klient;
        /// <summary>
        /// Client groups read by `AktualizujRodzajKlienta`; row i of `Tables[0]` matches item i of
        /// `rodzajKlientaT`, which is how a combo index becomes an `id_rodzaju`.
        /// </summary>
        private DataSet rodzajDS;
        /// <summary>
        /// Public so the caller can read or preset the citizenship code; the constructor sets it to
        /// "PL".
        /// </summary>
        public ComboBox obywatelstwoT;
        private Label label23;
        private Button AnulujButton;
        private Button PotwierdButton;
        private GroupBox groupBox2;
        private Label label10;
        private Label label12;
        private TextBox nazwiskoT;
        private Label label11;
        private TextBox nazwaT;
        private Label label2;
        private RichTextBox opisTB;
        private TextBox imieTB;
        private ColumnHeader imieColumnHeader;
        private ColumnHeader nazwiskoColumnHeader;
        private ColumnHeader nazwaColumnHeader;
        private ListView klienciListView;
        private RichTextBox daneKlientaRTB;
        private GroupBox bazaKlientowGroupBox;
        private Button button2;
        private GroupBox groupBox1;
        private ComboBox typCombo;
        private Label label1;
        private TextBox nipT;
        private Label label13;
        private TextBox nrDokT;
        private Label label17;
        private ComboBox rodzDokC;
        private Label label16;
        private TextBox regonT;
        private Label label15;
        private TextBox peselT;
        private Label label14;
        private TextBox ulicaT;
        private TextBox miejscowoscT;
        private TextBox kodT;
        private Label miejscowoscL;
        private Label kodL;
        private Label ulicaL;
        private Label nrDomL;
        private Label nrLokL;
        private TextBox nrLokT;
        private TextBox nrDomT;
        private TextBox kontoT;
        private TextBox rejestrT;
        private TextBox swiftT;
        private TextBox faxT;
        private TextBox telT;
        private TextBox mailT;
        private Label label20;
        private Label label21;
        private Label label22;
        private Label label6;
        private Label label5;
        private Label label4;
        private Label label3;
        /// <summary>
        /// Public like `obywatelstwoT`; it holds the address country code and also defaults to
        /// "PL".
        /// </summary>
        public ComboBox krajT;
        private Label krajL;
        private ContextMenu DoPolCM;
        private MenuItem nazwiskoMI;
        private MenuItem imieMI;
        private MenuItem nazwaMI;
        private MenuItem peselMI;
        private MenuItem nipMI;
        private MenuItem regonMI;
        private MenuItem nrdokumentuMI;
        private MenuItem ulicaMI;
        private MenuItem nrDomuMI;
        private MenuItem nrLokaluMI;
        private MenuItem kodMI;
        private MenuItem miejscowoscMI;
        private Button wstawAutoZOpisBt;
        private Button BtKlientUpdateDB;
        private Button BtKlientNewBD;
        private Button BtKlientDelBD;
        private ToolTip toolTip1;
        private ComboBox rodzajKlientaT;
        private IContainer components;
        /// <summary>
        /// Last SQL text built by the list search or the preview query; each of them overwrites it
        /// before running.
        /// </summary>
        private string sql = "";

        /// <summary>
        /// New-client form: it starts from an empty `Klient`, and the connection is opened before
        /// the first list refresh, which needs it.
        /// </summary>
        public KlientForm26()
        {
            this.InitializeComponent();
            this.InicjujDymki();
            this.klient = new FENLETEC.Classes.DataBase.Klient();
            this.rodzajDS = new DataSet();
            this.Polacz();
            this.obywatelstwoT.Text = "PL";
            this.krajT.Text = "PL";
            // The name fields are still empty here, so this call only clears the list.
            this.AktualizujListView();
            // This must run before the loop below, because the `DataSet` created above has no
            // tables yet and `Tables[0]` would fail.
            this.AktualizujRodzajKlienta();
            // Preselects the group whose `id_rodzaju` is "1"; if several rows matched, the last
            // one would win, because the loop does not stop at the first match.
            for (int i = 0; i < this.rodzajDS.Tables[0].Rows.Count; i++)
            {
                if (this.rodzajDS.Tables[0].Rows[i]["id_rodzaju"].ToString() == "1")
                {
                    this.rodzajKlientaT.SelectedIndex = i;
                }
            }
        }

        /// <summary>
        /// Edit form for a stored client. `AktualizujOkno` runs before `Polacz`, so the
        /// `TextChanged` list refreshes it triggers find no connection and leave the list unfilled
        /// until a name field is edited again.
        /// </summary>
        public KlientForm26(int id)
        {
            this.InitializeComponent();
            this.InicjujDymki();
            this.klient = FENLETEC.Classes.DataBase.Klient.Create(id);
            this.rodzajDS = new DataSet();
            this.AktualizujOkno();
            this.Polacz();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Must run after `InitializeComponent`, which creates `toolTip1` and the buttons.
        /// </summary>
        private void InicjujDymki()
        {
            this.toolTip1.SetToolTip(this.BtKlientDelBD, "Usuń klienta z bazy.");
            this.toolTip1.SetToolTip(this.BtKlientNewBD, "Dodaj klienta do bazy.");
            this.toolTip1.SetToolTip(this.BtKlientUpdateDB, "Aktualizuj dane klienta.");
        }

        /// <summary>
        /// Builds the controls. `typCombo` gets 23 entries where entry N sits at index N-1 and "00.
        /// Inne" is last at index 22; the 21st text comes from resources. `AktualizujOkno` depends
        /// on this order, and on the `rodzDokC` order DO, PA, DT, KS, KC, 00. PESEL, NIP and REGON
        /// are capped at 11, 13 and 9 characters. Cancel closes the dialog via its `DialogResult`.
        /// Closing calls `Rozlacz`, and Load may run the description import.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(KlientForm26));
            this.obywatelstwoT = new ComboBox();
            this.label23 = new Label();
            this.AnulujButton = new Button();
            this.PotwierdButton = new Button();
            this.groupBox2 = new GroupBox();
            this.label3 = new Label();
            this.rodzajKlientaT = new ComboBox();
            this.nazwaT = new TextBox();
            this.imieTB = new TextBox();
            this.label10 = new Label();
            this.label12 = new Label();
            this.nazwiskoT = new TextBox();
            this.label11 = new Label();
            this.label2 = new Label();
            this.opisTB = new RichTextBox();
            this.DoPolCM = new ContextMenu();
            this.nazwiskoMI = new MenuItem();
            this.imieMI = new MenuItem();
            this.nazwaMI = new MenuItem();
            this.peselMI = new MenuItem();
            this.nipMI = new MenuItem();
            this.regonMI = new MenuItem();
            this.nrdokumentuMI = new MenuItem();
            this.ulicaMI = new MenuItem();
            this.nrDomuMI = new MenuItem();
            this.nrLokaluMI = new MenuItem();
            this.kodMI = new MenuItem();
            this.miejscowoscMI = new MenuItem();
            this.klienciListView = new ListView();
            this.nazwiskoColumnHeader = new ColumnHeader();
            this.imieColumnHeader = new ColumnHeader();
            this.nazwaColumnHeader = new ColumnHeader();
            this.daneKlientaRTB = new RichTextBox();
            this.bazaKlientowGroupBox = new GroupBox();
            this.button2 = new Button();
            this.groupBox1 = new GroupBox();
            this.label6 = new Label();
            this.label5 = new Label();
            this.label4 = new Label();
            this.faxT = new TextBox();
            this.telT = new TextBox();
            this.mailT = new TextBox();
            this.nrDomT = new TextBox();
            this.nrLokT = new TextBox();
            this.typCombo = new ComboBox();
            this.label1 = new Label();
            this.nipT = new TextBox();
            this.label13 = new Label();
            this.nrDokT = new TextBox();
            this.label17 = new Label();
            this.rodzDokC = new ComboBox();
            this.label16 = new Label();
            this.regonT = new TextBox();
            this.label15 = new Label();
            this.peselT = new TextBox();
            this.label14 = new Label();
            this.ulicaT = new TextBox();
            this.miejscowoscT = new TextBox();
            this.kodT = new TextBox();
            this.miejscowoscL = new Label();
            this.kodL = new Label();
            this.ulicaL = new Label();
            this.nrDomL = new Label();
            this.nrLokL = new Label();
            this.kontoT = new TextBox();
            this.rejestrT = new TextBox();
            this.swiftT = new TextBox();
            this.label20 = new Label();
            this.label21 = new Label();
            this.label22 = new Label();
            this.krajT = new ComboBox();
            this.krajL = new Label();
            this.wstawAutoZOpisBt = new Button();
            this.BtKlientUpdateDB = new Button();
            this.BtKlientNewBD = new Button();
            this.BtKlientDelBD = new Button();
            this.toolTip1 = new ToolTip(this.components);
            this.groupBox2.SuspendLayout();
            this.bazaKlientowGroupBox.SuspendLayout();
            this.groupBox1.SuspendLayout();
            base.SuspendLayout();
            this.obywatelstwoT.DisplayMember = "PL";
            this.obywatelstwoT.DropDownStyle = ComboBoxStyle.DropDownList;
            this.obywatelstwoT.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            ComboBox.ObjectCollection items = this.obywatelstwoT.Items;
            object[] objArray = new object[] { 
                "AD", "AE", "AF", "AG", "AI", "AL", "AM", "AN", "AO", "AQ", "AR", "AS", "AT", "AU", "AW", "AX", 
                "AZ", "BA", "BB", "BD", "BE", "BF", "BG", "BH", "BI", "BJ", "BM", "BN", "BO", "BR", "BS", "BT", 
                "BV", "BW", "BY", "BZ", "CA", "CC", "CD", "CF", "CG", "CH", "CI", "CK", "CL", "CM", "CN", "CO", 
                "CR", "CS", "CU", "CV", "CX", "CY", "CZ", "DE", "DJ", "DK", "DM", "DO", "DZ", "EC", "EE", "EG", 
                "EH", "ER", "ES", "ET", "FI", "FJ", "FK", "FM", "FO", "FR", "GA", "GB", "GD", "GE", "GF", "GH", 
                "GI", "GL", "GM", "GN", "GP", "GQ", "GR", "GS", "GT", "GU", "GW", "GY", "HK", "HM", "HN", "HR", 
                "HT", "HU", "ID", "IE", "IL", "IN", "IO", "IQ", "IR", "IS", "IT", "JM", "JO", "JP", "KE", "KG", 
                "KH", "KI", "KM", "KN", "KP", "KR", "KW", "KY", "KZ", "LA", "LB", "LC", "LI", "LK", "LR", "LS", 
                "LT", "LU", "LV", "LY", "MA", "MC", "MD", "MG", "MH", "MK", "ML", "MM", "MN", "MO", "MP", "MQ", 
                "MR", "MS", "MT", "MU", "MV", "MW", "MX", "MY", "MZ", "NA", "NC", "NE", "NF", "NG", "NI", "NL", 
                "NO", "NP", "NR", "NU", "NZ", "OM", "PA", "PE", "PF", "PG", "PH", "PK", "PL", "PM", "PN", "PR", 
                "PS", "PT", "PW", "PY", "QA", "RE", "RO", "RU", "RW", "SA", "SB", "SC", "SD", "SE", "SG", "SH", 
                "SI", "SJ", "SK", "SL", "SM", "SN", "SO", "SR", "ST", "SV", "SY", "SZ", "TC", "TD", "TF", "TG", 
                "TH", "TJ", "TK", "TL", "TM", "TN", "TO", "TR", "TT", "TV", "TW", "TZ", "UA", "UG", "UM", "US", 
                "UY", "UZ", "VA", "VC", "VE", "VG", "VI", "VN", "VU", "WF", "WS", "YE", "YT", "ZA", "ZM", "ZW"
             };
            items.AddRange(objArray);
            this.obywatelstwoT.Location = new Point(0x2bb, 0x1b);
            this.obywatelstwoT.Name = "obywatelstwoT";
            this.obywatelstwoT.Size = new Size(0x38, 0x15);
            this.obywatelstwoT.Sorted = true;
            this.obywatelstwoT.TabIndex = 4;
            this.obywatelstwoT.ValueMember = "PL";
            this.label23.Font = new Font("Trebuchet MS", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            this.label23.ForeColor = Color.Black;
            this.label23.Location = new Point(0x2b8, 0x0c);
            this.label23.Name = "label23";
            this.label23.Size = new Size(80, 0x10);
            this.label23.TabIndex = 0;
            this.label23.Text = "Obywatelstwo";
            this.AnulujButton.DialogResult = DialogResult.Cancel;
            this.AnulujButton.Location = new Point(0x2b4, 0x210);
            this.AnulujButton.Name = "AnulujButton";
            this.AnulujButton.Size = new Size(90, 0x18);
            this.AnulujButton.TabIndex = 0x1d;
            this.AnulujButton.Text = "Anuluj";
            this.PotwierdButton.Location = new Point(0x254, 0x210);
            this.PotwierdButton.Name = "PotwierdButton";
            this.PotwierdButton.Size = new Size(90, 0x18);
            this.PotwierdButton.TabIndex = 0x1c;
            this.PotwierdButton.Text = "Potwierdź";
            this.PotwierdButton.Click += new EventHandler(this.PotwierdButton_Click);
            this.groupBox2.BackColor = Color.FromArgb(0xec, 0xf2, 0xcb);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.rodzajKlientaT);
            this.groupBox2.Controls.Add(this.nazwaT);
            this.groupBox2.Controls.Add(this.imieTB);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.nazwiskoT);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.opisTB);
            this.groupBox2.Controls.Add(this.obywatelstwoT);
            this.groupBox2.Controls.Add(this.label23);
            this.groupBox2.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0xee);
            this.groupBox2.ForeColor = Color.FromArgb(0xff, 0x80, 0);
            this.groupBox2.Location = new Point(6, 0x90);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(0x30e, 0x92);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Dane podstawowe";
            this.label3.AutoSize = true;
            this.label3.BackColor = Color.Transparent;
            this.label3.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            this.label3.ForeColor = Color.Black;
            this.label3.Location = new Point(0x1ff, 0x38);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x24, 13);
            this.label3.TabIndex = 0x16;
            this.label3.Text = "Grupa";
            this.rodzajKlientaT.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            this.rodzajKlientaT.FormattingEnabled = true;
            this.rodzajKlientaT.Location = new Point(0x22b, 0x35);
            this.rodzajKlientaT.Name = "rodzajKlientaT";
            this.rodzajKlientaT.Size = new Size(200, 0x15);
            this.rodzajKlientaT.TabIndex = 0x15;
            this.nazwaT.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            this.nazwaT.Location = new Point(420, 0x1b);
            this.nazwaT.Name = "nazwaT";
            this.nazwaT.Size = new Size(0x111, 20);
            this.nazwaT.TabIndex = 3;
            this.nazwaT.TextChanged += new EventHandler(this.zmianaTekstuDanychKlienta);
            this.imieTB.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            this.imieTB.Location = new Point(0xd6, 0x1b);
            this.imieTB.Name = "imieTB";
            this.imieTB.Size = new Size(200, 20);
            this.imieTB.TabIndex = 2;
            this.imieTB.TextChanged += new EventHandler(this.zmianaTekstuDanychKlienta);
            this.label10.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            this.label10.ForeColor = Color.Black;
            this.label10.Location = new Point(0xd6, 13);
            this.label10.Name = "label10";
            this.label10.Size = new Size(0x20, 0x10);
            this.label10.TabIndex = 0x13;
            this.label10.Text = "Imię";
            this.label12.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            this.label12.ForeColor = Color.Black;
            this.label12.Location = new Point(0x1a1, 13);
            this.label12.Name = "label12";
            this.label12.Size = new Size(0x30, 0x10);
            this.label12.TabIndex = 20;
            this.label12.Text = "Nazwa";
            this.nazwiskoT.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            this.nazwiskoT.Location = new Point(11, 0x1b);
            this.nazwiskoT.Margin = new Padding(0);
            this.nazwiskoT.Name = "nazwiskoT";
            this.nazwiskoT.Size = new Size(200, 20);
            this.nazwiskoT.TabIndex = 1;
            this.nazwiskoT.TextChanged += new EventHandler(this.zmianaTekstuDanychKlienta);
            this.label11.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            this.label11.ForeColor = Color.Black;
            this.label11.Location = new Point(8, 13);
            this.label11.Name = "label11";
            this.label11.Size = new Size(0x38, 0x10);
            this.label11.TabIndex = 0x10;
            this.label11.Text = "Nazwisko";
            this.label2.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            this.label2.ForeColor = Color.Black;
            this.label2.Location = new Point(8, 0x3d);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x20, 0x10);
            this.label2.TabIndex = 0x11;
            this.label2.Text = "Opis";
            this.opisTB.ContextMenu = this.DoPolCM;
            this.opisTB.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            this.opisTB.Location = new Point(11, 80);
            this.opisTB.Name = "opisTB";
            this.opisTB.Size = new Size(0x2f9, 60);
            this.opisTB.TabIndex = 5;
            this.opisTB.Text = "";
            Menu.MenuItemCollection menuItems = this.DoPolCM.MenuItems;
            MenuItem[] items1 = new MenuItem[12];
            items1[0] = this.nazwiskoMI;
            items1[1] = this.imieMI;
            items1[2] = this.nazwaMI;
            items1[3] = this.peselMI;
            items1[4] = this.nipMI;
            items1[5] = this.regonMI;
            items1[6] = this.nrdokumentuMI;
            items1[7] = this.ulicaMI;
            items1[8] = this.nrDomuMI;
            items1[9] = this.nrLokaluMI;
            items1[10] = this.kodMI;
            items1[11] = this.miejscowoscMI;
            menuItems.AddRange(items1);
            this.DoPolCM.Popup += new EventHandler(this.DoPolCM_Popup);
            this.nazwiskoMI.Index = 0;
            this.nazwiskoMI.Text = "-> Nazwisko";
            this.nazwiskoMI.Click += new EventHandler(this.nazwiskoMI_Click);
            this.imieMI.Index = 1;
            this.imieMI.Text = "-> Imię";
            this.imieMI.Click += new EventHandler(this.imieMI_Click);
            this.nazwaMI.Index = 2;
            this.nazwaMI.Text = "-> Nazwa";
            this.nazwaMI.Click += new EventHandler(this.nazwaMI_Click);
            this.peselMI.Index = 3;
            this.peselMI.Text = "-> Pesel";
            this.peselMI.Click += new EventHandler(this.peselMI_Click);
            this.nipMI.Index = 4;
            this.nipMI.Text = "-> Nip";
            this.nipMI.Click += new EventHandler(this.nipMI_Click);
            this.regonMI.Index = 5;
            this.regonMI.Text = "-> Regon";
            this.regonMI.Click += new EventHandler(this.regonMI_Click);
            this.nrdokumentuMI.Index = 6;
            this.nrdokumentuMI.Text = "-> Nr dokumentu";
            this.nrdokumentuMI.Click += new EventHandler(this.nrdokumentuMI_Click);
            this.ulicaMI.Index = 7;
            this.ulicaMI.Text = "-> Ulica";
            this.ulicaMI.Click += new EventHandler(this.ulicaMI_Click);
            this.nrDomuMI.Index = 8;
            this.nrDomuMI.Text = "-> Nr domu";
            this.nrDomuMI.Click += new EventHandler(this.nrDomuMI_Click);
            this.nrLokaluMI.Index = 9;
            this.nrLokaluMI.Text = "-> Nr lokalu";
            this.nrLokaluMI.Click += new EventHandler(this.nrLokaluMI_Click);
            this.kodMI.Index = 10;
            this.kodMI.Text = "-> Kod";
            this.kodMI.Click += new EventHandler(this.kodMI_Click);
            this.miejscowoscMI.Index = 11;
            this.miejscowoscMI.Text = "-> Miejscowość";
            this.miejscowoscMI.Click += new EventHandler(this.miejscowoscMI_Click);
            ListView.ColumnHeaderCollection columns = this.klienciListView.Columns;
            ColumnHeader[] values = new ColumnHeader[] { this.nazwiskoColumnHeader, this.imieColumnHeader, this.nazwaColumnHeader };
            columns.AddRange(values);
            this.klienciListView.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            this.klienciListView.FullRowSelect = true;
            this.klienciListView.GridLines = true;
            this.klienciListView.HideSelection = false;
            this.klienciListView.Location = new Point(6, 0x10);
            this.klienciListView.Name = "klienciListView";
            this.klienciListView.Size = new Size(0x1f6, 120);
            this.klienciListView.TabIndex = 0x15;
            this.klienciListView.UseCompatibleStateImageBehavior = false;
            this.klienciListView.View = View.Details;
            this.klienciListView.ItemActivate += new EventHandler(this.klienciListView_ItemActivate);
            this.klienciListView.SelectedIndexChanged += new EventHandler(this.klienciListView_SelectedIndexChanged);
            this.nazwiskoColumnHeader.Text = "Nazwisko";
            this.nazwiskoColumnHeader.Width = 0x6d;
            this.imieColumnHeader.Text = "Imię";
            this.imieColumnHeader.Width = 0x56;
            this.nazwaColumnHeader.Text = "Nazwa";
            this.nazwaColumnHeader.Width = 0x12d;
            this.daneKlientaRTB.BackColor = SystemColors.InactiveCaptionText;
            this.daneKlientaRTB.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            this.daneKlientaRTB.Location = new Point(0x202, 12);
            this.daneKlientaRTB.Name = "daneKlientaRTB";
            this.daneKlientaRTB.ReadOnly = true;
            this.daneKlientaRTB.Size = new Size(0x106, 0x7c);
            this.daneKlientaRTB.TabIndex = 0x16;
            this.daneKlientaRTB.Text = "";
            this.bazaKlientowGroupBox.BackColor = Color.FromArgb(0xec, 0xf2, 0xcb);
            this.bazaKlientowGroupBox.Controls.Add(this.klienciListView);
            this.bazaKlientowGroupBox.Controls.Add(this.daneKlientaRTB);
            this.bazaKlientowGroupBox.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0xee);
            this.bazaKlientowGroupBox.ForeColor = Color.FromArgb(0xff, 0x80, 0);
            this.bazaKlientowGroupBox.Location = new Point(6, 0);
            this.bazaKlientowGroupBox.Name = "bazaKlientowGroupBox";
            this.bazaKlientowGroupBox.Size = new Size(0x30e, 0x8f);
            this.bazaKlientowGroupBox.TabIndex = 8;
            this.bazaKlientowGroupBox.TabStop = false;
            this.bazaKlientowGroupBox.Text = "Baza klientów";
            this.button2.Location = new Point(390, 0x210);
            this.button2.Name = "button2";
            this.button2.Size = new Size(90, 0x18);
            this.button2.TabIndex = 0x17;
            this.button2.Text = "Wyczyść pola";
            this.button2.Click += new EventHandler(this.button2_Click);
            this.groupBox1.BackColor = Color.FromArgb(0xec, 0xf2, 0xcb);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.faxT);
            this.groupBox1.Controls.Add(this.telT);
            this.groupBox1.Controls.Add(this.mailT);
            this.groupBox1.Controls.Add(this.nrDomT);
            this.groupBox1.Controls.Add(this.nrLokT);
            this.groupBox1.Controls.Add(this.typCombo);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.nipT);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.nrDokT);
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.rodzDokC);
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.regonT);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.peselT);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.ulicaT);
            this.groupBox1.Controls.Add(this.miejscowoscT);
            this.groupBox1.Controls.Add(this.kodT);
            this.groupBox1.Controls.Add(this.miejscowoscL);
            this.groupBox1.Controls.Add(this.kodL);
            this.groupBox1.Controls.Add(this.ulicaL);
            this.groupBox1.Controls.Add(this.nrDomL);
            this.groupBox1.Controls.Add(this.nrLokL);
            this.groupBox1.Controls.Add(this.kontoT);
            this.groupBox1.Controls.Add(this.rejestrT);
            this.groupBox1.Controls.Add(this.swiftT);
            this.groupBox1.Controls.Add(this.label20);
            this.groupBox1.Controls.Add(this.label21);
            this.groupBox1.Controls.Add(this.label22);
            this.groupBox1.Controls.Add(this.krajT);
            this.groupBox1.Controls.Add(this.krajL);
            this.groupBox1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0xee);
            this.groupBox1.ForeColor = Color.FromArgb(0xff, 0x80, 0);
            this.groupBox1.Location = new Point(6, 0x122);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(0x30e, 0xe8);
            this.groupBox1.TabIndex = 0x17;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Dane szczegółowe (faktury, GIIF)";
            this.label6.AutoSize = true;
            this.label6.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            this.label6.ForeColor = Color.Black;
            this.label6.Location = new Point(0x1ac, 0xa2);
            this.label6.Name = "label6";
            this.label6.Size = new Size(0x20, 0x0f);
            this.label6.TabIndex = 0x35;
            this.label6.Text = "Faxy";
            this.label5.AutoSize = true;
            this.label5.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            this.label5.ForeColor = Color.Black;
            this.label5.Location = new Point(0x19c, 0x8a);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0x35, 0x0f);
            this.label5.TabIndex = 0x34;
            this.label5.Text = "Telefony";
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            this.label4.ForeColor = Color.Black;
            this.label4.Location = new Point(0x1b2, 0x71);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x1f, 0x0f);
            this.label4.TabIndex = 0x33;
            this.label4.Text = "Mail";
            this.faxT.Location = new Point(0x1d2, 0x9f);
            this.faxT.Name = "faxT";
            this.faxT.Size = new Size(0x132, 20);
            this.faxT.TabIndex = 50;
            this.telT.Location = new Point(0x1d2, 0x87);
            this.telT.Name = "telT";
            this.telT.Size = new Size(0x132, 20);
            this.telT.TabIndex = 0x31;
            this.mailT.Location = new Point(0x1d2, 0x70);
            this.mailT.Name = "mailT";
            this.mailT.Size = new Size(0x132, 20);
            this.mailT.TabIndex = 0x30;
            this.nrDomT.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            this.nrDomT.Location = new Point(260, 0x4b);
            this.nrDomT.Name = "nrDomT";
            this.nrDomT.Size = new Size(0x38, 0x15);
            this.nrDomT.TabIndex = 12;
            this.nrLokT.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            this.nrLokT.Location = new Point(0x142, 0x4b);
            this.nrLokT.Name = "nrLokT";
            this.nrLokT.Size = new Size(0x38, 0x15);
            this.nrLokT.TabIndex = 13;
            this.typCombo.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            ComboBox.ObjectCollection items4 = this.typCombo.Items;
            object[] objArray2 = new object[] { 
                "01. Osoba fizyczna", "02. Osoba fizyczna prowadząca działalność gospodarczą", "03. Osoba fizyczna wykonująca wolny zawód", "04. Spółka cywilna", "05. Spółka jawna", "06. Spółka partnerska", "07. Spółka komandytowa", "08. Spółka komandytowo-akcyjna", "09. Spółka z ograniczoną odpowiedzialnością", "10. Spółka z ograniczoną odpowiedzialnością w organizacji", "11. Spółka akcyjna", "12. Spółka akcyjna w organizacji", "13. Spółdzielnia", "14. Przedsiębiorstwo państwowe", "15. Towarzystwo ubezpieczeń wzajemnych", "16. Główny oddział zagranicznego zakładu ubezpieczeń", 
                "17. Jednostka badawczo-rozwojowa", "18. Stowarzyszenie", "19. Fundacja", "20. Organizacja społeczna i zawodowa", resources.GetString("typCombo.Items"), "22. Oddział lub przedstawicielstwo przedsiębiorcy zagranicznego działającego na terytorium Rzeczypospolitej Polskiej", "00. Inne"
             };
            items4.AddRange(objArray2);
            this.typCombo.Location = new Point(0x56, 0xb5);
            this.typCombo.Name = "typCombo";
            this.typCombo.Size = new Size(0x134, 0x17);
            this.typCombo.TabIndex = 20;
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            this.label1.ForeColor = Color.Black;
            this.label1.Location = new Point(8, 0xb8);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x1a, 0x0f);
            this.label1.TabIndex = 0x2f;
            this.label1.Text = "Typ";
            this.nipT.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            this.nipT.Location = new Point(0x84, 0x20);
            this.nipT.MaxLength = 13;
            this.nipT.Name = "nipT";
            this.nipT.Size = new Size(120, 0x15);
            this.nipT.TabIndex = 7;
            this.nipT.TextChanged += new EventHandler(this.nipT_TextChanged);
            this.label13.AutoSize = true;
            this.label13.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            this.label13.ForeColor = Color.Black;
            this.label13.Location = new Point(0x81, 0x10);
            this.label13.Name = "label13";
            this.label13.Size = new Size(0x1b, 0x0f);
            this.label13.TabIndex = 0x1f;
            this.label13.Text = "NIP";
            this.nrDokT.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            this.nrDokT.Location = new Point(0x290, 0x20);
            this.nrDokT.Name = "nrDokT";
            this.nrDokT.Size = new Size(0x74, 0x15);
            this.nrDokT.TabIndex = 10;
            this.label17.AutoSize = true;
            this.label17.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            this.label17.ForeColor = Color.Black;
            this.label17.Location = new Point(0x28d, 0x0e);
            this.label17.Name = "label17";
            this.label17.Size = new Size(0x55, 0x0f);
            this.label17.TabIndex = 0x21;
            this.label17.Text = "Nr dokumentu";
            this.rodzDokC.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            ComboBox.ObjectCollection items2 = this.rodzDokC.Items;
            object[] objArray3 = new object[] { "DO - dowód osobisty", "PA - paszport", "DT - dowód tymczasowy", "KS - karta stałego pobytu", "KC - karta czasowego pobytu", "00 - inne" };
            items2.AddRange(objArray3);
            this.rodzDokC.Location = new Point(390, 0x20);
            this.rodzDokC.Name = "rodzDokC";
            this.rodzDokC.Size = new Size(0x102, 0x17);
            this.rodzDokC.TabIndex = 9;
            this.label16.AutoSize = true;
            this.label16.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            this.label16.ForeColor = Color.Black;
            this.label16.Location = new Point(0x183, 14);
            this.label16.Name = "label16";
            this.label16.Size = new Size(0xb0, 0x0f);
            this.label16.TabIndex = 0x17;
            this.label16.Text = "Rodzaj dokumentu tożsamości";
            this.regonT.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            this.regonT.Location = new Point(0x102, 0x20);
            this.regonT.MaxLength = 9;
            this.regonT.Name = "regonT";
            this.regonT.Size = new Size(120, 0x15);
            this.regonT.TabIndex = 8;
            this.regonT.TextChanged += new EventHandler(this.regonT_TextChanged);
            this.label15.AutoSize = true;
            this.label15.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            this.label15.ForeColor = Color.Black;
            this.label15.Location = new Point(0xff, 0x10);
            this.label15.Name = "label15";
            this.label15.Size = new Size(0x33, 0x0f);
            this.label15.TabIndex = 0x15;
            this.label15.Text = "REGON";
            this.peselT.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            this.peselT.Location = new Point(6, 0x20);
            this.peselT.MaxLength = 11;
            this.peselT.Name = "peselT";
            this.peselT.Size = new Size(120, 0x15);
            this.peselT.TabIndex = 6;
            this.peselT.TextChanged += new EventHandler(this.peselT_TextChanged);
            this.label14.AutoSize = true;
            this.label14.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            this.label14.ForeColor = Color.Black;
            this.label14.Location = new Point(8, 0x10);
            this.label14.Name = "label14";
            this.label14.Size = new Size(0x2e, 0x0f);
            this.label14.TabIndex = 0x1b;
            this.label14.Text = "PESEL";
            this.ulicaT.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            this.ulicaT.Location = new Point(6, 0x4b);
            this.ulicaT.MaxLength = 0x23;
            this.ulicaT.Name = "ulicaT";
            this.ulicaT.Size = new Size(0xf6, 0x15);
            this.ulicaT.TabIndex = 11;
            this.miejscowoscT.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            this.miejscowoscT.Location = new Point(0x1c6, 0x4b);
            this.miejscowoscT.MaxLength = 0x23;
            this.miejscowoscT.Name = "miejscowoscT";
            this.miejscowoscT.Size = new Size(0x100, 0x15);
            this.miejscowoscT.TabIndex = 15;
            this.kodT.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            this.kodT.Location = new Point(0x180, 0x4b);
            this.kodT.MaxLength = 10;
            this.kodT.Name = "kodT";
            this.kodT.Size = new Size(0x40, 0x15);
            this.kodT.TabIndex = 14;
            this.miejscowoscL.AutoSize = true;
            this.miejscowoscL.Font = new Font("Trebuchet MS", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            this.miejscowoscL.ForeColor = Color.Black;
            this.miejscowoscL.Location = new Point(0x1c6, 60);
            this.miejscowoscL.Name = "miejscowoscL";
            this.miejscowoscL.Size = new Size(0x47, 0x10);
            this.miejscowoscL.TabIndex = 0x18;
            this.miejscowoscL.Text = "Miejscowość";
            this.kodL.AutoSize = true;
            this.kodL.Font = new Font("Trebuchet MS", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            this.kodL.ForeColor = Color.Black;
            this.kodL.Location = new Point(0x183, 60);
            this.kodL.Name = "kodL";
            this.kodL.Size = new Size(0x1a, 0x10);
            this.kodL.TabIndex = 0x16;
            this.kodL.Text = "Kod";
            this.ulicaL.AutoSize = true;
            this.ulicaL.Font = new Font("Trebuchet MS", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            this.ulicaL.ForeColor = Color.Black;
            this.ulicaL.Location = new Point(8, 0x38);
            this.ulicaL.Name = "ulicaL";
            this.ulicaL.Size = new Size(0x20, 0x10);
            this.ulicaL.TabIndex = 0x20;
            this.ulicaL.Text = "Ulica";
            this.nrDomL.AutoSize = true;
            this.nrDomL.Font = new Font("Trebuchet MS", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            this.nrDomL.ForeColor = Color.Black;
            this.nrDomL.Location = new Point(0x101, 60);
            this.nrDomL.Name = "nrDomL";
            this.nrDomL.Size = new Size(0x31, 0x10);
            this.nrDomL.TabIndex = 0x22;
            this.nrDomL.Text = "Nr domu";
            this.nrLokL.AutoSize = true;
            this.nrLokL.Font = new Font("Trebuchet MS", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            this.nrLokL.ForeColor = Color.Black;
            this.nrLokL.Location = new Point(0x141, 60);
            this.nrLokL.Name = "nrLokL";
            this.nrLokL.Size = new Size(0x33, 0x10);
            this.nrLokL.TabIndex = 0x1c;
            this.nrLokL.Text = "Nr lokalu";
            this.kontoT.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            this.kontoT.Location = new Point(0x56, 0x70);
            this.kontoT.MaxLength = 0x38;
            this.kontoT.Name = "kontoT";
            this.kontoT.Size = new Size(0x134, 0x15);
            this.kontoT.TabIndex = 0x11;
            this.kontoT.Tag = "";
            this.rejestrT.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            this.rejestrT.Location = new Point(0x9e, 0x87);
            this.rejestrT.MaxLength = 10;
            this.rejestrT.Name = "rejestrT";
            this.rejestrT.Size = new Size(0xec, 0x15);
            this.rejestrT.TabIndex = 0x12;
            this.swiftT.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            this.swiftT.Location = new Point(0x9e, 0x9e);
            this.swiftT.MaxLength = 15;
            this.swiftT.Name = "swiftT";
            this.swiftT.Size = new Size(0xec, 0x15);
            this.swiftT.TabIndex = 0x13;
            this.label20.AutoSize = true;
            this.label20.Font = new Font("Trebuchet MS", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            this.label20.ForeColor = Color.Black;
            this.label20.Location = new Point(8, 0x74);
            this.label20.Name = "label20";
            this.label20.Size = new Size(0x48, 0x10);
            this.label20.TabIndex = 26;
            this.label20.Text = "Numer Konta";
            this.label21.AutoSize = true;
            this.label21.Font = new Font("Trebuchet MS", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            this.label21.ForeColor = Color.Black;
            this.label21.Location = new Point(8, 0x8b);
            this.label21.Name = "label21";
            this.label21.Size = new Size(0x8a, 0x10);
            this.label21.TabIndex = 0x19;
            this.label21.Text = "Numer Rejestru Sądowego";
            this.label22.AutoSize = true;
            this.label22.Font = new Font("Trebuchet MS", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            this.label22.ForeColor = Color.Black;
            this.label22.Location = new Point(8, 0xa2);
            this.label22.Name = "label22";
            this.label22.Size = new Size(0x4a, 0x10);
            this.label22.TabIndex = 0x1d;
            this.label22.Text = "Numer SWIFT";
            this.krajT.DropDownStyle = ComboBoxStyle.DropDownList;
            this.krajT.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            ComboBox.ObjectCollection items3 = this.krajT.Items;
            object[] objArray4 = new object[] { 
                "AD", "AE", "AF", "AG", "AI", "AL", "AM", "AN", "AO", "AQ", "AR", "AS", "AT", "AU", "AW", "AX", 
                "AZ", "BA", "BB", "BD", "BE", "BF", "BG", "BH", "BI", "BJ", "BM", "BN", "BO", "BR", "BS", "BT", 
                "BV", "BW", "BY", "BZ", "CA", "CC", "CD", "CF", "CG", "CH", "CI", "CK", "CL", "CM", "CN", "CO", 
                "CR", "CS", "CU", "CV", "CX", "CY", "CZ", "DE", "DJ", "DK", "DM", "DO", "DZ", "EC", "EE", "EG", 
                "EH", "ER", "ES", "ET", "FI", "FJ", "FK", "FM", "FO", "FR", "GA", "GB", "GD", "GE", "GF", "GH", 
                "GI", "GL", "GM", "GN", "GP", "GQ", "GR", "GS", "GT", "GU", "GW", "GY", "HK", "HM", "HN", "HR", 
                "HT", "HU", "ID", "IE", "IL", "IN", "IO", "IQ", "IR", "IS", "IT", "JM", "JO", "JP", "KE", "KG", 
                "KH", "KI", "KM", "KN", "KP", "KR", "KW", "KY", "KZ", "LA", "LB", "LC", "LI", "LK", "LR", "LS", 
                "LT", "LU", "LV", "LY", "MA", "MC", "MD", "MG", "MH", "MK", "ML", "MM", "MN", "MO", "MP", "MQ", 
                "MR", "MS", "MT", "MU", "MV", "MW", "MX", "MY", "MZ", "NA", "NC", "NE", "NF", "NG", "NI", "NL", 
                "NO", "NP", "NR", "NU", "NZ", "OM", "PA", "PE", "PF", "PG", "PH", "PK", "PL", "PM", "PN", "PR", 
                "PS", "PT", "PW", "PY", "QA", "RE", "RO", "RU", "RW", "SA", "SB", "SC", "SD", "SE", "SG", "SH", 
                "SI", "SJ", "SK", "SL", "SM", "SN", "SO", "SR", "ST", "SV", "SY", "SZ", "TC", "TD", "TF", "TG", 
                "TH", "TJ", "TK", "TL", "TM", "TN", "TO", "TR", "TT", "TV", "TW", "TZ", "UA", "UG", "UM", "US", 
                "UY", "UZ", "VA", "VC", "VE", "VG", "VI", "VN", "VU", "WF", "WS", "YE", "YT", "ZA", "ZM", "ZW"
             };
            items3.AddRange(objArray4);
            this.krajT.Location = new Point(0x2cc, 0x49);
            this.krajT.Name = "krajT";
            this.krajT.Size = new Size(0x38, 0x17);
            this.krajT.Sorted = true;
            this.krajT.TabIndex = 0x10;
            this.krajL.AutoSize = true;
            this.krajL.Font = new Font("Trebuchet MS", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            this.krajL.ForeColor = Color.Black;
            this.krajL.Location = new Point(0x2d6, 60);
            this.krajL.Name = "krajL";
            this.krajL.Size = new Size(0x1d, 0x10);
            this.krajL.TabIndex = 30;
            this.krajL.Text = "Kraj";
            this.wstawAutoZOpisBt.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            this.wstawAutoZOpisBt.Location = new Point(6, 0x210);
            this.wstawAutoZOpisBt.Name = "wstawAutoZOpisBt";
            this.wstawAutoZOpisBt.Size = new Size(90, 0x18);
            this.wstawAutoZOpisBt.TabIndex = 0x18;
            this.wstawAutoZOpisBt.Text = "Import z opisu";
            this.wstawAutoZOpisBt.Click += new EventHandler(this.wstawAutoZOpisBt_Click);
            this.BtKlientUpdateDB.Location = new Point(0xc6, 0x210);
            this.BtKlientUpdateDB.Name = "BtKlientUpdateDB";
            this.BtKlientUpdateDB.Size = new Size(90, 0x18);
            this.BtKlientUpdateDB.TabIndex = 0x19;
            this.BtKlientUpdateDB.Text = "Aktualizuj";
            this.BtKlientUpdateDB.Click += new EventHandler(this.BtKlientUpdateDB_Click);
            this.BtKlientNewBD.Location = new Point(0x66, 0x210);
            this.BtKlientNewBD.Name = "BtKlientNewBD";
            this.BtKlientNewBD.Size = new Size(90, 0x18);
            this.BtKlientNewBD.TabIndex = 0x1a;
            this.BtKlientNewBD.Text = "Dodaj do bazy";
            this.BtKlientNewBD.Click += new EventHandler(this.BtKlientNewBD_Click);
            this.BtKlientDelBD.Location = new Point(0x126, 0x210);
            this.BtKlientDelBD.Name = "BtKlientDelBD";
            this.BtKlientDelBD.Size = new Size(90, 0x18);
            this.BtKlientDelBD.TabIndex = 0x1b;
            this.BtKlientDelBD.Text = "Usuń z bazy";
            this.BtKlientDelBD.Click += new EventHandler(this.BtKlientDelBD_Click);
            this.AutoScaleBaseSize = new Size(5, 13);
            this.BackColor = Color.FromArgb(0xec, 0xf2, 0xcb);
            base.ClientSize = new Size(790, 0x234);
            base.Controls.Add(this.BtKlientDelBD);
            base.Controls.Add(this.BtKlientNewBD);
            base.Controls.Add(this.BtKlientUpdateDB);
            base.Controls.Add(this.wstawAutoZOpisBt);
            base.Controls.Add(this.groupBox1);
            base.Controls.Add(this.bazaKlientowGroupBox);
            base.Controls.Add(this.groupBox2);
            base.Controls.Add(this.AnulujButton);
            base.Controls.Add(this.PotwierdButton);
            base.Controls.Add(this.button2);
            base.FormBorderStyle = FormBorderStyle.Fixed3D;
            base.Icon = (Icon) resources.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "KlientForm26";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Klient";
            base.Closing += new CancelEventHandler(this.KlientForm26_Closing);
            base.Load += new EventHandler(this.KlientForm26_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.bazaKlientowGroupBox.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Recolours PESEL, NIP and REGON in one pass, red when the `Walidacja` check fails and
        /// black otherwise; the per-field `TextChanged` handlers apply the same rule one field at a
        /// time.
        /// </summary>
        private void Sprawdz()
        {
            if (Walidacja.SprawdzPESEL(this.peselT.Text))
            {
                this.peselT.ForeColor = Color.Black;
            }
            else
            {
                this.peselT.ForeColor = Color.Red;
            }
            if (Walidacja.SprawdzNIP(this.nipT.Text))
            {
                this.nipT.ForeColor = Color.Black;
            }
            else
            {
                this.nipT.ForeColor = Color.Red;
            }
            if (Walidacja.SprawdzREGON(this.regonT.Text))
            {
                this.regonT.ForeColor = Color.Black;
            }
            else
            {
                this.regonT.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// Returns the position of the earliest occurrence of any string in `anyOf`, or -1 if none
        /// occurs. With `start` false it returns the position of the match's last character
        /// instead. Example: "ul. Kwiatowa" with {"ul.", "Kw"} gives positions 0 and 4; the nearest
        /// is "ul." at 0, and with `start` false the result is 0 + 2 = 2.
        /// </summary>
        private int indexOfEnyString(string serchIn, string[] anyOf, bool start)
        {
            int i = 0;
            int[] pozycje = new int[anyOf.Length];
            int najblizszy = 0;
            foreach (string szukany in anyOf)
            {
                pozycje[i] = serchIn.IndexOf(szukany);
                if (pozycje[i] < 0)
                {
                    // A missing string is parked at `int.MaxValue`, so any real match compares as
                    // nearer and replaces it.
                    pozycje[i] = int.MaxValue;
                }
                else if (pozycje[i] == pozycje[najblizszy])
                {
                    // On equal positions the entry already held in `najblizszy` is kept.
                    if (szukany.Length > anyOf[i].Length)
                    {
                        najblizszy = i;
                    }
                }
                else if (pozycje[i] < pozycje[najblizszy])
                {
                    najblizszy = i;
                }
                i++;
            }
            int wynik = pozycje[najblizszy];
            // The end adjustment is skipped for one-character strings, where start and end are the
            // same position.
            if (!(start || ((anyOf[najblizszy].Length - 1) <= 0)))
            {
                wynik += anyOf[najblizszy].Length - 1;
            }
            // This check runs after the adjustment, so a `wynik` that wrapped around from
            // `int.MaxValue` is discarded and -1 is returned.
            if ((pozycje[najblizszy] < 0) || (pozycje[najblizszy] >= int.MaxValue))
            {
                return -1;
            }
            return wynik;
        }

        /// <summary>
        /// Returns the first run of characters that begins with a digit after `po` and ends before
        /// the next space, comma or dot. It returns "" when `po` is absent or no such run exists.
        /// Example: "NIP: 123-456-78-90, tel" with "NIP:" starts at '1', stops at the comma and
        /// gives "123-456-78-90".
        /// </summary>
        private string GetNumbersAfterText(string tekst, string po)
        {
            int poczatek = 0;
            int koniec = 0;
            int poTekscie = 0;
            char[] cyfry = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
            char[] separatory = new char[] { ' ', ',', '.' };
            poTekscie = tekst.IndexOf(po, poczatek);
            if (poTekscie >= 0)
            {
                poTekscie += po.Length;
                poczatek = tekst.IndexOfAny(cyfry, poTekscie);
                koniec = tekst.IndexOfAny(separatory, poczatek);
                // When no separator follows, the run extends to the end of the text.
                if ((poczatek > -1) && (koniec < 0))
                {
                    koniec = tekst.Length;
                }
                if (poczatek < koniec)
                {
                    return tekst.Substring(poczatek, koniec - poczatek);
                }
            }
            return "";
        }

        /// <summary>
        /// Like `GetNumbersAfterText`, but it takes a word made of Polish letters or digits, ends
        /// it at a space, comma, dot or '/', and returns it upper-cased. Example: "ul. Długa 5"
        /// with "UL." gives "DŁUGA".
        /// </summary>
        private string GetWordsAfterText(string tekst, string po)
        {
            int poczatek = 0;
            int koniec = 0;
            int poTekscie = 0;
            // Only `tekst` is upper-cased, not `po`, so `po` is found only if it is given in upper
            // case.
            tekst = tekst.ToUpper();
            string litery = "aąbcćdeęfghijklłmnńoópqrsśtuvwxyzżź";
            string wielkieLitery = litery.ToUpper();
            string cyfry = "0123456789";
            string wszystkieLitery = litery + wielkieLitery;
            char[] znakiSlowa = (wszystkieLitery + cyfry).ToCharArray();
            char[] separatory = new char[] { ' ', ',', '.', '/' };
            poTekscie = tekst.IndexOf(po, poczatek);
            if (poTekscie >= 0)
            {
                poTekscie += po.Length;
                poczatek = tekst.IndexOfAny(znakiSlowa, poTekscie);
                koniec = tekst.IndexOfAny(separatory, poczatek);
                if ((poczatek > -1) && (koniec < 0))
                {
                    koniec = tekst.Length;
                }
                if (poczatek < koniec)
                {
                    return tekst.Substring(poczatek, koniec - poczatek);
                }
            }
            return "";
        }

        /// <summary>
        /// On activation, loads the full record by the `id_klienta` of the matching `daneKlientow`
        /// row and shows it. If the selection is not exactly one row, it only redraws the current
        /// client.
        /// </summary>
        private void klienciListView_ItemActivate(object sender, EventArgs e)
        {
            if (this.klienciListView.SelectedIndices.Count == 1)
            {
                this.klient = FENLETEC.Classes.DataBase.Klient.Create(Convert.ToInt64(this.daneKlientow.Rows[this.klienciListView.SelectedIndices[0]]["id_klienta"].ToString()));
            }
            this.AktualizujOkno();
        }

        /// <summary>
        /// Fills the read-only preview with a short address summary for the single selected row,
        /// without replacing `klient`.
        /// </summary>
        private void klienciListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.klienciListView.SelectedIndices.Count == 1)
            {
                this.sql = "SELECT opis, ulica, numer_domu, numer_lokalu, kod_pocztowy, miejscowosc, nip, pesel FROM klient WHERE id_klienta = " + this.daneKlientow.Rows[this.klienciListView.SelectedIndices[0]]["id_klienta"].ToString();
                MySQLCommand command = new MySQLCommand(this.sql, this.polaczenie);
                MySQLDataReader reader = command.ExecuteReaderEx();
                if (reader.Read())
                {
                    // Empty columns are skipped together with their separator. Example: street
                    // "Długa", house "5", flat "", postcode "00-001", town "X" gives "Długa 5
                    // 00-001 X\n"; with no flat number, no line break is added before the
                    // postcode.
                    string dane = "";
                    string pole = "";
                    pole = reader["opis"].ToString();
                    if (pole.Length > 0)
                    {
                        dane = dane + pole + "\n\n";
                    }
                    pole = reader["ulica"].ToString();
                    if (pole.Length > 0)
                    {
                        dane = dane + pole + " ";
                    }
                    pole = reader["numer_domu"].ToString();
                    if (pole.Length > 0)
                    {
                        dane = dane + pole + " ";
                    }
                    pole = reader["numer_lokalu"].ToString();
                    if (pole.Length > 0)
                    {
                        dane = dane + pole + "\n";
                    }
                    pole = reader["kod_pocztowy"].ToString();
                    if (pole.Length > 0)
                    {
                        dane = dane + pole + " ";
                    }
                    pole = reader["miejscowosc"].ToString();
                    if (pole.Length > 0)
                    {
                        dane = dane + pole + "\n";
                    }
                    pole = reader["nip"].ToString();
                    if (pole.Length > 0)
                    {
                        dane = dane + "NIP: " + pole + "\n";
                    }
                    pole = reader["pesel"].ToString();
                    if (pole.Length > 0)
                    {
                        dane = dane + "PESEL: " + pole;
                    }
                    this.daneKlientaRTB.Text = dane;
                }
                reader.Close();
            }
        }

        /// <summary>
        /// Copies the controls into `klient` and closes with OK. It does not write to the database;
        /// the caller reads the result through `Klient`.
        /// </summary>
        private void PotwierdButton_Click(object sender, EventArgs e)
        {
            this.AktualizujKlienta();
            this.DialogResult = DialogResult.OK;
            base.Close();
        }

        /// <summary>
        /// Resets to a blank `Klient` and clears the fields through `AktualizujOkno`; the list
        /// refresh then empties the list once the name fields are blank.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            this.klient = new FENLETEC.Classes.DataBase.Klient();
            this.AktualizujOkno();
            this.AktualizujListView();
        }

        /// <summary>
        /// Closing the form, whether confirmed or cancelled, releases the search connection.
        /// </summary>
        private void KlientForm26_Closing(object sender, CancelEventArgs e)
        {
            this.Rozlacz();
        }

        /// <summary>
        /// Live colouring while typing; the same check is in `Sprawdz`.
        /// </summary>
        private void peselT_TextChanged(object sender, EventArgs e)
        {
            if (Walidacja.SprawdzPESEL(this.peselT.Text))
            {
                this.peselT.ForeColor = Color.Black;
            }
            else
            {
                this.peselT.ForeColor = Color.Red;
            }
        }

        private void nipT_TextChanged(object sender, EventArgs e)
        {
            if (Walidacja.SprawdzNIP(this.nipT.Text))
            {
                this.nipT.ForeColor = Color.Black;
            }
            else
            {
                this.nipT.ForeColor = Color.Red;
            }
        }

        private void regonT_TextChanged(object sender, EventArgs e)
        {
            if (Walidacja.SprawdzREGON(this.regonT.Text))
            {
                this.regonT.ForeColor = Color.Black;
            }
            else
            {
                this.regonT.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// Shared by the surname, first-name and company fields, so every edit, including those
        /// made by `AktualizujOkno` or the context menu, reruns the search and drops the stale
        /// preview.
        /// </summary>
        private void zmianaTekstuDanychKlienta(object sender, EventArgs e)
        {
            this.AktualizujListView();
            this.daneKlientaRTB.Text = "";
        }

        /// <summary>
        /// Opens the search connection once; repeat calls do nothing while connected. On failure it
        /// shows the error and leaves `polaczony` false, so searches are skipped.
        /// </summary>
        private void Polacz()
        {
            if (!this.polaczony)
            {
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    string connectionString = new MySQLConnectionString(FENLETEC.Classes.IpAddress.Ip, "fenletec", FENLETEC.Classes.IpAddress.Uzytkownik, FENLETEC.Classes.IpAddress.Haslo).AsString;
                    this.polaczenie = new MySQLConnection(connectionString);
                    this.polaczenie.Open();
                    this.polaczony = true;
                    Cursor.Current = Cursors.Default;
                }
                catch (Exception exception)
                {
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show(exception.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Prepares a value for a quoted SQL string literal: null becomes "", each backslash is
        /// doubled and each ' becomes ''. Example: a'b becomes a''b.
        /// </summary>
        private static string Escape(string value)
        {
            if (value == null)
            {
                return "";
            }
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// With all three name fields blank it clears the list without querying. Otherwise it
        /// matches each column by prefix, ignoring leading spaces, and shows at most 100 rows
        /// sorted by surname, first name and company.
        /// </summary>
        private void AktualizujListView()
        {
            if ((this.nazwiskoT.Text + this.imieTB.Text + this.nazwaT.Text) != "")
            {
                if (this.polaczony)
                {
                    this.sql = "SELECT id_klienta, imie, nazwisko, nazwa FROM klient WHERE (LTRIM(nazwisko) LIKE '" + Escape(this.nazwiskoT.Text) + "%' AND LTRIM(imie) LIKE '" + Escape(this.imieTB.Text) + "%' AND LTRIM(nazwa) LIKE '" + Escape(this.nazwaT.Text) + "%') ORDER BY nazwisko, imie, nazwa LIMIT 100";
                    MySQLCommand command = new MySQLCommand(this.sql, this.polaczenie);
                    MySQLDataReader reader = command.ExecuteReaderEx();
                    this.daneKlientow = reader.GetSchemaTable();
                    this.klienciListView.Items.Clear();
                    // Items are added in row order so that list index i keeps pointing at
                    // `daneKlientow` row i.
                    foreach (DataRow row in this.daneKlientow.Rows)
                    {
                        string[] textArray1 = new string[3];
                        textArray1[0] = row["nazwisko"].ToString();
                        textArray1[1] = row["imie"].ToString();
                        textArray1[2] = row["nazwa"].ToString();
                        ListViewItem value = new ListViewItem(textArray1);
                        this.klienciListView.Items.Add(value);
                    }
                }
            }
            else
            {
                this.klienciListView.Items.Clear();
            }
        }

        /// <summary>
        /// `polaczony` is reset even if `Close` throws, so a later `Polacz` opens a fresh
        /// connection.
        /// </summary>
        private void Rozlacz()
        {
            if (this.polaczony)
            {
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    this.polaczenie.Close();
                    Cursor.Current = Cursors.Default;
                }
                catch (Exception exception)
                {
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show(exception.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                this.polaczony = false;
            }
        }

        /// <summary>
        /// Copies every control into `klient`, then recomputes `Walidacja` from NIP, PESEL and
        /// REGON.
        /// </summary>
        private void AktualizujKlienta()
        {
            // Type and document kind are kept unchanged when nothing is selected in their combos.
            if (this.typCombo.SelectedItem != null)
            {
                this.klient.Typ = this.typCombo.SelectedItem.ToString();
            }
            this.klient.Imie = this.imieTB.Text;
            this.klient.Nazwisko = this.nazwiskoT.Text;
            this.klient.Nazwa = this.nazwaT.Text;
            this.klient.Ulica = this.ulicaT.Text;
            this.klient.NumerDomu = this.nrDomT.Text;
            this.klient.NumerLokalu = this.nrLokT.Text;
            this.klient.KodPocztowy = this.kodT.Text;
            this.klient.Miejscowosc = this.miejscowoscT.Text;
            this.klient.Kraj = this.krajT.Text;
            this.klient.Obywatelstwo = this.obywatelstwoT.Text;
            this.klient.Mail = this.mailT.Text;
            // The combo index is turned into the group id through the `rodzajDS` row at the same
            // index.
            if (this.rodzajKlientaT.SelectedIndex >= 0)
            {
                this.klient.Rodzaj = Convert.ToInt32(this.rodzajDS.Tables[0].Rows[this.rodzajKlientaT.SelectedIndex]["id_rodzaju"].ToString());
            }
            this.klient.Tel = this.telT.Text;
            this.klient.Fax = this.faxT.Text;
            this.klient.NIP = this.nipT.Text;
            this.klient.Pesel = this.peselT.Text;
            this.klient.Regon = this.regonT.Text;
            if (this.rodzDokC.SelectedItem != null)
            {
                this.klient.RodzajDokumentu = this.rodzDokC.SelectedItem.ToString();
            }
            this.klient.NumerDokumentu = this.nrDokT.Text;
            this.klient.NumerKonta = this.kontoT.Text;
            this.klient.NumerRejestruSadowego = this.rejestrT.Text;
            this.klient.NumerSwift = this.swiftT.Text;
            this.klient.Opis = this.opisTB.Text;
            this.klient.Walidacja = Walidacja.SprawdzKlienta(this.klient.NIP, this.klient.Pesel, this.klient.Regon);
        }

        /// <summary>
        /// Reloads the group list first so combo indexes match `rodzajDS`, then copies `klient`
        /// into the controls and recolours the checked fields.
        /// </summary>
        private void AktualizujOkno()
        {
            this.AktualizujRodzajKlienta();
            if (this.klient != null)
            {
                this.imieTB.Text = this.klient.Imie;
                this.nazwiskoT.Text = this.klient.Nazwisko;
                this.nazwaT.Text = this.klient.Nazwa;
                int typ = -1;
                // The type is stored with its two-digit prefix: "09. ..." becomes 9 and index 8,
                // "00. Inne" becomes 0 and index 22. A stored value whose first two characters are
                // not digits makes `Convert.ToInt32` throw.
                if (this.klient.Typ.Length >= 2)
                {
                    typ = Convert.ToInt32(this.klient.Typ.Substring(0, 2));
                }
                if (typ == -1)
                {
                    this.typCombo.Text = "";
                }
                else if (typ == 0)
                {
                    this.typCombo.SelectedIndex = 0x16;
                }
                else
                {
                    this.typCombo.SelectedIndex = typ - 1;
                }
                // "XX" stands for a value shorter than two characters and falls through to the
                // default branch.
                string tekst = "XX";
                if (this.klient.RodzajDokumentu.Length >= 2)
                {
                    tekst = this.klient.RodzajDokumentu.Substring(0, 2);
                }
                switch (tekst)
                {
                    case "DO":
                        this.rodzDokC.SelectedIndex = 0;
                        break;

                    case "PA":
                        this.rodzDokC.SelectedIndex = 1;
                        break;

                    case "DT":
                        this.rodzDokC.SelectedIndex = 2;
                        break;

                    case "KS":
                        this.rodzDokC.SelectedIndex = 3;
                        break;

                    case "KC":
                        this.rodzDokC.SelectedIndex = 4;
                        break;

                    case "00":
                        this.rodzDokC.SelectedIndex = 5;
                        break;

                    default:
                        this.rodzDokC.SelectedItem = this.klient.RodzajDokumentu;
                        break;
                }
                this.ulicaT.Text = this.klient.Ulica;
                this.nrDomT.Text = this.klient.NumerDomu;
                this.nrLokT.Text = this.klient.NumerLokalu;
                this.kodT.Text = this.klient.KodPocztowy;
                this.miejscowoscT.Text = this.klient.Miejscowosc;
                this.krajT.Text = this.klient.Kraj;
                this.peselT.Text = this.klient.Pesel;
                this.regonT.Text = this.klient.Regon;
                this.nipT.Text = this.klient.NIP;
                this.obywatelstwoT.Text = this.klient.Obywatelstwo;
                this.mailT.Text = this.klient.Mail;
                // Each non-matching row sets index 1 before the next row is checked. A match
                // overrides this and stops the loop, so with no match the second group stays
                // selected. Example: ids [3, 1, 2] and `Rodzaj` 2 give index 2.
                for (int i = 0; i < this.rodzajDS.Tables[0].Rows.Count; i++)
                {
                    if (this.rodzajDS.Tables[0].Rows[i]["id_rodzaju"].ToString() == this.klient.Rodzaj.ToString())
                    {
                        this.rodzajKlientaT.SelectedIndex = i;
                        break;
                    }
                    this.rodzajKlientaT.SelectedIndex = 1;
                }
                this.telT.Text = this.klient.Tel;
                this.faxT.Text = this.klient.Fax;
                this.kontoT.Text = this.klient.NumerKonta;
                this.swiftT.Text = this.klient.NumerSwift;
                this.opisTB.Text = this.klient.Opis;
                this.rejestrT.Text = this.klient.NumerRejestruSadowego;
                this.nrDokT.Text = this.klient.NumerDokumentu;
                this.Sprawdz();
            }
        }

        /// <summary>
        /// Reloads the groups sorted by name and rebuilds the combo in the same row order; this
        /// keeps the index link that `AktualizujKlienta` and `AktualizujOkno` use.
        /// </summary>
        private void AktualizujRodzajKlienta()
        {
            this.rodzajDS = DataBaseEx.QueryDs("SELECT * FROM rodzaj_klienta ORDER BY nazwa");
            DataTable table = this.rodzajDS.Tables[0];
            this.rodzajKlientaT.Items.Clear();
            for (int i = 0; i < table.Rows.Count; i++)
            {
                this.rodzajKlientaT.Items.Add(table.Rows[i]["nazwa"].ToString());
            }
        }

        /// <summary>
        /// After the delete attempt, successful or not, `klient` is replaced by a new object filled
        /// from the controls. The form therefore keeps showing the deleted client's data.
        /// </summary>
        private void BtKlientDelBD_Click(object sender, EventArgs e)
        {
            try
            {
                DataBaseEx.Query(this.klient.GetDeleteQuery());
            }
            catch (Exception exception)
            {
                MessageBox.Show("Wystąpił błąd podczas usuwania danych klienta:\n\n" + exception.Message, "Błąd zapisu danych", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            this.AktualizujListView();
            this.klient = new FENLETEC.Classes.DataBase.Klient();
            this.AktualizujKlienta();
        }

        /// <summary>
        /// Differs from the update handler only in resetting `IdKlienta` to 0 before `Save`; the
        /// update handler keeps the loaded id.
        /// </summary>
        private void BtKlientNewBD_Click(object sender, EventArgs e)
        {
            this.AktualizujKlienta();
            if (this.Klient != null)
            {
                OstatnieId ostatnieId = new OstatnieId();
                try
                {
                    // `OstatnieId` is loaded before `Save` and saved after the query. `Abort` runs
                    // in the catch and again in `finally`, so it also runs after a successful
                    // `Save`.
                    ostatnieId.Load();
                    this.klient.IdKlienta = 0L;
                    DataBaseEx.Query(this.klient.Save(ostatnieId));
                    ostatnieId.Save();
                }
                catch (Exception exception)
                {
                    ostatnieId.Abort();
                    MessageBox.Show("Wystąpił błąd podczas zapisywania danych klienta:\n\n" + exception.Message, "Błąd zapisu danych", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                finally
                {
                    ostatnieId.Abort();
                }
                this.AktualizujListView();
            }
        }

        /// <summary>
        /// Writes `klient` with its current `IdKlienta` using the same `OstatnieId` sequence as the
        /// add handler.
        /// </summary>
        private void BtKlientUpdateDB_Click(object sender, EventArgs e)
        {
            this.AktualizujKlienta();
            if (this.Klient != null)
            {
                OstatnieId ostatnieId = new OstatnieId();
                try
                {
                    ostatnieId.Load();
                    DataBaseEx.Query(this.klient.Save(ostatnieId));
                    ostatnieId.Save();
                }
                catch (Exception exception)
                {
                    ostatnieId.Abort();
                    MessageBox.Show("Wystąpił błąd podczas zapisywania danych klienta:\n\n" + exception.Message, "Błąd zapisu danych", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                finally
                {
                    ostatnieId.Abort();
                }
                this.AktualizujListView();
            }
        }

        /// <summary>
        /// Parses the description into field positions. Each found value is cut from the
        /// description and copied into its field, unless `TylkoPuste` is set and the field already
        /// has text. Each found span is coloured green in the description, and the last one stays
        /// selected.
        /// </summary>
        private void wstawAutoZOpisBt_Click(object sender, EventArgs e)
        {
            klientWspPol pol;
            if (this.opisTB.Text.Length > 0)
            {
                // The positions index into `opisTB.Text`, so the parser must receive exactly this
                // text.
                pol = OpisOsobyParser.OpisNaPola(this.opisTB.Text);
                if (pol.nip.ok)
                {
                    if (!RepertoriumConfiguration2.Repertorium.AutoOpis.TylkoPuste || (this.nipT.Text.Length == 0))
                    {
                        this.nipT.Text = this.opisTB.Text.Substring(pol.nip.start, pol.nip.Lenght());
                    }
                    this.opisTB.Select(pol.nip.start, pol.nip.Lenght());
                    this.opisTB.SelectionColor = Color.Green;
                }
                if (pol.regon.ok)
                {
                    if (!RepertoriumConfiguration2.Repertorium.AutoOpis.TylkoPuste || (this.regonT.Text.Length == 0))
                    {
                        this.regonT.Text = this.opisTB.Text.Substring(pol.regon.start, pol.regon.Lenght());
                    }
                    this.opisTB.Select(pol.regon.start, pol.regon.Lenght());
                    this.opisTB.SelectionColor = Color.Green;
                }
                if (pol.pesel.ok)
                {
                    if (!RepertoriumConfiguration2.Repertorium.AutoOpis.TylkoPuste || (this.peselT.Text.Length == 0))
                    {
                        this.peselT.Text = this.opisTB.Text.Substring(pol.pesel.start, pol.pesel.Lenght());
                    }
                    this.opisTB.Select(pol.pesel.start, pol.pesel.Lenght());
                    this.opisTB.SelectionColor = Color.Green;
                }
                if (pol.nrDokumentu.ok)
                {
                    if (!RepertoriumConfiguration2.Repertorium.AutoOpis.TylkoPuste || (this.nrDokT.Text.Length == 0))
                    {
                        this.nrDokT.Text = this.opisTB.Text.Substring(pol.nrDokumentu.start, pol.nrDokumentu.Lenght());
                    }
                    this.opisTB.Select(pol.nrDokumentu.start, pol.nrDokumentu.Lenght());
                    this.opisTB.SelectionColor = Color.Green;
                }
                if (pol.ulica.ok)
                {
                    if (!RepertoriumConfiguration2.Repertorium.AutoOpis.TylkoPuste || (this.ulicaT.Text.Length == 0))
                    {
                        this.ulicaT.Text = this.opisTB.Text.Substring(pol.ulica.start, pol.ulica.Lenght());
                    }
                    this.opisTB.Select(pol.ulica.start, pol.ulica.Lenght());
                    this.opisTB.SelectionColor = Color.Green;
                    // The house number is used only when a street was found, and the flat number
                    // only when a house number was found.
                    if (pol.nrDomu.ok)
                    {
                        if (!RepertoriumConfiguration2.Repertorium.AutoOpis.TylkoPuste || (this.nrDomT.Text.Length == 0))
                        {
                            this.nrDomT.Text = this.opisTB.Text.Substring(pol.nrDomu.start, pol.nrDomu.Lenght());
                        }
                        this.opisTB.Select(pol.nrDomu.start, pol.nrDomu.Lenght());
                        this.opisTB.SelectionColor = Color.Green;
                        if (pol.nrLokalu.ok)
                        {
                            if (!RepertoriumConfiguration2.Repertorium.AutoOpis.TylkoPuste || (this.nrLokT.Text.Length == 0))
                            {
                                this.nrLokT.Text = this.opisTB.Text.Substring(pol.nrLokalu.start, pol.nrLokalu.Lenght());
                            }
                            this.opisTB.Select(pol.nrLokalu.start, pol.nrLokalu.Lenght());
                            this.opisTB.SelectionColor = Color.Green;
                        }
                    }
                }
                if (pol.kod.ok)
                {
                    if (!RepertoriumConfiguration2.Repertorium.AutoOpis.TylkoPuste || (this.kodT.Text.Length == 0))
                    {
                        this.kodT.Text = this.opisTB.Text.Substring(pol.kod.start, pol.kod.Lenght());
                    }
                    this.opisTB.Select(pol.kod.start, pol.kod.Lenght());
                    this.opisTB.SelectionColor = Color.Green;
                }
                if (pol.miejscowosc.ok)
                {
                    if (!RepertoriumConfiguration2.Repertorium.AutoOpis.TylkoPuste || (this.miejscowoscT.Text.Length == 0))
                    {
                        this.miejscowoscT.Text = this.opisTB.Text.Substring(pol.miejscowosc.start, pol.miejscowosc.Lenght());
                    }
                    this.opisTB.Select(pol.miejscowosc.start, pol.miejscowosc.Lenght());
                    this.opisTB.SelectionColor = Color.Green;
                }
            }
        }

        /// <summary>
        /// When automatic import is configured, it runs the description import once the form is
        /// shown. The null `EventArgs` is never read by that handler.
        /// </summary>
        private void KlientForm26_Load(object sender, EventArgs e)
        {
            if (RepertoriumConfiguration2.Repertorium.AutoOpis.auto)
            {
                this.wstawAutoZOpisBt_Click(this, null);
            }
        }

        /// <summary>
        /// Enables all twelve copy items only when description text is selected, so no item can
        /// copy an empty string into a field.
        /// </summary>
        private void DoPolCM_Popup(object sender, EventArgs e)
        {
            bool zaznaczono;
            if (this.opisTB.SelectedText.Length == 0)
            {
                zaznaczono = false;
            }
            else
            {
                zaznaczono = true;
            }
            for (int i = 0; i < this.DoPolCM.MenuItems.Count; i++)
            {
                this.DoPolCM.MenuItems[i].Enabled = zaznaczono;
            }
        }

        /// <summary>
        /// Setting the surname also reruns the client search through its `TextChanged` handler.
        /// </summary>
        private void nazwiskoMI_Click(object sender, EventArgs e)
        {
            this.nazwiskoT.Text = this.opisTB.SelectedText;
        }

        private void imieMI_Click(object sender, EventArgs e)
        {
            this.imieTB.Text = this.opisTB.SelectedText;
        }

        private void nazwaMI_Click(object sender, EventArgs e)
        {
            this.nazwaT.Text = this.opisTB.SelectedText;
        }

        /// <summary>
        /// Setting the PESEL also triggers its red or black validation colouring.
        /// </summary>
        private void peselMI_Click(object sender, EventArgs e)
        {
            this.peselT.Text = this.opisTB.SelectedText;
        }

        private void nipMI_Click(object sender, EventArgs e)
        {
            this.nipT.Text = this.opisTB.SelectedText;
        }

        private void regonMI_Click(object sender, EventArgs e)
        {
            this.regonT.Text = this.opisTB.SelectedText;
        }

        private void nrdokumentuMI_Click(object sender, EventArgs e)
        {
            this.nrDokT.Text = this.opisTB.SelectedText;
        }

        private void ulicaMI_Click(object sender, EventArgs e)
        {
            this.ulicaT.Text = this.opisTB.SelectedText;
        }

        private void nrDomuMI_Click(object sender, EventArgs e)
        {
            this.nrDomT.Text = this.opisTB.SelectedText;
        }

        private void nrLokaluMI_Click(object sender, EventArgs e)
        {
            this.nrLokT.Text = this.opisTB.SelectedText;
        }

        private void kodMI_Click(object sender, EventArgs e)
        {
            this.kodT.Text = this.opisTB.SelectedText;
        }

        private void miejscowoscMI_Click(object sender, EventArgs e)
        {
            this.miejscowoscT.Text = this.opisTB.SelectedText;
        }

        /// <summary>
        /// The setter replaces the record and immediately redraws every control from it.
        /// </summary>
        public FENLETEC.Classes.DataBase.Klient Klient
        {
            get
            {
                return this.klient;
            }
            set
            {
                this.klient = value;
                this.AktualizujOkno();
            }
        }
    }
}
