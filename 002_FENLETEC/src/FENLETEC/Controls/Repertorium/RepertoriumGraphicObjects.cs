/*
 * Shared static drawing resources for repertorium printing. The font, brush and pen exist as soon
 * as the class is first used, while the four StringFormats stay null until Initialize runs. Format
 * and MiddleCenter return the same instance.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FENLETEC.Controls
{
	/// <summary>
	/// Summary description for RepertoriumGraphicObjects.
	/// </summary>
	public sealed class RepertoriumGraphicObjects
	{
		/// <summary>
		/// Times New Roman at 8.25 points, used for all printed text.
		/// </summary>
		private static Font font = new Font("Times New Roman", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((Byte) (0)));
        private static SolidBrush brush = new SolidBrush(Color.Black);
        /// <summary>
        /// The pen takes the black brush's colour and has width 1.
        /// </summary>
        private static Pen pen = new Pen(brush, 1);
        private static StringFormat topleft = null;
        private static StringFormat middlecenter = null;
        private static StringFormat middleright = null;
        private static StringFormat topcenter = null;
		

		public static Font Font
		{
			get	{ return font; }
		}
		
		public static SolidBrush Brush
		{
			get	{ return brush; }
		}
		
		public static Pen Pen
		{
			get	{ return pen; }
		}
		
		public static StringFormat TopLeft
		{
			get	{ return topleft; }
		}
		
		public static StringFormat MiddleRight
		{
			get	{ return middleright; }
		}

		public static StringFormat TopCenter
		{
			get	{ return topcenter; }
		}

		/// <summary>
		/// An alias of MiddleCenter, used for header cells.
		/// </summary>
		public static StringFormat Format
		{
			get	{ return middlecenter; }
		}
		
		public static StringFormat MiddleCenter
		{
			get	{ return middlecenter; }
		}

		
		

		/// <summary>
		/// Each format is created only while its field is null, so repeated calls keep the same
		/// instances.
		/// </summary>
		public static void Initialize()
		{
			if(middlecenter == null)
			{
				middlecenter = new StringFormat();
				middlecenter.Alignment = StringAlignment.Center;
				middlecenter.LineAlignment = StringAlignment.Center;
			}
			if(topleft == null)
			{
				topleft = new StringFormat();
				topleft.Alignment = StringAlignment.Near;
				topleft.LineAlignment = StringAlignment.Near;
			}
			if(middleright == null)
			{
				// Aligned right horizontally and to the top vertically.
				middleright = new StringFormat();
				middleright.Alignment = StringAlignment.Far;
				middleright.LineAlignment = StringAlignment.Near;
			}
			if(topcenter == null)
			{
				topcenter = new StringFormat();
				topcenter.Alignment = StringAlignment.Center;
				topcenter.LineAlignment = StringAlignment.Near;
			}			
		}
	}
}
