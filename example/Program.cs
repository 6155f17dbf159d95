/*
 * Demo entry point that opens one library screen, chosen by the first command-line argument; an
 * optional second argument gives a date or an id. A missing or unknown screen name prints the
 * usage line. The screens are assembled from library controls and wired with anonymous delegates.
 * The daily register links groups, balance, page buttons and saving, and the operation screen
 * saves inside an OstatnieId load/save/abort sequence. Okno wraps one control in a plain window
 * for most screens.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using FENLETEC.Classes;
using FENLETEC.Classes.BasicData;
using FENLETEC.Classes.Configuration;
using FENLETEC.Classes.DataBase;
using FENLETEC.Controls;
using FENLETEC.Controls.Delegates;
using FENLETEC.Controls.Repertorium;
using FENLETEC.Controls.Shared;
using FENLETEC.Controls.ToolStripData;
using Grupy = FENLETEC.Controls.Repertorium.RepertoriumGroups;

namespace FENLETEC.Przyklad
{
	/// <summary>
	/// Przykład biblioteki kontrolek: otwiera jeden ekran wybrany argumentem, na danych z bazy fenletec.
	/// </summary>
	internal static class Program
	{
		/// <summary>
		/// Windows Forms needs a single-threaded apartment for its controls and dialogs.
		/// </summary>
		[STAThread]
		private static void Main(string[] args)
		{
			string ekran = args.Length > 0 ? args[0] : "";
			// null means there is no second argument. Each case then uses today, a new object or
			// the waiting list instead.
			string parametr = args.Length > 1 ? args[1] : null;
			switch (ekran)
			{
				case "rejestr":
					// The date is parsed with DateTime.Parse under the current culture; the usage
					// line suggests yyyy-mm-dd.
					Application.Run(Rejestr(parametr == null ? DateTime.Today : DateTime.Parse(parametr)));
					break;
				case "czynnosc":
					// Without an id, Convert.ToInt64(null) yields 0, and 0 is passed on to Create.
					Application.Run(Czynnosc(Convert.ToInt64(parametr)));
					break;
				case "klient":
					KlientForm26 klientForm = parametr == null ? new KlientForm26() : new KlientForm26(Convert.ToInt32(parametr));
					// Shown as a modal dialog; the chosen client is printed only after OK.
					if (klientForm.ShowDialog() == DialogResult.OK)
						Console.WriteLine("Wybrany klient: " + klientForm.Klient.IdKlienta + " " + klientForm.Klient.Nazwisko);
					break;
				case "uslugodawca":
					Application.Run(Uslugodawca(parametr == null ? FENLETEC.Classes.DataBase.Uslugodawca.Create() : FENLETEC.Classes.DataBase.Uslugodawca.Create(Convert.ToInt64(parametr))));
					break;
				case "ustawienia":
					Application.Run(Okno("Ustawienia", new UstawieniaLoader()));
					break;
				case "import":
					ImportUserControl import = new ImportUserControl();
					Form importForm = Okno("Import z edytora AKT", import);
					// Attachments are saved only after OK with an operation selected; IdCzynnosci
					// is cast to int for ZapiszZalaczniki.
					if (importForm.ShowDialog() == DialogResult.OK && import.selectedOperation != null)
					{
						import.ZapiszZalaczniki((int)import.selectedOperation.Data.IdCzynnosci);
						Console.WriteLine("Wybrana czynność: " + import.selectedOperation.Data.IdCzynnosci);
					}
					break;
				case "lista":
					ListAndViewPanel lista = new ListAndViewPanel(ListAndViewPanel.ListType.NameAndDate);
					// Without a date the list shows waiting operations; with a date it shows that
					// day's operations.
					lista.Operations = parametr == null ? RepertoriumOperations.CreateWaiting() : RepertoriumOperations.Create(DateTime.Parse(parametr));
					Form listaForm = Okno("Lista czynności", lista);
					// The title follows the selection, and a null operation restores the default.
					lista.OperationSelected += delegate(object s, OperationSelectedEventArgs e)
					{
						listaForm.Text = e.Operation == null ? "Lista czynności" : "Czynność " + e.Operation.Data.NumerRepertorium;
					};
					Application.Run(listaForm);
					break;
				case "archiwum":
					OperationArchFindList archiwum = new OperationArchFindList();
					archiwum.FillOperations();
					Application.Run(Okno("Archiwum", archiwum));
					break;
				case "daty":
					Application.Run(Daty());
					break;
				default:
					Console.WriteLine("Example.exe rejestr [rrrr-mm-dd] | czynnosc <id> | klient [id] | uslugodawca [id] | ustawienia | import | lista [rrrr-mm-dd] | archiwum | daty");
					break;
			}
		}

		/// <summary>
		/// Fixed starting size of 1024 by 700. The control fills the client area, and callers add
		/// their own docked bars afterwards.
		/// </summary>
		private static Form Okno(string tytul, Control kontrolka)
		{
			Form okno = new Form();
			okno.Text = tytul;
			okno.Size = new Size(1024, 700);
			kontrolka.Dock = DockStyle.Fill;
			okno.Controls.Add(kontrolka);
			return okno;
		}

		#region Rejestr dnia

		/// <summary>
		/// Repertorium dnia: nagłówek, grupy rodzin opłat, bilans, strony wydruku, data repertorium.
		/// </summary>
		private static Form Rejestr(DateTime dzien)
		{
			// Initialize runs before RepertoriumColumns.Columns is read for the header and the
			// group width.
			RepertoriumColumns.Initialize();
			Panel rejestr = new Panel();
			rejestr.Dock = DockStyle.Fill;
			rejestr.AutoScroll = true;

			RepertoriumHeader naglowek = new RepertoriumHeader(RepertoriumColumns.Columns);
			naglowek.Height = 180;
			Grupy grupy = new Grupy();
			grupy.Width = RepertoriumColumns.Columns.Width;
			// Each data item supplies only its fee family. One group is created per family, and
			// PlaceGroups lays them out once all are added.
			foreach (OperationGroupData dane in FENLETEC.Classes.RepertoriumGroups.Create(dzien))
				grupy[dane.RodzinaOplat] = new RepertoriumGroup(dane.RodzinaOplat);
			grupy.PlaceGroups();
			BalancePanel bilans = new BalancePanel();
			bilans.Day = dzien;
			bilans.Type = BalancePanel.BalanceType.Screen;
			bilans.UpdateBalance();
			// Every price change in the groups is passed to the balance through UpdateBalance(e).
			grupy.PriceChanged += delegate(object s, PriceChangedEventArgs e) { bilans.UpdateBalance(e); };
			// Stacks the groups under the header and the balance under the groups. It runs on
			// every group resize and once immediately for the first layout.
			EventHandler uloz = delegate
			{
				grupy.Location = new Point(0, naglowek.Height);
				bilans.Location = new Point(0, grupy.Bottom);
			};
			grupy.ResizeNotification += uloz;
			uloz(null, null);
			rejestr.Controls.AddRange(new Control[] { naglowek, grupy, bilans });

			FlowLayoutPanel pasek = new FlowLayoutPanel();
			pasek.Dock = DockStyle.Top;
			pasek.Height = 56;
			DatePanel data = new DatePanel();
			data.Size = new Size(300, 50);
			RepertoriumPagesButtons strony = new RepertoriumPagesButtons();
			// Two page buttons, 1 and 2. Page 1 prints the odd layout (columns 1-5) and page 2 the
			// even one.
			strony.InitializeButtons(new ArrayList(new RepertoriumPageData[] { new RepertoriumPageData(1), new RepertoriumPageData(2) }));
			strony.PageSelected += delegate(object s, PagesButtonsEventArgs e)
			{
				PictureBox obraz = new PictureBox();
				// e.Number % 2 == 1 chooses the odd page: 1 gives odd, 2 gives even.
				obraz.Image = Strona(grupy, bilans, e.Number % 2 == 1);
				obraz.SizeMode = PictureBoxSizeMode.AutoSize;
				Form podglad = Okno("Strona " + e.Number, new Panel());
				// Okno added the panel as its only control, so Controls[0] is that panel.
				podglad.Controls[0].Controls.Add(obraz);
				((Panel)podglad.Controls[0]).AutoScroll = true;
				podglad.Show();
			};
			Button zapisz = new Button();
			zapisz.Text = "Zapisz";
			zapisz.Click += delegate
			{
				// After the groups are saved, the balance is rebuilt with a full UpdateBalance.
				grupy.Save();
				bilans.UpdateBalance();
			};
			pasek.Controls.AddRange(new Control[] { data, strony, zapisz });

			Form okno = new Form();
			okno.Text = "Repertorium " + dzien.ToString("dd-MM-yyyy");
			// The window covers the primary screen's working area, which excludes the taskbar.
			okno.Bounds = Screen.PrimaryScreen.WorkingArea;
			okno.Controls.Add(rejestr);
			okno.Controls.Add(pasek);
			return okno;
		}

		/// <summary>
		/// Drukuje stronę repertorium (nieparzysta: kolumny 1-5, parzysta: 6-21) na obrazie, w szerokościach ekranowych
		/// (RepertoriumColumns.InitializePrinting potrzebuje ustawień strony drukarki).
		/// </summary>
		private static Bitmap Strona(Grupy grupy, BalancePanel bilans, bool nieparzysta)
		{
			RepertoriumGraphicObjects.Initialize();
			// Copies the screen widths into PrintWidth for the whole column tree, so printing
			// works without printer page settings.
			SzerokosciWydruku(RepertoriumColumns.Columns);
			// A fixed 1350 by 900 canvas; anything drawn beyond it is clipped.
			Bitmap strona = new Bitmap(1350, 900);
			using (Graphics g = Graphics.FromImage(strona))
			{
				g.Clear(Color.White);
				RepertoriumColumns.PrintHeader(g, 40, 40, 160, nieparzysta);
				int y = 200;
				foreach (RepertoriumGroup grupa in grupy.Groups)
					y += grupa.Print(g, 40, y, 1, 40, nieparzysta, true).Height;
				bilans.Print(g, 40, y, 0, 20, nieparzysta);
			}
			return strona;
		}

		/// <summary>
		/// Recurses depth first; a null Columns marks a leaf.
		/// </summary>
		private static void SzerokosciWydruku(RepertoriumColumn kolumna)
		{
			kolumna.PrintWidth = kolumna.Width;
			if (kolumna.Columns != null)
				foreach (RepertoriumColumn podrzedna in kolumna.Columns)
					SzerokosciWydruku(podrzedna);
		}

		#endregion

		#region Czynność

		/// <summary>
		/// Edycja czynności: strony i treść, rodzaje statystyczne, opłata; zapis do bazy.
		/// </summary>
		private static Form Czynnosc(long id)
		{
			CzynnoscRepertoriumZWypisami czynnosc = CzynnoscRepertoriumZWypisami.Create(id);
			OperationDetails szczegoly = new OperationDetails();
			szczegoly.Czynnosc = czynnosc;
			OperationTypes typy = new OperationTypes();
			typy.Rodzaje = czynnosc.Rodzaje;
			typy.Dock = DockStyle.Right;

			Button oplata = new Button();
			oplata.Text = "Opłata...";
			oplata.Click += delegate
			{
				PricesForm ceny = new PricesForm();
				ceny.Czynnosc = czynnosc;
				// Only the first fee of the operation, Oplaty[0], is passed to the dialog.
				ceny.Oplata = czynnosc.Oplaty[0];
				ceny.ShowDialog();
			};
			Button zapisz = new Button();
			zapisz.Text = "Zapisz";
			zapisz.Click += delegate
			{
				// Rodzaje is copied back from the control first, so the saved operation includes
				// the edits made there.
				czynnosc.Rodzaje = typy.Rodzaje;
				// OstatnieId is loaded before Save builds the queries, saved only after they ran,
				// and aborted on any exception on the way.
				OstatnieId last = new OstatnieId();
				try
				{
					last.Load();
					DataBaseEx.Query(czynnosc.Save(last));
					last.Save();
				}
				catch (Exception ex)
				{
					last.Abort();
					MessageBox.Show(ex.Message);
				}
			};
			FlowLayoutPanel pasek = new FlowLayoutPanel();
			pasek.Dock = DockStyle.Bottom;
			pasek.Height = 32;
			pasek.Controls.AddRange(new Control[] { oplata, zapisz });

			Form okno = Okno("Czynność " + czynnosc.Dane.NumerRepertorium, szczegoly);
			// The types panel docks right and the button bar docks bottom, beside the fill-docked
			// details.
			okno.Controls.Add(typy);
			okno.Controls.Add(pasek);
			return okno;
		}

		#endregion

		private static Form Uslugodawca(FENLETEC.Classes.DataBase.Uslugodawca uslugodawca)
		{
			UslugodawcaControl dane = new UslugodawcaControl(uslugodawca);
			Button zapisz = new Button();
			zapisz.Text = "Zapisz";
			zapisz.Dock = DockStyle.Bottom;
			// Save builds the queries, and DataBaseEx.Query runs them on each click.
			zapisz.Click += delegate { DataBaseEx.Query(dane.Uslugodawca.Save()); };
			Form okno = Okno("Dane notariusza", dane);
			okno.Controls.Add(zapisz);
			return okno;
		}

		/// <summary>
		/// Panele daty i okresu, wybór zakresu dat na pasku narzędzi.
		/// </summary>
		private static Form Daty()
		{
			ToolStripDataTextBox dataTB = new ToolStripDataTextBox();
			dataTB.UstawDate(DateTime.Today);
			Data2x zakres = new Data2x();
			PeriodPanel okres = new PeriodPanel();
			okres.Size = new Size(600, 50);
			// Confirm writes the chosen range into the period panel as two dd-MM-yyyy dates joined
			// by " - ".
			zakres.Confirm += delegate { okres.Text = zakres.OdData.ToString("dd-MM-yyyy") + " - " + zakres.DoData.ToString("dd-MM-yyyy"); };
			ToolStrip pasek = new ToolStrip();
			pasek.Items.Add(dataTB);
			// A plain control goes onto the ToolStrip through ToolStripControlHost.
			pasek.Items.Add(new ToolStripControlHost(zakres));
			DatePanel data = new DatePanel();
			data.Size = new Size(600, 50);
			TextPanel tekst = new TextPanel();
			tekst.Size = new Size(600, 50);
			tekst.Text = "Repertorium A";

			FlowLayoutPanel panele = new FlowLayoutPanel();
			panele.FlowDirection = FlowDirection.TopDown;
			panele.Controls.AddRange(new Control[] { data, okres, tekst });
			Form okno = Okno("Daty", panele);
			okno.Controls.Add(pasek);
			return okno;
		}
	}
}
