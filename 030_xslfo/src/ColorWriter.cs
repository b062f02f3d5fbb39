/*
 * Turns colour values into PDF colour operands for content streams, or into lists of components.
 * WriteColor routes on the operator array: the two CMYK operators go to WriteCmykColor, which
 * accepts rgb-icc() names and a small table of named CMYK colours. Every other operator goes to
 * WriteRgbColor, which accepts #rrggbb, rgb(r,g,b) and the named RGB table. GetComponents makes
 * the same choice from the writer's render stage instead. The static constructor fills both tables
 * once; each RGB entry keeps the raw 0-255 components and a preformatted operand string.
 */
using System;
using System.Text;
using torbera.logging;
using xslfo;
using xslfo.collections;

internal class ColorWriter
{
	/// <summary>
	/// Maps a colour name to a LengthSpec. Its Precedence, Minimum and Maximum fields hold the raw
	/// 0-255 red, green and blue, and Label holds the formatted operand text.
	/// </summary>
	private static GenericMap rgbColors = new GenericMap();

	/// <summary>
	/// Maps a colour name to a preformatted CMYK operand string. Only black, red and blue are
	/// present, so any other name fails on the CMYK path.
	/// </summary>
	private static GenericMap cmykColors = new GenericMap();

	/// <summary>
	/// No instance can be created outside the class; every member is static.
	/// </summary>
	private ColorWriter()
	{
	}

	/// <summary>
	/// Writes the colour's operands and then the operator. The CMYK operators (k, K) take the
	/// rgb-icc() or named CMYK form; any other operator takes the RGB form.
	/// </summary>
	public static void WriteColor(PdfWriter writer, ColorValue color, byte[] operatorBytes)
	{
		// A null colour writes nothing, not even the operator.
		if (color == null)
		{
			return;
		}
		// The test compares references. Only the exact PdfOperators.SetCmykNonStrokingBytes and
		// SetCmykStrokingBytes arrays select the CMYK path; an equal copy falls through to RGB.
		if (operatorBytes == PdfOperators.SetCmykNonStrokingBytes || operatorBytes == PdfOperators.SetCmykStrokingBytes)
		{
			WriteCmykColor(writer, color, operatorBytes);
			return;
		}
		WriteRgbColor(writer, color, operatorBytes);
	}

	/// <summary>
	/// The colour's components (0-1) in the document's colour model: CMYK once the document is in
	/// its Complete stage, RGB otherwise.
	/// </summary>
	public static VisitableList GetComponents(PdfWriter writer, ColorValue color)
	{
		// A null writer always gives RGB components.
		if (writer != null && writer.GetDocumentState() == RenderStage.Complete)
		{
			return GetCmykComponents(color);
		}
		return GetRgbComponents(color);
	}

	/// <summary>
	/// Keys are stored with the case shown, for example lightGray and darkGray.
	/// </summary>
	static ColorWriter()
	{
		// CreateRgb takes 0-255 values. The hex entries go through CreateRgbFromHex, so #C0C0C0
		// gives 192, 192, 192.
		rgbColors.Add("black", CreateRgb(0f, 0f, 0f));
		rgbColors.Add("silver", CreateRgbFromHex("#C0C0C0"));
		rgbColors.Add("gray", CreateRgbFromHex("#808080"));
		rgbColors.Add("white", CreateRgb(255f, 255f, 255f));
		rgbColors.Add("maroon", CreateRgbFromHex("#800000"));
		rgbColors.Add("red", CreateRgb(255f, 0f, 0f));
		rgbColors.Add("purple", CreateRgbFromHex("#800080"));
		rgbColors.Add("fuchsia", CreateRgbFromHex("#FF00FF"));
		rgbColors.Add("green", CreateRgbFromHex("#008000"));
		rgbColors.Add("lime", CreateRgbFromHex("#00FF00"));
		rgbColors.Add("olive", CreateRgbFromHex("#808000"));
		rgbColors.Add("yellow", CreateRgb(255f, 255f, 0f));
		rgbColors.Add("navy", CreateRgbFromHex("#000080"));
		rgbColors.Add("blue", CreateRgb(0f, 0f, 255f));
		rgbColors.Add("teal", CreateRgbFromHex("#008080"));
		rgbColors.Add("aqua", CreateRgbFromHex("#00FFFF"));
		rgbColors.Add("lightGray", CreateRgb(192f, 192f, 192f));
		rgbColors.Add("darkGray", CreateRgb(64f, 64f, 64f));
		rgbColors.Add("pink", CreateRgb(255f, 175f, 175f));
		rgbColors.Add("orange", CreateRgb(255f, 200f, 0f));
		rgbColors.Add("magenta", CreateRgb(255f, 0f, 255f));
		rgbColors.Add("cyan", CreateRgb(0f, 255f, 255f));
		// CMYK operands are already in the range 0-1, so FormatCmyk applies no scaling.
		cmykColors.Add("black", FormatCmyk(1f, 1f, 1f, 1f));
		cmykColors.Add("red", FormatCmyk(0f, 1f, 0f, 0f));
		cmykColors.Add("blue", FormatCmyk(0.7f, 1f, 0f, 0f));
	}

	/// <summary>
	/// The raw components feed the offset adjustment, while Label feeds the path in WriteRgbColor
	/// that runs when there is no offset.
	/// </summary>
	private static LengthSpec CreateRgb(float red, float green, float blue)
	{
		LengthSpec spec = new LengthSpec();
		spec.Precedence = red;
		spec.Minimum = green;
		spec.Maximum = blue;
		spec.Label = FormatRgb(red, green, blue);
		return spec;
	}

	/// <summary>
	/// Scales each 0-255 component to 0-1 and puts a space before each one. For example, 255, 0, 0
	/// becomes a space, 1, a space, 0, a space, 0, with the digits formatted by
	/// PdfStreamWriter.NumberFormat.
	/// </summary>
	private static string FormatRgb(float red, float green, float blue)
	{
		StringBuilder stringBuilder = new StringBuilder();
		string redText = Convert.ToString(red / 255f, PdfStreamWriter.NumberFormat);
		string greenText = Convert.ToString(green / 255f, PdfStreamWriter.NumberFormat);
		string blueText = Convert.ToString(blue / 255f, PdfStreamWriter.NumberFormat);
		stringBuilder.AppendFormat(" ").Append(redText).Append(" ")
			.Append(greenText)
			.Append(" ")
			.Append(blueText);
		return stringBuilder.ToString();
	}

	/// <summary>
	/// Uses the same layout as FormatRgb but with four components, written as given.
	/// </summary>
	private static string FormatCmyk(float cyan, float magenta, float yellow, float black)
	{
		string cyanText = Convert.ToString(cyan, PdfStreamWriter.NumberFormat);
		string magentaText = Convert.ToString(magenta, PdfStreamWriter.NumberFormat);
		string yellowText = Convert.ToString(yellow, PdfStreamWriter.NumberFormat);
		string blackText = Convert.ToString(black, PdfStreamWriter.NumberFormat);
		StringBuilder stringBuilder = new StringBuilder();
		stringBuilder.Append(" ").Append(cyanText).Append(" ")
			.Append(magentaText)
			.Append(" ")
			.Append(yellowText)
			.Append(" ")
			.Append(blackText);
		return stringBuilder.ToString();
	}

	/// <summary>
	/// Expects '#' followed by six hex digits. Characters after the sixth digit are ignored, and a
	/// shorter string makes Substring throw.
	/// </summary>
	private static LengthSpec CreateRgbFromHex(string hex)
	{
		float red = Convert.ToInt32(hex.Substring(1, 2), 16);
		float green = Convert.ToInt32(hex.Substring(3, 2), 16);
		float blue = Convert.ToInt32(hex.Substring(5, 2), 16);
		return CreateRgb(red, green, blue);
	}

	/// <summary>
	/// Parses the hex string the same way as CreateRgbFromHex but returns only the operand text.
	/// </summary>
	private static string FormatHex(string hex)
	{
		float red = Convert.ToInt32(hex.Substring(1, 2), 16);
		float green = Convert.ToInt32(hex.Substring(3, 2), 16);
		float blue = Convert.ToInt32(hex.Substring(5, 2), 16);
		return FormatRgb(red, green, blue);
	}

	/// <summary>
	/// Names starting with rgb-icc( are split and parsed; any other name is looked up in the named
	/// CMYK table.
	/// </summary>
	private static void WriteCmykColor(PdfWriter writer, ColorValue color, byte[] operatorBytes)
	{
		string name = color.GetName();
		color.GetOffset();
		if (name.StartsWith("rgb-icc("))
		{
			char[] separators = new char[3] { ',', '(', ')' };
			// For example, 'rgb-icc(0, 0, 0, cmyk, 0.1, 0.2, 0.3, 0.4)' splits into ten parts:
			// rgb-icc, three RGB numbers, cmyk, four CMYK numbers and an empty piece after ')'.
			// After trimming, parts[4] picks the branch.
			string[] parts = name.Split(separators);
			// At least five parts are needed to reach the space name in parts[4]. A malformed
			// rgb-icc name writes nothing and logs nothing.
			if (parts != null && parts.Length >= 5 && "rgb-icc".Equals(parts[0]))
			{
				for (int i = 0; i < parts.Length; i++)
				{
					parts[i] = parts[i].Trim();
				}
				string colorSpace = parts[4];
				if ("rgb".Equals(colorSpace))
				{
					float red = 0f;
					float green = 0f;
					float blue = 0f;
					try
					{
						red = Convert.ToSingle(parts[1], PdfStreamWriter.NumberFormat);
						green = Convert.ToSingle(parts[2], PdfStreamWriter.NumberFormat);
						blue = Convert.ToSingle(parts[3], PdfStreamWriter.NumberFormat);
					}
					catch (Exception e)
					{
						// On a parse failure the first component is set to 256, and any component
						// not yet parsed stays 0.
						Logger.getLogger().warning("Cannot convert " + color.GetName() + " to a color CMYK, using red", e);
						red = 256f;
					}
					writer.WriteSpace();
					PdfColorOperators.WriteFloatValue(writer, red / 255f);
					writer.WriteSpace();
					PdfColorOperators.WriteFloatValue(writer, green / 255f);
					writer.WriteSpace();
					PdfColorOperators.WriteFloatValue(writer, blue / 255f);
					writer.WriteSpace();
					writer.WriteBytes(operatorBytes);
				}
				else if ("cmyk".Equals(colorSpace) && parts.Length >= 9)
				{
					// The CMYK form needs four numbers after the space name, so at least nine
					// parts. The values are written as parsed, without dividing by 255.
					float cyan = 0f;
					float magenta = 0f;
					float yellow = 0f;
					float black = 0f;
					try
					{
						cyan = Convert.ToSingle(parts[5], PdfStreamWriter.NumberFormat);
						magenta = Convert.ToSingle(parts[6], PdfStreamWriter.NumberFormat);
						yellow = Convert.ToSingle(parts[7], PdfStreamWriter.NumberFormat);
						black = Convert.ToSingle(parts[8], PdfStreamWriter.NumberFormat);
					}
					catch (Exception e2)
					{
						Logger.getLogger().warning("Cannot convert " + color.GetName() + " to a color CMYK, using red", e2);
						magenta = 256f;
					}
					writer.WriteSpace();
					PdfColorOperators.WriteFloatValue(writer, cyan);
					writer.WriteSpace();
					PdfColorOperators.WriteFloatValue(writer, magenta);
					writer.WriteSpace();
					PdfColorOperators.WriteFloatValue(writer, yellow);
					writer.WriteSpace();
					PdfColorOperators.WriteFloatValue(writer, black);
					writer.WriteSpace();
					writer.WriteBytes(operatorBytes);
				}
			}
			return;
		}
		// The stored string already begins with a space, so only the space before the operator is
		// added. An unknown name writes nothing.
		string cmykText = cmykColors.getString(color.GetName());
		if (cmykText != null)
		{
			writer.WriteString(cmykText).WriteString(" ").WriteBytes(operatorBytes);
		}
		else
		{
			Logger.getLogger().warning("the color '" + color.GetName() + "' is not a valid CMYK color ");
		}
	}

	/// <summary>
	/// Tries three notations in order: '#' with at least six hex digits, rgb(r,g,b) with decimal
	/// integers, and the named RGB table. A nonzero offset lightens or darkens the colour before it
	/// is scaled to 0-1. The hex and rgb() forms round to userAgent.DecimalsOnRGBColor places;
	/// named colours with an offset go through WriteFloatValue.
	/// </summary>
	private static void WriteRgbColor(PdfWriter writer, ColorValue color, byte[] operatorBytes)
	{
		if (color == null)
		{
			return;
		}
		string name = color.GetName();
		short offset = color.GetOffset();
		if (name == null)
		{
			return;
		}
		DocumentUserAgent userAgent = writer.GetUserAgent();
		if (name[0] == '#' && name.Length >= 7)
		{
			float red = 0f;
			float green = 0f;
			float blue = 0f;
			try
			{
				red = Convert.ToInt32(name.Substring(1, 2), 16);
				green = Convert.ToInt32(name.Substring(3, 2), 16);
				blue = Convert.ToInt32(name.Substring(5, 2), 16);
			}
			catch (Exception ex)
			{
				Logger.getLogger().warning("Cannot convert " + name + " to a color, using red", ex);
				red = 256f;
			}
			// Only the sign of the offset matters. A positive offset divides by 0.35, capped at
			// 256; a negative one multiplies by 0.35. For example, 128 darkens to 44.8, written as
			// 44.8/255, about 0.176, and lightens to 365.7, which is capped at 256.
			if (offset > 0)
			{
				red = Math.Min(256f, red / 0.35f);
				green = Math.Min(256f, green / 0.35f);
				blue = Math.Min(256f, blue / 0.35f);
			}
			else if (offset < 0)
			{
				red = Math.Max(0f, red * 0.35f);
				green = Math.Max(0f, green * 0.35f);
				blue = Math.Max(0f, blue * 0.35f);
			}
			writer.WriteSpace();
			PdfColorOperators.WriteRoundedValue(writer, red / 255f, userAgent.DecimalsOnRGBColor);
			writer.WriteSpace();
			PdfColorOperators.WriteRoundedValue(writer, green / 255f, userAgent.DecimalsOnRGBColor);
			writer.WriteSpace();
			PdfColorOperators.WriteRoundedValue(writer, blue / 255f, userAgent.DecimalsOnRGBColor);
			writer.WriteSpace();
			writer.WriteBytes(operatorBytes);
		}
		else if (name.StartsWith("rgb("))
		{
			int length = name.Length;
			int prefixLength = "rgb(".Length;
			// Takes the text between 'rgb(' and the last character. For example, 'rgb(10,20,30)'
			// has length 13, so Substring(4, 8) gives '10,20,30'; the last character is dropped
			// whatever it is.
			string components = name.Substring(prefixLength, length - 5);
			string[] parts = components.Split(',');
			// Anything other than exactly three comma-separated parts logs a warning and writes
			// nothing.
			if (parts.Length != 3)
			{
				Logger.getLogger().warning("the color '" + color.GetName() + "' is not a valid RGB color ");
				return;
			}
			try
			{
				float red = 0f;
				float green = 0f;
				float blue = 0f;
				try
				{
					// Each part must be an integer; surrounding spaces are accepted. A value such
					// as 12.5 fails and falls back to red 256.
					red = Convert.ToInt32(parts[0]);
					green = Convert.ToInt32(parts[1]);
					blue = Convert.ToInt32(parts[2]);
				}
				catch (Exception)
				{
					Logger.getLogger().warning("Cannot convert " + name + " to a color, using red");
					red = 256f;
				}
				if (offset > 0)
				{
					red = Math.Min(256f, red / 0.35f);
					green = Math.Min(256f, green / 0.35f);
					blue = Math.Min(256f, blue / 0.35f);
				}
				else if (offset < 0)
				{
					red = Math.Max(0f, red * 0.35f);
					green = Math.Max(0f, green * 0.35f);
					blue = Math.Max(0f, blue * 0.35f);
				}
				writer.WriteSpace();
				PdfColorOperators.WriteRoundedValue(writer, red / 255f, userAgent.DecimalsOnRGBColor);
				writer.WriteSpace();
				PdfColorOperators.WriteRoundedValue(writer, green / 255f, userAgent.DecimalsOnRGBColor);
				writer.WriteSpace();
				PdfColorOperators.WriteRoundedValue(writer, blue / 255f, userAgent.DecimalsOnRGBColor);
				writer.WriteSpace();
				writer.WriteBytes(operatorBytes);
			}
			catch (Exception)
			{
			}
		}
		else
		{
			LengthSpec spec = (LengthSpec)rgbColors.getObject(color.GetName());
			if (spec != null)
			{
				// With no offset, the preformatted operands from the table are written directly
				// instead of being reformatted.
				if (offset == 0)
				{
					writer.WriteString(spec.Label).WriteString(" ").WriteBytes(operatorBytes);
					return;
				}
				float red = spec.Precedence;
				float green = spec.Minimum;
				float blue = spec.Maximum;
				if (offset > 0)
				{
					red = Math.Min(256f, red / 0.35f);
					green = Math.Min(256f, green / 0.35f);
					blue = Math.Min(256f, blue / 0.35f);
				}
				else if (offset < 0)
				{
					red = Math.Max(0f, red * 0.35f);
					green = Math.Max(0f, green * 0.35f);
					blue = Math.Max(0f, blue * 0.35f);
				}
				writer.WriteSpace();
				PdfColorOperators.WriteFloatValue(writer, red / 255f);
				writer.WriteSpace();
				PdfColorOperators.WriteFloatValue(writer, green / 255f);
				writer.WriteSpace();
				PdfColorOperators.WriteFloatValue(writer, blue / 255f);
				writer.WriteSpace();
				writer.WriteBytes(operatorBytes);
			}
			else
			{
				Logger.getLogger().warning("the color '" + color.GetName() + "' is not a valid RGB color ");
			}
		}
	}

	/// <summary>
	/// For the rgb-icc rgb form, gives three values divided by 255; for the cmyk form, gives four
	/// values as parsed. A name that does not start with rgb-icc( logs a warning and gives an empty
	/// list. A malformed rgb-icc name gives an empty list without a warning.
	/// </summary>
	private static VisitableList GetCmykComponents(ColorValue color)
	{
		VisitableList components = new VisitableList();
		string name = color.GetName();
		color.GetOffset();
		if (name.StartsWith("rgb-icc("))
		{
			char[] separators = new char[3] { ',', '(', ')' };
			string[] parts = name.Split(separators);
			if (parts != null && parts.Length >= 5 && "rgb-icc".Equals(parts[0]))
			{
				for (int i = 0; i < parts.Length; i++)
				{
					parts[i] = parts[i].Trim();
				}
				string colorSpace = parts[4];
				if ("rgb".Equals(colorSpace))
				{
					float red = 0f;
					float green = 0f;
					float blue = 0f;
					try
					{
						red = Convert.ToSingle(parts[1], PdfStreamWriter.NumberFormat);
						green = Convert.ToSingle(parts[2], PdfStreamWriter.NumberFormat);
						blue = Convert.ToSingle(parts[3], PdfStreamWriter.NumberFormat);
					}
					catch (Exception e)
					{
						Logger.getLogger().warning("Cannot convert " + color.GetName() + " to a color CMYK, using red", e);
						red = 256f;
					}
					components.Add(red / 255f);
					components.Add(green / 255f);
					components.Add(blue / 255f);
				}
				else if ("cmyk".Equals(colorSpace) && parts.Length >= 9)
				{
					float cyan = 0f;
					float magenta = 0f;
					float yellow = 0f;
					float black = 0f;
					try
					{
						cyan = Convert.ToSingle(parts[5], PdfStreamWriter.NumberFormat);
						magenta = Convert.ToSingle(parts[6], PdfStreamWriter.NumberFormat);
						yellow = Convert.ToSingle(parts[7], PdfStreamWriter.NumberFormat);
						black = Convert.ToSingle(parts[8], PdfStreamWriter.NumberFormat);
					}
					catch (Exception e2)
					{
						Logger.getLogger().warning("Cannot convert " + color.GetName() + " to a color CMYK, using red", e2);
						magenta = 256f;
					}
					components.Add(cyan);
					components.Add(magenta);
					components.Add(yellow);
					components.Add(black);
				}
			}
			return components;
		}
		Logger.getLogger().warning("the color '" + color.GetName() + "' is not a valid CMYK color ");
		return components;
	}

	/// <summary>
	/// Gives three 0-1 floats for '#' hex names and for names in the RGB table, with the same
	/// offset handling as WriteRgbColor. A null colour or name, or an unknown name, gives an empty
	/// list; the unknown name also logs a warning.
	/// </summary>
	private static VisitableList GetRgbComponents(ColorValue color)
	{
		VisitableList components = new VisitableList();
		if (color == null)
		{
			return components;
		}
		string name = color.GetName();
		short offset = color.GetOffset();
		if (name == null)
		{
			return components;
		}
		if (name[0] == '#' && name.Length >= 7)
		{
			float red = 0f;
			float green = 0f;
			float blue = 0f;
			try
			{
				red = Convert.ToInt32(name.Substring(1, 2), 16);
				green = Convert.ToInt32(name.Substring(3, 2), 16);
				blue = Convert.ToInt32(name.Substring(5, 2), 16);
			}
			catch (Exception ex)
			{
				Logger.getLogger().warning("Cannot convert " + name + " to a color, using red", ex);
				red = 256f;
			}
			if (offset > 0)
			{
				red = Math.Min(256f, red / 0.35f);
				green = Math.Min(256f, green / 0.35f);
				blue = Math.Min(256f, blue / 0.35f);
			}
			else if (offset < 0)
			{
				red = Math.Max(0f, red * 0.35f);
				green = Math.Max(0f, green * 0.35f);
				blue = Math.Max(0f, blue * 0.35f);
			}
			components.AddItem(red / 255f);
			components.AddItem(green / 255f);
			components.AddItem(blue / 255f);
		}
		else
		{
			LengthSpec spec = (LengthSpec)rgbColors.getObject(color.GetName());
			if (spec != null)
			{
				float red = spec.Precedence;
				float green = spec.Minimum;
				float blue = spec.Maximum;
				if (offset > 0)
				{
					red = Math.Min(256f, red / 0.35f);
					green = Math.Min(256f, green / 0.35f);
					blue = Math.Min(256f, blue / 0.35f);
				}
				else if (offset < 0)
				{
					red = Math.Max(0f, red * 0.35f);
					green = Math.Max(0f, green * 0.35f);
					blue = Math.Max(0f, blue * 0.35f);
				}
				components.AddItem(red / 255f);
				components.AddItem(green / 255f);
				components.AddItem(blue / 255f);
			}
			else
			{
				Logger.getLogger().warning("the color '" + color.GetName() + "' is not a valid RGB color ");
			}
		}
		return components;
	}
}
