/*
 * Translates between the program's TextAlign enum and the WinForms ContentAlignment and
 * DataGridViewContentAlignment enums, matching each of the nine corner, edge and center positions
 * by name. Convert is overloaded in both directions, so a value can round-trip between TextAlign
 * and ContentAlignment. DataGridConvert goes only from TextAlign to the grid's alignment type. Any
 * value outside the nine named cases throws ArgumentOutOfRangeException.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Catalog.Optical.Cuif.Adapters;

namespace Ralsanex.Catalog.Optical.Cuif.Extensions
{
	public static class TextAlignExtensions
	{
		/// <summary>
		/// ContentAlignment values are single bit flags, so a combined value such as TopLeft |
		/// TopCenter, or 0, matches no case and lands in the default throw.
		/// </summary>
		public static TextAlign Convert(this ContentAlignment textAlign)
		{
			switch (textAlign)
			{
				case ContentAlignment.BottomCenter:
					return TextAlign.BottomCenter;
				case ContentAlignment.BottomLeft:
					return TextAlign.BottomLeft;
				case ContentAlignment.BottomRight:
					return TextAlign.BottomRight;
				case ContentAlignment.MiddleCenter:
					return TextAlign.MiddleCenter;
				case ContentAlignment.MiddleLeft:
					return TextAlign.MiddleLeft;
				case ContentAlignment.MiddleRight:
					return TextAlign.MiddleRight;
				case ContentAlignment.TopCenter:
					return TextAlign.TopCenter;
				case ContentAlignment.TopLeft:
					return TextAlign.TopLeft;
				case ContentAlignment.TopRight:
					return TextAlign.TopRight;
				default:
					throw new ArgumentOutOfRangeException("textAlign");
			}
		}

		/// <summary>
		/// Inverse of the overload above; a TextAlign value outside the nine listed, such as a cast
		/// integer, throws instead of falling back to some default.
		/// </summary>
		public static ContentAlignment Convert(this TextAlign textAlign)
		{
			switch (textAlign)
			{
				case TextAlign.BottomCenter:
					return ContentAlignment.BottomCenter;
				case TextAlign.BottomLeft:
					return ContentAlignment.BottomLeft;
				case TextAlign.BottomRight:
					return ContentAlignment.BottomRight;
				case TextAlign.MiddleCenter:
					return ContentAlignment.MiddleCenter;
				case TextAlign.MiddleLeft:
					return ContentAlignment.MiddleLeft;
				case TextAlign.MiddleRight:
					return ContentAlignment.MiddleRight;
				case TextAlign.TopCenter:
					return ContentAlignment.TopCenter;
				case TextAlign.TopLeft:
					return ContentAlignment.TopLeft;
				case TextAlign.TopRight:
					return ContentAlignment.TopRight;
				default:
					throw new ArgumentOutOfRangeException("textAlign");
			}
		}

		/// <summary>
		/// DataGridViewContentAlignment also has NotSet, which no TextAlign value maps to, so this
		/// mapping never returns it.
		/// </summary>
		public static DataGridViewContentAlignment DataGridConvert(this TextAlign textAlign)
		{
			switch (textAlign)
			{
				case TextAlign.TopLeft:
					return DataGridViewContentAlignment.TopLeft;
				case TextAlign.TopCenter:
					return DataGridViewContentAlignment.TopCenter;
				case TextAlign.TopRight:
					return DataGridViewContentAlignment.TopRight;
				case TextAlign.MiddleLeft:
					return DataGridViewContentAlignment.MiddleLeft;
				case TextAlign.MiddleCenter:
					return DataGridViewContentAlignment.MiddleCenter;
				case TextAlign.MiddleRight:
					return DataGridViewContentAlignment.MiddleRight;
				case TextAlign.BottomLeft:
					return DataGridViewContentAlignment.BottomLeft;
				case TextAlign.BottomCenter:
					return DataGridViewContentAlignment.BottomCenter;
				case TextAlign.BottomRight:
					return DataGridViewContentAlignment.BottomRight;
				default:
					throw new ArgumentOutOfRangeException("textAlign");
			}
		}
	}
}
