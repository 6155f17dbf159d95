/*
 * Keeps one process-wide set of drawing resources: a font, fixed colors, a black brush and pen,
 * two border pens and six text alignments, all read through static properties. The static
 * constructor first builds the alignments, then subscribes to theme changes, then selects the gray
 * theme and applies it once, so the border pens take that theme's colors. Every caller gets the
 * same instances, so any change made to one is seen by all users.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using FENLETEC.Classes.Themes;

namespace FENLETEC.Classes
{
    /// <summary>
    /// Sealed with a private constructor, so it is used only through its static members.
    /// </summary>
    public sealed class GraphicObjects
    {
        /// <summary>
        /// Theme last applied: set by the static constructor from ChangeTheme, or by ThemeChanged
        /// when the sender is a ThemeBase.
        /// </summary>
        private static FENLETEC.Classes.Themes.ThemeBase theme;

        private static Font font = new Font("Times New Roman", 8.25f, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));

        private static Color darkBlueColor = Color.FromArgb(0, 101, 159);
        private static Color lightBlueColor = Color.FromArgb(189, 212, 238);
        private static Color orangeColor = Color.FromArgb(255, 127, 0);
        private static Color darkBlueBorderColor = Color.FromArgb(0, 67, 106);
        private static Color lightBlueBorderColor = Color.FromArgb(81, 190, 255);

        private static SolidBrush brush = new SolidBrush(Color.Black);
        /// <summary>
        /// Pen(Brush) gives a width of 1, so this is a one-unit black pen.
        /// </summary>
        private static Pen pen = new Pen((Brush)brush);

        /// <summary>
        /// These starting pens use the fixed border colors and are replaced whenever ThemeChanged
        /// runs with a theme set. A reference a caller saved earlier still points to the old pen.
        /// </summary>
        private static Pen darkPen = new Pen(new SolidBrush(darkBlueBorderColor));
        private static Pen lightPen = new Pen(new SolidBrush(lightBlueBorderColor));

        #region Pola
        /// <summary>
        /// These stay null until Initialize runs. The static constructor calls it, so they are
        /// filled before any property can be read.
        /// </summary>
        private static StringFormat topleft = null;
        private static StringFormat middleleft = null;
        private static StringFormat middlecenter = null;
        private static StringFormat middleright = null;
        private static StringFormat topcenter = null;
        private static StringFormat topright = null;
        #endregion

        public static FENLETEC.Classes.Themes.ThemeBase Theme { get { return theme; } }
        public static Font Font { get { return font; } }
        public static Color DarkBlueColor { get { return darkBlueColor; } }
        public static Color LightBlueColor { get { return lightBlueColor; } }
        public static Color OrangeColor { get { return orangeColor; } }
        public static Color DarkBlueBorderColor { get { return darkBlueBorderColor; } }
        public static Color LightBlueBorderColor { get { return lightBlueBorderColor; } }
        public static SolidBrush Brush { get { return brush; } }
        public static Pen Pen { get { return pen; } }
        public static Pen DarkPen { get { return darkPen; } }
        public static Pen LightPen { get { return lightPen; } }

        public static StringFormat TopLeft { get { return topleft; } }
        public static StringFormat MiddleLeft { get { return middleleft; } }
        public static StringFormat MiddleRight { get { return middleright; } }
        public static StringFormat TopCenter { get { return topcenter; } }
        public static StringFormat MiddleCenter { get { return middlecenter; } }
        public static StringFormat TopRight { get { return topright; } }

        private GraphicObjects()
        {
        }

        static GraphicObjects()
        {
            Initialize();
            // Subscribing before ChangeTheme lets any ThemeChanged raised during that call reach
            // this class.
            FENLETEC.Classes.Themes.Theme.ThemeChanged += new EventHandler(ThemeChanged);
            theme = FENLETEC.Classes.Themes.Theme.ChangeTheme(FENLETEC.Classes.Themes.Theme.ThemeType.Gray);
            // A null sender keeps the theme stored just above and rebuilds the border pens from
            // it.
            ThemeChanged(null, null);
        }

        private static void ThemeChanged(object sender, EventArgs e)
        {
            // Only a ThemeBase sender replaces the stored theme. Any other sender, including null,
            // just reapplies the current one.
            if (sender is FENLETEC.Classes.Themes.ThemeBase)
                theme = (FENLETEC.Classes.Themes.ThemeBase)sender;
            // With no theme stored yet, the border pens keep their existing values.
            if (theme != null)
            {
                darkPen = new Pen(new SolidBrush(theme.Dark));
                lightPen = new Pen(new SolidBrush(theme.Light));
            }
        }

        /// <summary>
        /// Repeat calls change nothing, since each format is created only while its field is null.
        /// Near means left or top and Far means right or bottom, as in the Center/Center pair below
        /// that centers on both axes.
        /// </summary>
        public static void Initialize()
        {
            if (middlecenter == null)
            {
                middlecenter = new StringFormat();
                middlecenter.Alignment = StringAlignment.Center;
                middlecenter.LineAlignment = StringAlignment.Center;
            }
            if (topleft == null)
            {
                topleft = new StringFormat();
                topleft.Alignment = StringAlignment.Near;
                topleft.LineAlignment = StringAlignment.Near;
            }
            if (middleright == null)
            {
                middleright = new StringFormat();
                middleright.Alignment = StringAlignment.Far;
                middleright.LineAlignment = StringAlignment.Center;
            }
            if (middleleft == null)
            {
                middleleft = new StringFormat();
                middleleft.Alignment = StringAlignment.Near;
                middleleft.LineAlignment = StringAlignment.Center;
            }
            if (topcenter == null)
            {
                topcenter = new StringFormat();
                topcenter.Alignment = StringAlignment.Center;
                topcenter.LineAlignment = StringAlignment.Near;
            }
            if (topright == null)
            {
                topright = new StringFormat();
                topright.Alignment = StringAlignment.Far;
                topright.LineAlignment = StringAlignment.Near;
            }
        }
    }
}
