using System;
using System.Drawing;
using System.Windows.Forms;

namespace FENLETEC.Classes.Themes
{
	/// <summary>
	/// Kolory schematu graficznego
	/// </summary>
	public class ThemeBase
	{
		private Color dark;
		private Color light;

		public Color Dark
		{
			get { return dark; }
		}

		public Color Light
		{
			get { return light; }
		}

		public ThemeBase(Color dark, Color light)
		{
			this.dark = dark;
			this.light = light;
		}
	}

	/// <summary>
	/// Bieżący schemat graficzny wydruków i kontrolek
	/// </summary>
	public static class Theme
	{
		public enum ThemeType
		{
			Gray
		}

		private static ThemeBase current = ChangeTheme(ThemeType.Gray);

		public static event EventHandler ThemeChanged;

		/// <summary>
		/// Zmiana schematu graficznego
		/// </summary>
		/// <param name="type">Rodzaj schematu</param>
		/// <returns>Nowy schemat</returns>
		public static ThemeBase ChangeTheme(ThemeType type)
		{
			switch(type)
			{
				case ThemeType.Gray:
					current = new ThemeBase(Color.FromArgb(96, 96, 96), Color.FromArgb(224, 224, 224));
					break;
			}

			if(ThemeChanged != null)
				ThemeChanged(current, EventArgs.Empty);

			return current;
		}

		/// <summary>
		/// Nadanie kontrolce i jej kontrolkom podrzędnym kolorów bieżącego schematu
		/// </summary>
		/// <param name="c">Kontrolka</param>
		public static void SetControlTheme(Control c)
		{
			if(c is GroupBox)
				c.ForeColor = current.Dark;
			else if(c is UserControl || c is Panel)
				c.BackColor = current.Light;

			foreach(Control child in c.Controls)
				SetControlTheme(child);
		}
	}
}
