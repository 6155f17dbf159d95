using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FENLETEC.Classes.DataBase;
using FENLETEC.Controls.Repertorium;
using Xunit;

namespace AKT3.Tests
{
	/// <summary>
	/// Wspólne kroki testów kontrolek: czynność z opłatą w bazie, kontrolka w oknie, zdarzenia klawiatury i myszy,
	/// odpowiedzi na okna dialogowe i komunikaty.
	/// </summary>
	internal static class Kontrolki
	{
		/// <summary>Czynność o numerze "id/2001" z jedną opłatą (VAT 22 % wynagrodzenia).</summary>
		public static void Czynnosc(long id, long rodzina, DateTime data, string status, double wynagrodzenie, double pcc = 0)
		{
			// Invariant culture keeps the decimal point a dot in the SQL text, whatever the system
			// locale.
			string w = wynagrodzenie.ToString(CultureInfo.InvariantCulture);
			// VAT is computed in SQL as ROUND(fee × 0.22, 2); for example, 123.45 gives 27.16.
			DataBaseEx.Query(
				"INSERT INTO Czynnosc (id_czynnosci, numer_repertorium, rodzina_oplat, data, znacznik_czasu, strony, tresc, status, tytul) VALUES ("
				+ id + ", '" + id + "/2001', " + rodzina + ", '" + data.ToString("yyyy-MM-dd") + "', NOW(), 'Jan KOWALSKI', 'Umowa " + id + "', '" + status + "', 'Umowa')",
				"INSERT INTO Oplata (id_oplaty, id_czynnosci, wynagrodzenie_notariusza, podatek_vat, podatek_od_czynnosci_cywilnoprawnych) VALUES ("
				+ id + ", " + id + ", " + w + ", ROUND(" + w + " * 0.22, 2), " + pcc.ToString(CultureInfo.InvariantCulture) + ")");
		}

		/// <summary>Wiersze opłat w kolejności wyświetlania.</summary>
		public static List<PriceRow> Wiersze(Control c)
		{
			List<PriceRow> wiersze = new List<PriceRow>();
			foreach (Control d in c.Controls)
			{
				// Rows are not searched inside. Other controls are searched recursively, so rows
				// come in Controls order.
				if (d is PriceRow)
					wiersze.Add((PriceRow)d);
				else
					wiersze.AddRange(Wiersze(d));
			}
			return wiersze;
		}

		public static T Znajdz<T>(Control c, string nazwa) where T : Control
		{
			// Searches all descendants. A missing name throws IndexOutOfRangeException, and a
			// control of the wrong type throws InvalidCastException.
			return (T)c.Controls.Find(nazwa, true)[0];
		}

		/// <summary>Kontrolka w widocznym oknie (jak u gospodarza).</summary>
		public static Form Pokaz(Control c)
		{
			Form okno = new Form();
			okno.Size = new System.Drawing.Size(1100, 800);
			// Filled into a fixed 1100×800 window, so layout asserts see a stable size.
			c.Dock = DockStyle.Fill;
			okno.Controls.Add(c);
			// Shown rather than only created, so the control is laid out as it is in the
			// application.
			okno.Show();
			return okno;
		}

		/// <summary>Wywołuje chronioną metodę zdarzenia kontrolki (OnKeyDown, OnClick...).</summary>
		public static void Wywolaj(object o, string metoda, EventArgs e)
		{
			// Finds the overload by the exact runtime type of e. If no method matches, Invoke is
			// called on null and throws.
			o.GetType().GetMethod(metoda, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new Type[] { e.GetType() }, null).Invoke(o, new object[] { e });
		}

		/// <summary>Gdy pokaże się okno spełniające warunek, wykonuje na nim akcję.</summary>
		public static void Gdy(Func<Form, bool> ktore, Action<Form> akcja)
		{
			// A Windows Forms timer ticks on the UI thread, so it keeps firing while a modal
			// dialog runs its own message loop.
			Timer t = new Timer();
			t.Interval = 50;
			t.Tick += delegate
			{
				Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(o => o.Visible && ktore(o));
				if (f != null)
				{
					// Disposed before the action, so it fires only once even if the action opens
					// another modal loop.
					t.Dispose();
					akcja(f);
				}
			};
			t.Start();
		}
	}

	/// <summary>
	/// Zamyka każde okno komunikatu (MessageBox), które się pokaże, i zapamiętuje jego tytuł.
	/// </summary>
	internal sealed class Komunikaty : IDisposable
	{
		public readonly List<string> Tytuly = new List<string>();
		private readonly Timer t = new Timer();

		public Komunikaty()
		{
			t.Interval = 50;
			t.Tick += delegate
			{
				// Matched by type name. ToArray is needed because closing a form changes OpenForms
				// while it is being enumerated.
				foreach (Form f in Application.OpenForms.Cast<Form>().Where(o => o.Visible && o.GetType().Name == "MessageBoxForm").ToArray())
				{
					Tytuly.Add(f.Text);
					f.Close();
				}
			};
			t.Start();
		}

		public void Dispose()
		{
			t.Dispose();
		}
	}

	/// <summary>
	/// Control tests share the UI thread and Application.OpenForms, so they run one at a time.
	/// </summary>
	[CollectionDefinition("Kontrolki", DisableParallelization = true)]
	public class KontrolkiKolekcja
	{
	}
}
