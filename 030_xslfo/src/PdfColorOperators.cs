/*
 * Static helpers that write numbers to a PdfWriter after snapping magnitudes below 1e-5 to zero;
 * the Scaled and Rounded variants first divide by 1000. An instance holds one number as a float
 * and writes it through WriteFloatValue.
 */
using System;

internal class PdfColorOperators : IPdfWritable
{
	private float number;

	public static void WriteScaledInt(PdfWriter a, int b)
	{
		if (Math.Abs(b) < 1e-5f)
		{
			b = 0;
		}
		a.WriteFloat((float)(b / 1000f));
	}

	public static void WriteScaledFloat(PdfWriter a, float b)
	{
		if (Math.Abs(b) < 1e-5f)
		{
			b = 0;
		}
		a.WriteFloat((float)(b / 1000f));
	}

	/// <summary>
	/// Divides by 1000, rounds to c decimals with Math.Round's default to-even midpoint rule, then
	/// casts to int: 2500 with c 0 gives 2.5, which rounds to 2.
	/// </summary>
	public static void WriteRoundedInt(PdfWriter a, int b, int c)
	{
		if (Math.Abs(b) < 1e-5f)
		{
			b = 0;
		}
		a.WriteInt((int)Math.Round((float)(b / 1000f), c));
	}

	public static void WriteRoundedFloat(PdfWriter a, float b, int c)
	{
		if (Math.Abs(b) < 1e-5f)
		{
			b = 0;
		}
		a.WriteInt((int)Math.Round((float)(b / 1000f), c));
	}

	public static void WriteLong(PdfWriter a, long b)
	{
		if ((float)Math.Abs(b) < 1e-5f)
		{
			b = 0L;
		}
		a.WriteLong(b);
	}

	public static void WriteFloatValue(PdfWriter a, float b)
	{
		if (Math.Abs(b) < 1e-5f)
		{
			b = 0;
		}
		a.WriteFloat(b);
	}

	public static void WriteRoundedValue(PdfWriter a, float b, int c)
	{
		if (Math.Abs(b) < 1e-5f)
		{
			b = 0;
		}
		a.WriteRoundedFloat(b, c);
	}

	public PdfColorOperators(int n)
	{
		number = n;
	}

	public PdfColorOperators(long n)
	{
		number = n;
	}

	public PdfColorOperators(float n)
	{
		number = n;
	}

	public void writeAsPDF(PdfWriter rc)
	{
		WriteFloatValue(rc, number);
	}
}
