/*
 * Holds one display line: its text, its DiagnosticLineType, and a settable GroupStart flag.
 * Diagnostic.ToDiagnosticLines builds these lines from a Title and a Description.
 */
namespace Ralsanex.Oltsx
{
	using System;
	          using System.Text.RegularExpressions;

	
	/// <summary>
	/// Description of DiagnosticLine.
	/// </summary>
	public class DiagnosticLine
	{
		private readonly string text;
		private readonly DiagnosticLineType lineType;
		private bool groupStart;
		
		          public DiagnosticLine(string text)
			:
			this(text, DiagnosticLineType.Common)
		          {
		          }
		
		          public DiagnosticLine(string text, DiagnosticLineType lineType)
			:
			base()
		          {
			// Null or empty text becomes empty. Otherwise the text is trimmed, and then each CRLF,
			// lone CR or LF is replaced by a space, so "a\r\nb" becomes "a b".
			this.text = string.IsNullOrEmpty(text) ? string.Empty : text.Trim();
			
			this.text = Regex.Replace(this.text, @"\r\n?|\n", " ");
			
			this.lineType = lineType;
		          }
		
		          public string Text
		          {
				get { return this.text; }
		          }
		
		          public DiagnosticLineType LineType
		          {
				get { return this.lineType; }
		          }
		
		          public bool GroupStart
		          {
				get { return this.groupStart; }
				set { this.groupStart = value; }
		          }
	}
}
