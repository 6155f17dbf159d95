// Stand-in for Microsoft Word (the host window), so that the add-in AKT3Edytor can run here.
// Opens a plain-text document, loads the class with ProgId AKT3Edytor.Connect from AKT3Edytor.dll,
// shows the add-in's command bars as the menu and the "Text" bar as the right-click menu.
// Start: Word.exe [--addin path/AKT3Edytor.dll] [document.txt]
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Extensibility;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;

namespace WordHost
{
	static class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			string dodatek = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AKT3Edytor.dll"), plik = null;
			for (int i = 0; i < args.Length; i++)
			{
				if (args[i] == "--addin" && i + 1 < args.Length)
					dodatek = args[++i];
				else
					plik = args[i];
			}
			System.Windows.Forms.Application.EnableVisualStyles();
			System.Windows.Forms.Application.Run(new OknoWorda(plik, dodatek));
		}
	}

	/// <summary>Word's window: the document text with its selection, the add-in's menus.</summary>
	class OknoWorda : Form
	{
		private ApplicationClass app = new ApplicationClass();
		private IDTExtensibility2 dodatek;
		private Array custom = new object[0];
		private int wersjaMenu = -1;
		private bool blokada;
		private MenuStrip menu;
		private ToolStripMenuItem plikMenu;
		private TextBox tekst;
		private ContextMenuStrip kontekst;
		private Timer zegar;

		public OknoWorda(string plik, string sciezkaDodatku)
		{
			InitializeComponent();
			Otworz(plik);
			if (File.Exists(sciezkaDodatku))
			{
				Type typ = Assembly.LoadFrom(sciezkaDodatku).GetTypes().First(t => t.GetCustomAttributes(typeof(ProgIdAttribute), false)
					.Any(a => ((ProgIdAttribute)a).Value == "AKT3Edytor.Connect"));
				dodatek = (IDTExtensibility2)Activator.CreateInstance(typ);
				// AddInInst is passed as null, where Word passes the add-in's own COM object.
				dodatek.OnConnection(app, ext_ConnectMode.ext_cm_Startup, null, ref custom);
				dodatek.OnStartupComplete(ref custom);
			}
		}

		private void InitializeComponent()
		{
			this.menu = new MenuStrip();
			this.plikMenu = new ToolStripMenuItem("Plik");
			this.tekst = new TextBox();
			this.kontekst = new ContextMenuStrip();
			this.zegar = new Timer();
			this.plikMenu.DropDownItems.Add("Otwórz...", null, new EventHandler(this.otworz_Click));
			this.plikMenu.DropDownItems.Add("Drukuj", null, new EventHandler(this.drukuj_Click));
			this.plikMenu.DropDownItems.Add("Zamknij", null, (s, e) => this.Close());
			this.menu.Items.Add(this.plikMenu);
			this.menu.LayoutStyle = ToolStripLayoutStyle.Flow;
			this.tekst.Multiline = true;
			this.tekst.AcceptsReturn = true;
			this.tekst.AcceptsTab = true;
			this.tekst.HideSelection = false;
			this.tekst.ScrollBars = ScrollBars.Vertical;
			this.tekst.Dock = DockStyle.Fill;
			this.tekst.Font = new Font("Times New Roman", 12F);
			this.tekst.ContextMenu = null;
			this.tekst.ContextMenuStrip = this.kontekst;
			this.tekst.TextChanged += new EventHandler(this.tekst_TextChanged);
			this.tekst.MouseDoubleClick += new MouseEventHandler(this.tekst_MouseDoubleClick);
			this.zegar.Interval = 200;
			this.zegar.Tick += new EventHandler(this.zegar_Tick);
			this.zegar.Enabled = true;
			this.ClientSize = new Size(1000, 720);
			this.Controls.Add(this.tekst);
			this.Controls.Add(this.menu);
			this.MainMenuStrip = this.menu;
			this.Shown += (s, e) => { app.RaiseDocumentChange(); DoOkna(); };
			this.FormClosing += new FormClosingEventHandler(this.OknoWorda_FormClosing);
		}

		private DocumentClass Dok => (DocumentClass)app.ActiveDocument;

		private void Otworz(string plik)
		{
			if (plik == null)
				app.AddDocument();
			else
				app.AddDocument(File.ReadAllText(plik), Path.GetFullPath(plik));
			Text = Path.GetFileName(app.ActiveDocument.FullName) + " - Word";
			DoOkna();
		}

		#region dokument w oknie
		private string Pokaz => Dok.Tekst.Replace("\r", "\r\n");

		private static int NaDokument(string t, int q)
		{
			return q - t.Take(q).Count(z => z == '\n');
		}

		private int NaOkno(int p)
		{
			return p + Dok.Tekst.Take(p).Count(z => z == '\r');
		}

		/// <summary>The window's selection into the document's Selection.</summary>
		private void ZOkna()
		{
			string t = tekst.Text;
			Dok.Zaznaczenie.SetRange(NaDokument(t, tekst.SelectionStart), NaDokument(t, tekst.SelectionStart + tekst.SelectionLength));
		}

		/// <summary>The document's text and Selection into the window.</summary>
		private void DoOkna()
		{
			blokada = true;
			if (tekst.Text != Pokaz)
				tekst.Text = Pokaz;
			int a = NaOkno(Dok.Zaznaczenie.Poczatek);
			tekst.Select(a, NaOkno(Dok.Zaznaczenie.Koniec) - a);
			tekst.ScrollToCaret();
			blokada = false;
		}

		/// <summary>Typing: the changed stretch (found around the caret) is replaced in the document, so ranges and bookmarks follow.</summary>
		private void tekst_TextChanged(object sender, EventArgs e)
		{
			if (blokada)
				return;
			string stary = Pokaz, nowy = tekst.Text;
			int k = tekst.SelectionStart, max = Math.Min(stary.Length, nowy.Length), kon = 0, pocz = 0;
			while (kon < max && kon < nowy.Length - k && stary[stary.Length - 1 - kon] == nowy[nowy.Length - 1 - kon])
				kon++;
			while (pocz < max - kon && stary[pocz] == nowy[pocz])
				pocz++;
			int s = NaDokument(stary, pocz);
			s += Dok.Zamien(s, NaDokument(stary, stary.Length - kon), nowy.Substring(pocz, nowy.Length - kon - pocz));
			Dok.Zaznaczenie.SetRange(s, s);
			if (nowy != Pokaz)
				DoOkna();
		}
		#endregion

		#region menu
		private void zegar_Tick(object sender, EventArgs e)
		{
			if (wersjaMenu == CommandBarsClass.Wersja)
				return;
			wersjaMenu = CommandBarsClass.Wersja;
			lock (CommandBarsClass.Zamek)
			{
				while (menu.Items.Count > 1)
					menu.Items.RemoveAt(1);
				kontekst.Items.Clear();
				foreach (CommandBarClass bar in ((CommandBarsClass)app.CommandBars).Lista)
				{
					if (bar.Name == "Text")
						kontekst.Items.AddRange(Pozycje(bar.Controls));
					else if (!bar.Kontekstowy && bar.Visible)
						menu.Items.AddRange(Pozycje(bar.Controls));
				}
			}
		}

		private ToolStripItem[] Pozycje(CommandBarControls controls)
		{
			return ((CommandBarControlsClass)controls).Lista.Where(c => c.Visible).Select(c =>
			{
				ToolStripMenuItem m = new ToolStripMenuItem(c.Caption) { Enabled = c.Enabled, Tag = c };
				if (c is CommandBarPopup)
					m.DropDownItems.AddRange(Pozycje(((CommandBarPopup)c).Controls));
				else
					m.Click += new EventHandler(this.polecenie_Click);
				return (ToolStripItem)m;
			}).ToArray();
		}

		private void polecenie_Click(object sender, EventArgs e)
		{
			ZOkna();
			((CommandBarButtonClass)((ToolStripItem)sender).Tag).Execute();
			DoOkna();
		}
		#endregion

		#region zdarzenia Worda
		/// <summary>As in Word, the event comes before the word is selected: the Selection is the clicked point.</summary>
		private void tekst_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			int p = NaDokument(tekst.Text, tekst.GetCharIndexFromPosition(e.Location));
			Dok.Zaznaczenie.SetRange(p, p);
			app.RaiseWindowBeforeDoubleClick();
			if (tekst.Text == Pokaz)
				ZOkna();
			else
				DoOkna();
		}

		/// <summary>
		/// Only the event is raised, and unlike in Word nothing is printed afterwards.
		/// </summary>
		private void drukuj_Click(object sender, EventArgs e)
		{
			ZOkna();
			app.RaiseDocumentBeforePrint();
			DoOkna();
		}

		private void otworz_Click(object sender, EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				Otworz(dlg.FileName);
				app.RaiseDocumentChange();
				DoOkna();
			}
		}

		/// <summary>
		/// Closing never offers to save a changed document, as Word does.
		/// </summary>
		private void OknoWorda_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (dodatek == null)
				return;
			try
			{
				dodatek.OnBeginShutdown(ref custom);
				dodatek.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString(), "Word");
			}
		}
		#endregion
	}
}
