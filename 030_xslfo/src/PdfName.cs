/*
 * Holds a PDF name in escaped form and writes it as a slash followed by that text. Comparisons and
 * equality tests work on the escaped text.
 */
using System;
using System.Text;

internal class PdfName : PdfValue, IComparable
{
  private const int DeleteChar = 127;
  private const int FirstRegularChar = 33;
  private const int LastRegularChar = 126;
  private static readonly String Delimiters = " %()<>[]{}/#";
  private static readonly byte[] SlashBytes = PdfStreamWriter.GetAsciiBytes ("/");

  private string escapedName;

  private PdfName() { }

  /// <summary>
  /// Drops one leading slash. Any character outside 33 to 126, or found in Delimiters, becomes '#'
  /// plus two uppercase hex digits, so "A B" becomes "A#20B".
  /// </summary>
  public PdfName(String name)
  { if (name.StartsWith ("/"))
    { name = name.Substring (1, name.Length - 1); }
    StringBuilder x = new StringBuilder ("");
    for (int i = 0; i < name.Length; i++)
    { char c = name[i];
      if (c < FirstRegularChar || c > LastRegularChar || Delimiters.IndexOf (c) > -1)
      { x.Append ('#');
        x.AppendFormat (PdfStreamWriter.NumberFormat, "{0:X2}", (int) c);
      }
      else
      { x.Append (c); }
    }
    escapedName = x.ToString ();
  }

  public override void writeAsPDF(PdfWriter rc)
  { rc.WriteBytes (SlashBytes);
    rc.WriteString (escapedName);
  }

  public int CompareTo2(PdfName a)
  { return escapedName.CompareTo (a.escapedName); }

  /// <summary>
  /// Compares against the escaped form, so "A#20B" matches but "A B" does not.
  /// </summary>
  public bool EqualsString(String a)
  { if (escapedName == null)
    { return false; }
    return escapedName.Equals (a);
  }

  public bool EqualsIgnoreCase(String a)
  { if (escapedName == null || a == null)
    { return false; }
    return escapedName.ToLower().Equals (a.ToLower());
  }

  public String GetEscapedName()
  { return escapedName; }

  /// <summary>
  /// Returns -1 for null or for a non-name; otherwise it makes a culture-sensitive comparison of
  /// the escaped texts.
  /// </summary>
  public int CompareTo(object o)
  { if (o == null)
    { return -1; }
    if (!(o is PdfName))
    { return -1; }
    return escapedName.CompareTo (((PdfName) o).escapedName);
  }
}
