/*
 * Holds optional tab appearance settings, where a null color or array means the setting was not
 * specified. Every constructor overload ends in the five-argument one. The static getters accept a
 * null style and return null or false, so callers can read a setting without first checking that a
 * style exists.
 */
using System.Drawing;


namespace Ralsanex.Selnerix.UI.Framework.Controls
{
	public class TabStyle
	{
		/// <summary>
		/// With every argument null, overload resolution picks the four-Color? constructor, because
		/// null cannot convert to bool; all settings end null or false.
		/// </summary>
		public TabStyle():this(null, null,null,null) {}
		public TabStyle(Color? tabColor):this(tabColor, null,null,null) {}
		public TabStyle(Color? tabColor, bool invertTabGradientColors):this(tabColor, invertTabGradientColors, null,null) {}
		public TabStyle(Color? tabColor, Color? foreColor):this(tabColor, foreColor , null, null) {}
		public TabStyle(Color? tabColor, bool invertTabGradientColors, Color? foreColor):this(tabColor, invertTabGradientColors,foreColor,null,null) {}

		
		/// <summary>
		/// Chains through the four-color overload, so InvertTabGradientColors ends false and
		/// DisabledForeColor null.
		/// </summary>
		public TabStyle(Color? tabColor, Color? foreColor, Color? selectorForeColor)
			:this(tabColor, foreColor, selectorForeColor,null)
		{
			TabColor = tabColor;
			SelectedForeColor = selectorForeColor;
			ForeColor = foreColor;
		}
		/// <summary>
		/// DisabledForeColor is passed on as null.
		/// </summary>
		public TabStyle(Color? tabColor, bool invertTabGradientColors, Color? foreColor, Color? selectorForeColor)
			:this(tabColor, invertTabGradientColors,foreColor, selectorForeColor, null)
		{
			TabColor = tabColor;
			SelectedForeColor = selectorForeColor;
			ForeColor = foreColor;
		}
		/// <summary>
		/// InvertTabGradientColors is passed on as false.
		/// </summary>
		public TabStyle(Color? tabColor, Color? foreColor, Color? selectorForeColor,Color? disabledForeColor)
			:this(tabColor, false,foreColor, selectorForeColor, disabledForeColor)
		{
			TabColor = tabColor;
			SelectedForeColor = selectorForeColor;
			DisabledForeColor = disabledForeColor;
			ForeColor = foreColor;
		}

		public TabStyle(Color? tabColor, bool invertTabGradientColors, Color? foreColor, Color? selectorForeColor,Color? disabledForeColor)
	{
		TabColor = tabColor;
		InvertTabGradientColors = invertTabGradientColors;
		SelectedForeColor = selectorForeColor;
		DisabledForeColor = disabledForeColor;
		ForeColor = foreColor;
	}
		
		public Color? TabColor { get; set; }
		public bool InvertTabGradientColors { get; set; }
		public Color? SelectedForeColor { get; set; }
		public Color? ForeColor { get; set; }
		public Color? DisabledForeColor { get; set; }
		/// <summary>
		/// The gradient arrays, square-corner flag and border colors are never set by a
		/// constructor; they stay null or false until assigned.
		/// </summary>
		public float[] TabColorGradientPositions { get; set; }
		public float[] TabColorGradientFactors { get; set; }
		public bool DrawSquareCorners { get; set; }
		public Color? TabBorderColor { get; set; }
		public Color? SelectedTabBorderColor { get; set; }
		
		/// <summary>
		/// Returns null both for a missing style and for an unset color.
		/// </summary>
		public static Color? GetSpecifiedTabColor(TabStyle tabStyle)
		{
			if (tabStyle == null || tabStyle.TabColor == null) return null;
			return tabStyle.TabColor;
		}

		public static Color? GetSpecifiedTabSelectedForeColor(TabStyle tabStyle)
		{
			if (tabStyle == null || tabStyle.SelectedForeColor == null) return null;
			return tabStyle.SelectedForeColor;
		}

		public static Color? GetSpecifiedTabForeColor(TabStyle tabStyle)
		{
			if (tabStyle == null || tabStyle.ForeColor == null) return null;
			return tabStyle.ForeColor;
		}

		public static Color? GetSpecifiedTabDisabledForeColor(TabStyle tabStyle)
		{
			if (tabStyle == null || tabStyle.DisabledForeColor == null) return null;
			return tabStyle.DisabledForeColor;
		}

		/// <summary>
		/// A null style counts as not inverted.
		/// </summary>
		public static bool GetInvertTabGradientColors(TabStyle tabStyle)
		{
			return tabStyle != null && tabStyle.InvertTabGradientColors;
		}
		
		public static bool GetDrawSquareCorners(TabStyle tabStyle)
		{
			return tabStyle != null && tabStyle.DrawSquareCorners;
		}

		/// <summary>
		/// Returns the stored array itself, so changing its elements changes the style.
		/// </summary>
		public static float[] GetSpecifiedTabColorGradientPositions(TabStyle tabStyle)
		{
			if (tabStyle == null || tabStyle.TabColorGradientPositions == null) return null;
			return tabStyle.TabColorGradientPositions;
		}

		public static float[] GetSpecifiedTabColorGradientFactors(TabStyle tabStyle)
		{
			if (tabStyle == null || tabStyle.TabColorGradientFactors == null) return null;
			return tabStyle.TabColorGradientFactors;
		}
		
		public static Color? GetSpecifiedTabBorderColor(TabStyle tabStyle)
		{
			if (tabStyle == null || tabStyle.TabBorderColor == null) return null;
			return tabStyle.TabBorderColor;
		}

		public static Color? GetSpecifiedSelectedTabBorderColor(TabStyle tabStyle)
		{
			if (tabStyle == null || tabStyle.SelectedTabBorderColor == null) return null;
			return tabStyle.SelectedTabBorderColor;
		}
	}
}
