using System;
using System.Threading;
using System.Windows.Forms;
using Extensibility;
using FENLETEC.Edytor;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;
using Xunit;

namespace AKT3.Tests
{
	/// <summary>
	/// Word (stand-in) z otwartym dokumentem i załadowanym dodatkiem AKT3, jak przy starcie programu Word.
	/// Testy klikają polecenia paska AKT3 i menu kontekstowego, odpowiadają na okna dialogowe i sprawdzają dokument.
	/// </summary>
	internal sealed class WordAKT3 : IDisposable
	{
		public readonly ApplicationClass App = new ApplicationClass();
		public readonly Connect Dodatek = new Connect();
		/// <summary>
		/// One empty array is passed by ref to every add-in lifecycle call.
		/// </summary>
		private Array custom = new object[0];

		public WordAKT3(string tekst = "", bool zarejestrowany = true)
		{
			App.AddDocument(tekst);
			// AKT3doc is static and would still hold the previous test's document. Without this
			// line, the wait below would pass at once.
			Connect.AKT3doc = null;
			Dodatek.OnConnection(App, ext_ConnectMode.ext_cm_Startup, null, ref custom);
			Dodatek.OnStartupComplete(ref custom);
			// Waits at most 400 × 50 ms = 20 s for the add-in to set AKT3doc.
			for (int i = 0; i < 400 && Connect.AKT3doc == null; i++)
				Thread.Sleep(50);
			Assert.NotNull(Connect.AKT3doc);
			if (zarejestrowany)
				Dodatek.aktwacja(true);
		}

		public Document Dok
		{
			get { return App.ActiveDocument; }
		}

		public string Tekst
		{
			get { return Dok.Content.Text; }
		}

		/// <summary>Zaznacza pierwsze wystąpienie fragmentu (albo ustawia kursor za nim).</summary>
		public void Zaznacz(string fragment, bool kursorZa = false)
		{
			int i = Tekst.IndexOf(fragment);
			Assert.True(i >= 0, fragment);
			// End is set before Start, so Start is never placed past the current End.
			App.Selection.End = i + fragment.Length;
			App.Selection.Start = kursorZa ? i + fragment.Length : i;
		}

		/// <summary>Klika polecenie, np. Kliknij("Oplaty", "PCC") albo Kliknij("Text", "Przekształć w osobę") w pasku kontekstowym.</summary>
		public void Kliknij(params string[] sciezka)
		{
			CommandBarControls kontrolki;
			int i = 0;
			try
			{
				// A first element that names a command bar is skipped. Otherwise the path starts
				// inside the AKT3 bar.
				kontrolki = App.CommandBars[sciezka[0]].Controls;
				i = 1;
			}
			catch (ArgumentException)
			{
				kontrolki = App.CommandBars["AKT3"].Controls;
			}
			// Every element except the last must be a popup. The last one is executed as a button.
			for (; i < sciezka.Length - 1; i++)
				kontrolki = ((CommandBarPopup)kontrolki[sciezka[i]]).Controls;
			((CommandBarButtonClass)kontrolki[sciezka[sciezka.Length - 1]]).Execute();
		}

		public string Zakladka(string nazwa)
		{
			// A missing bookmark returns null, which tests use to check removal.
			if (!Dok.Bookmarks.Exists(nazwa))
				return null;
			object o = nazwa;
			return Dok.Bookmarks.Item(ref o).Range.Text;
		}

		public string Zmienna(string nazwa)
		{
			try
			{
				object o = nazwa;
				return Dok.Variables.Item(ref o).Value;
			}
			catch (InvalidOperationException)
			{
				return null;
			}
		}

		public void Dispose()
		{
			Dodatek.OnBeginShutdown(ref custom);
			Dodatek.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
		}

		/// <summary>Odpowiada na najbliższe okno typu T (albo spełniające warunek), gdy się pokaże.</summary>
		public static void Odpowiedz<T>(Action<T> akcja, Func<Form, bool> ktore = null) where T : Form
		{
			// This timer ticks on the UI message loop, which also runs inside a modal dialog. Call
			// it before the click that opens the form.
			System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
			t.Interval = 50;
			t.Tick += delegate
			{
				foreach (Form f in System.Windows.Forms.Application.OpenForms)
				{
					if (f is T && f.Visible && (ktore == null || ktore(f)))
					{
						// Stopped before the action runs, so it answers only one form.
						t.Stop();
						t.Dispose();
						akcja((T)f);
						return;
					}
				}
			};
			t.Start();
		}

		public static TC Kontrolka<TC>(Form f, string nazwa) where TC : Control
		{
			// Searches nested controls too. It throws if no control has that name.
			return (TC)f.Controls.Find(nazwa, true)[0];
		}

		public static void Nacisnij(Form f, string przycisk)
		{
			Kontrolka<Button>(f, przycisk).PerformClick();
		}
	}

	/// <summary>
	/// The tests share the static Connect.AKT3doc and global configuration, so they must run one at
	/// a time.
	/// </summary>
	[CollectionDefinition("Word", DisableParallelization = true)]
	public class WordKolekcja
	{
	}
}
