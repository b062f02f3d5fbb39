/*
 * Maps a border-style keyword to a BorderStyle by exact, case-sensitive comparison, so "solid"
 * gives Solid but "Solid" gives None; null, empty and unrecognised strings also all give None.
 */
using System;

internal class BorderStyleParser
{
	public static BorderStyle ParseBorderStyle(string a)
	{
		if (a == null || a.Length == 0)
		{
			return BorderStyle.None;
		}
		if ("none".Equals(a))
		{
			return BorderStyle.None;
		}
		if ("solid".Equals(a))
		{
			return BorderStyle.Solid;
		}
		if ("hidden".Equals(a))
		{
			return BorderStyle.Hidden;
		}
		if ("dotted".Equals(a))
		{
			return BorderStyle.Dotted;
		}
		if ("dashed".Equals(a))
		{
			return BorderStyle.Dashed;
		}
		if ("groove".Equals(a))
		{
			return BorderStyle.Groove;
		}
		if ("ridge".Equals(a))
		{
			return BorderStyle.Ridge;
		}
		if ("inset".Equals(a))
		{
			return BorderStyle.Inset;
		}
		if ("outset".Equals(a))
		{
			return BorderStyle.Outset;
		}
		if ("double".Equals(a))
		{
			return BorderStyle.Double;
		}
		return BorderStyle.None;
	}
}
