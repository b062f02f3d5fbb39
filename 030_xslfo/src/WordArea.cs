/*
 * Holds one run of characters with its font, size, source object and offsets, and writes it as PDF
 * text. Initialize or SetSource stores the source and derives the baseline shift and colour from
 * it. On the first visit, Render sets the font, line width and colour. It positions the run from
 * its own offsets or relative to the preceding run, builds the text buffer from the CharSlot list,
 * and sends it to the writer. Text is escaped as hex words for a Unicode subset and as a literal
 * string otherwise. RenderDecorations draws underline, overline and line-through from the same
 * offsets.
 */
using Logger = torbera.logging.Logger;

partial class WordArea : InlineAreaBase, IFontCollector, ISourced, ISourceWord, IPrioritized, ISubPrioritized
{
	private const short FontSizeProperty = 66;
	private const short UnderlineProperty = 124;
	private const short OverlineProperty = 125;
	private const short LineThroughProperty = 126;
	private const short ColorProperty = 131;

	/// <summary>
	/// Shared by all instances, this counter gives each word a creation-order id, which
	/// getSubPriority returns. It wraps back to 0 when it reaches int.MaxValue.
	/// </summary>
	private static int instanceCounter = 0;
	private int instanceId;
	private int priority;
	public FormattingObject source;
	public float fontSize;
	public float sourceX;
	public float sourceY;
	public int lineOffset;
	private bool isFirst;
	public System.Text.StringBuilder textBuffer;
	private VisitableList words;
	private IFontMetrics font;
	private bool isUnicode;
	private IFontSubset unicodeMap;
	private int xOffset;
	private int yOffset;
	private ColorValue color;
	private float baselineShift;
	private static ColorValue defaultColor = new ColorValue("black");

	public WordArea(float fs, IFontMetrics font, int priority)
	{
		fontSize = fs;
		this.font = font;
		unicodeMap = null;
		isUnicode = false;
		sourceX = sourceY = lineOffset = xOffset = yOffset = 0;
		source = null;
		textBuffer = null;
		this.priority = priority;
		instanceId = instanceCounter++;
		// Not that we expect enough instance of this class to
		// overflow int and start generating negatives!
		if (instanceCounter == int.MaxValue)
		{
			instanceCounter = 0;
		}
	}
	public void SetLineOffset(int offset)
	{
		lineOffset = offset;
	}
	/// <summary>
	/// Source positions are held in thousandths and scaled by 0.001, so an xPosition of 72000 gives
	/// 72. A preserved TextRun adds its EndIndent first, and getSourceWordY adds TextIndent the
	/// same way. Without a source, the stored sourceX is returned.
	/// </summary>
	public float getSourceWordX()
	{
		if (source != null)
		{
			if (source is TextRun)
			{
				TextRun tmpsw = (TextRun) source;
				if (tmpsw.IsPreserved)
				{
					return ((tmpsw.EndIndent + tmpsw.xPosition) * 0.001f);
				}
				else
				{
					return (tmpsw.xPosition * 0.001f);
				}
			}
			return (source.xPosition * 0.001f);
		}
		return sourceX;
	}
	public float getSourceWordY()
	{
		if (source != null)
		{
			if (source is TextRun)
			{
				TextRun tmpsw = (TextRun) source;
				if (tmpsw.IsPreserved)
				{
					return ((tmpsw.TextIndent + tmpsw.yPosition) * 0.001f);
				}
				else
				{
					return (tmpsw.yPosition * 0.001f);
				}
			}
			return (source.yPosition * 0.001f);
		}
		return sourceY;
	}
	public void SetSourcePosition(float x, float y)
	{
		sourceX = x;
		sourceY = y;
	}
	public void SetSource(PdfWriter rc, FormattingObject src)
	{
		source = src;
		UpdateFromSource(rc);
	}
	/// <summary>
	/// A TextRun supplies its SpaceBefore directly as the baseline shift. Any other source computes
	/// the shift from its font and font size. The colour is always read from the source, and a null
	/// source leaves both values unchanged.
	/// </summary>
	private void UpdateFromSource(PdfWriter rc)
	{
		if (source != null)
		{
			if (source is TextRun)
			{
				TextRun tmpsw = (TextRun) source;
				baselineShift = tmpsw.SpaceBefore;
			}
			else
			{
				IFontMetrics tmpfont = rc.GetFontFactory().getFont(source);
				float tmpfs = source.getProperty(FontSizeProperty).getPts(source);
				baselineShift = ContentWriterBase.computeBaselineShift(source, tmpfont, tmpfs);
			}
			color = (ColorValue) source.getProperty(ColorProperty).getColor(source);
		}
	}

	public float getBaselineShift()
	{
		return baselineShift;
	}
	public float getSourceAreaWidthMps()
	{
		if (source == null)
			return 0;

		return source.startOffset;
	}
	/// <summary>
	/// When the source's own block size is zero, its parent's is used, or 0 when there is no
	/// parent.
	/// </summary>
	public float getSourceAreaHeightMps()
	{
		if (source == null)
			return 0;

		if (source.blockSize != 0)
		{
			return source.blockSize;
		}
		else
		{
			FormattingObject parent = source.getParent();
			if (parent == null)
			{
				return 0;
			}
			return parent.blockSize;
		}
	}
	public float getCachedFontSize()
	{
		return fontSize;
	}

	/// <summary>
	/// This switches output to hex strings delimited by &lt; and &gt;, even when the map is null.
	/// EscapeTextUnicode then logs the problem and writes raw character codes.
	/// </summary>
	public void SetUnicodeMap(IFontSubset map)
	{
		isUnicode = true;
		unicodeMap = map;
	}
	public void SetOffsets(int x, int y)
	{
		xOffset = x;
		yOffset = y;
	}

	public void EscapeText(System.Text.StringBuilder sb)
	{
		if (isUnicode)
		{
			EscapeTextUnicode(sb);
		}
		else
		{
			EscapeTextStandard(sb);
		}
	}

	/// <summary>
	/// Each character becomes one hex word, translated through the subset map when there is one.
	/// The builder's contents are then replaced with the result.
	/// </summary>
	public void EscapeTextUnicode(System.Text.StringBuilder sb)
	{
		System.Text.StringBuilder newSb = new System.Text.StringBuilder();

		if (unicodeMap != null)
		{
			for (int i = 0; i < sb.Length; i++)
			{
				newSb.Append(HexEncoder.ToHexWord(unicodeMap.translate(sb[i])));
			}
		}
		else
		{
			Logger.getLogger().severe("escapeTextInPlaceUnicode:: unicode font is missing");

			for (int i = 0; i < sb.Length; i++)
			{
				newSb.Append(HexEncoder.ToHexWord(sb[i]));
			}
		}

		sb.Length = 0;
		sb.Append(newSb);
	}

	/// <summary>
	/// sbLength grows with each insertion so the loop reaches the shifted tail. For example, é
	/// (233) becomes \351, and ( becomes \(, with i skipping past the original character.
	/// </summary>
	public void EscapeTextStandard(System.Text.StringBuilder sb)
	{
		int sbLength = sb.Length;

		// Characters above 7-bit ASCII are written as \ddd (octal),
		// and the string delimiters ( ) and the backslash are escaped.
		for (int i = 0; i < sbLength; i++)
		{
			char c = sb[i];

			if (c > 0x7F)
			{
				sb[i] = '\\';
				System.String octalValue = System.Convert.ToString((int) c, 8);
				sb.Insert(i + 1, octalValue);
				sbLength += octalValue.Length;
			}
			if ((c == '(') || (c == ')') || (c == '\\'))
			{
				sb.Insert(i, '\\');
				i++;
				sbLength++;
			}
		}
	}

	/// <summary>
	/// Each slot's width, plus the previous offset, is written as a negative number before that
	/// character. Any pending text is flushed as an escaped string first. Offsets beyond 32000 are
	/// split, so 70000 is written as -32000 -32000 -6000.
	/// </summary>
	private void BuildTextBuffer(bool useTf, bool useTJ)
	{
		textBuffer = new System.Text.StringBuilder();

		if (useTf)
		{
			textBuffer.Append("[");
		}

		if ((words != null) && (words.Size() > 0))
		{
			System.Text.StringBuilder text = new System.Text.StringBuilder();

			// glyph space offset
			// this happens after the glyph has been rendered,
			// so offset applies to the next glyph
			int[] tmpGlyphSpaceBuf = new int[2];
			int previousGlyphOffset = 0; // will be zero on first run
			char _ch;

			foreach (CharSlot slot in words)
			{
				_ch = slot.character;

				ComputeWidth(slot, tmpGlyphSpaceBuf);

				int charNaturalWidth = tmpGlyphSpaceBuf[0];
				int nextGlyphOffset = charNaturalWidth + previousGlyphOffset;

				previousGlyphOffset = tmpGlyphSpaceBuf[1];

				if (nextGlyphOffset != 0)
				{
					// Flush the text collected so far before the offset
					if (text.Length > 0)
					{
						EscapeText(text);
						textBuffer.Append(OpenString()).Append(text).Append(CloseString());
						text.Length = 0;
					}

					// the spacing offset is split into
					// groups of no more than 32,000
					int remainingCharNaturalWidth = nextGlyphOffset;

					for(; remainingCharNaturalWidth > 32000;
						remainingCharNaturalWidth -= 32000)
					{
						textBuffer.Append(" -32000");
					}

					textBuffer.Append(" " + -remainingCharNaturalWidth);
				}

				text.Append(_ch);
			}

			// Any on going text has to be processed
			if (text.Length > 0)
			{
				EscapeText(text);
				textBuffer.Append(OpenString()).Append(text).Append(CloseString());
			}
		}

		if (useTJ)
		{
			textBuffer.Append("]");
		}
	}

	public System.String OpenString()
	{
		if (isUnicode)
		{
			return "<";
		}
		else
		{
			return "(";
		}
	}

	public System.String CloseString()
	{
		if (isUnicode)
		{
			return ">";
		}
		else
		{
			return ")";
		}
	}

	public bool IsEmptyText()
	{
		return (words == null) || (words.Size() == 0);
	}
	public void getFonts(PdfWriter rc, xslfo.collections.GenericMap putHere)
	{
		IFontMetrics font = this.font;
		if (font != null)
		{
			putHere[font] = font;
		}
	}
	public void SetSourceWithMetrics(PdfWriter rc, FormattingObject src)
	{
		source = src;
		UpdateFromSource(rc);
	}
	public void Initialize(PdfWriter rc, int offset, bool first, VisitableList wordList, Orientation direction, FormattingObject src)
	{
		source = src;
		orientation = direction;
		lineOffset = offset;
		words = wordList;
		isFirst = first;
		UpdateFromSource(rc);
	}

	public FormattingObject getSource()
	{
		return source;
	}

	/// <summary>
	/// Divides the slot's width by the font size, so 6000 at size 12 gives 500. The result is left
	/// untouched for a null slot or a zero font size.
	/// </summary>
	public void ComputeWidth(CharSlot slot, int[] result)
	{
		if ((slot == null) || (fontSize == 0))
		{
			return ;
		}
		int naturalWidthUnits = slot.GetWidth();
		int width = (int) (naturalWidthUnits / fontSize);
		result[0] = width;
	}
	public float GetLineOffset()
	{
		return lineOffset;
	}
	public int GetYOffset()
	{
		return yOffset;
	}
	public int GetXOffset()
	{
		return xOffset;
	}
	public int getPriority()
	{
		return priority;
	}
	public int getSubPriority()
	{
		return instanceId;
	}
	public int getSubSubPriority()
	{
		return xOffset;
	}

	/// <summary>
	/// Returns true when a position was written. On a first visit with TJ and no characters, it
	/// only sets spacing and returns false before any font is set. Left-to-right runs are placed
	/// absolutely on the first visit, or otherwise relative to the preceding run. Right-to-left
	/// runs go through a rotation matrix.
	/// </summary>
	public bool Render(PdfWriter rc, PdfContentWriter writer, bool firstVisit, bool useTJ, WordArea preceding)
	{
		bool gotReprentFirstLetter = false;
		bool gotColour = false;

		if (firstVisit)
		{
			if (useTJ)
			{
				if ((words == null) || (words.Size() < 1))
				{
					// Don't bother positioning this region, if we
					// aren't going to output anything.
					writer.SetSpacing(sourceX, sourceY);
					return gotReprentFirstLetter;
				}
			}
		}

		if (firstVisit)
		{
			if (font == null)
			{
				font = rc.GetFontFactory().getFont(source);
			}

			ResourceWriter rcp = (ResourceWriter) rc;
			IRenderable intFonID = rcp.GetOrCreateFontEntry(font);

			writer.SetFont(rc, intFonID, fontSize);

			writer.SetLineWidth(rc, baselineShift / 1000);

			if ((color != null) && (color.IsTransparent() == false))
			{
				writer.SetNonStrokingColor(rc, color);
				gotColour = true;
			}
		}

		if ((words == null) || (words.Size() < 1))
		{
			// Don't bother positioning this region, if we
			// aren't going to output anything.
			writer.SetSpacing(sourceX, sourceY);
		}
		else
		{
			// Make these relative to the beginning
			// of the line area.
			sourceX = xOffset / 1000f;
			// Offsets are held in thousandths, so an xOffset of 36000 places the run at 36.
			sourceY = yOffset / 1000f;

			CharSlot firstWord = (CharSlot) words.PeekFirst();

			int leftBrdPlusPad = firstWord.GetWidth();
			if (leftBrdPlusPad > 0)
			{
				// Alter the offset x to account for border start edge and padding
				sourceX += leftBrdPlusPad / 1000f;
			}
			int rdDir = ReferenceOrientationHelper.GetDirection(orientation);

			if (rdDir == 0) // ltr
			{
				if (firstVisit)
				{
					writer.WriteRectangle(rc, sourceX, sourceY);
					gotReprentFirstLetter = true;
				}
				else if (preceding != null)
				{
					// has a predecessor with content
					float segPos = preceding.xOffset + preceding.lineOffset;
					// The gap from the end of the preceding run is scaled by the font size and
					// written in pieces of at most 32000. For example, preceding 10000 + 2000 and
					// own 50000 give 38000, which is 3800 at size 10.
					float mylocal = xOffset - segPos; // in mp
					if (fontSize != 0 && mylocal != 0)
					{
						mylocal = mylocal / fontSize;
					}

					if (mylocal > 0)
					{
						for (; mylocal > (32000); mylocal -= (32000))
						{
							writer.WriteRotation(rc, 32000);
						}
					}
					else if (mylocal < 0)
					{
						for (; mylocal < (-32000); mylocal += (32000))
						{
							writer.WriteRotation(rc, - 32000);
						}
					}
					writer.WriteRotation(rc, mylocal);
					gotReprentFirstLetter = true;
				}
			}
			else
			{
				// rtl
				writer.ApplyRotationMatrix(rc, sourceX, sourceY, rdDir);
				gotReprentFirstLetter = true;
			}
			writer.SetSpacing(sourceX, sourceY);

			BuildTextBuffer(firstVisit, useTJ);
			rc.WriteText(textBuffer);

			if (useTJ)
			{
				// With TJ, the saved state is written back, and the colour is reset to black if
				// this run changed it.
				writer.WriteSaveState(rc); // put the state back
				if (gotColour == true)
				{
					writer.SetNonStrokingColor(rc, defaultColor);
				}
			}
		}
		return gotReprentFirstLetter;
	}

	/// <summary>
	/// Returns early when there is no source or no decoration is requested, and draws lines only
	/// when the run has characters. Thickness and position defaults are used when the font provides
	/// nothing positive, except the underline position, which follows the font whenever one is
	/// known.
	/// </summary>
	public void RenderDecorations(PdfWriter rc, PdfContentWriter writer)
	{
		if (source == null)
			return ;

		System.String renderOption;
		System.String overlineOption;
		System.String strikethroughOption;

		bool processUnderline = false;
		bool processStrikethrough = false;
		bool processOverline = false;

		renderOption = source.getProperty(UnderlineProperty).getString(source);
		overlineOption = source.getProperty(OverlineProperty).getString(source);
		strikethroughOption = source.getProperty(LineThroughProperty).getString(source);

		if ("underline".Equals(renderOption))
		{
			processUnderline = true;
		}
		if ("overline".Equals(overlineOption))
		{
			processOverline = true;
		}
		if ("line-through".Equals(strikethroughOption))
		{
			processStrikethrough = true;
		}

		// don't bother if none is set
		if (!(processUnderline || processStrikethrough || processOverline))
		{
			return ;
		}

		sourceX = xOffset / 1000f;
		sourceY = yOffset / 1000f;

		// Move to local pos
		writer.SetSpacing(sourceX, sourceY);

		int ulThickness = 0;
		int ulPosition = 0;
		int olThickness = 0;
		int olPosition = 0;
		int lthroughThickness = 0;
		int lthroughPosition = 0;

		if (processUnderline)
		{
			ulThickness = 200;

			if (font != null)
			{
				float lineThickness = font.getUnderlineThickness();
				if (lineThickness > 0)
				{
					ulThickness = (int) (lineThickness * fontSize);
				}
			}

			ulPosition = 1200;

			if (font != null)
			{
				// The font's underline position is negated and scaled by the font size. A font
				// that is present replaces the 1200 default even when its position is zero.
				float linesOffset = - font.getUnderlinePosition();
				ulPosition = (int) (linesOffset * fontSize);
			}
		}
		if (processOverline)
		{
			olThickness = 200;

			if (font != null)
			{
				float upOffset = font.getOverlineThickness();
				if (upOffset > 0)
				{
					olThickness = (int) (upOffset * fontSize);
				}
			}

			olPosition = 0;

			if (font != null)
			{
				// The overline sits one font size above the baseline in thousandths, so size 12
				// gives -12000. Without a font, the position is 0.
				olPosition = ((int) ((fontSize) * - 1000));
			}
		}
		if (processStrikethrough)
		{
			lthroughThickness = 100;
			// The default line-through position is 0.35 of the font size in thousandths, so size
			// 12 gives 4200. A positive strikeout size from the font replaces both the thickness
			// and the position.
			lthroughPosition = ((int) (fontSize * 1000 * 0.35));

			if (font != null)
			{
				float linesThickness = font.getStrikeoutSize();
				if (linesThickness > 0)
				{
					lthroughThickness = (int) (linesThickness * fontSize);

					int linesPosition = font.getStrikeoutPosition();
					lthroughPosition = (int) (linesPosition * fontSize);
				}
			}
		}

		// Check that there is a position for the lines
		if ((processUnderline || processStrikethrough || processOverline))
		{
			if ((words != null) && (words.Size() > 0))
			{
				int startX = xOffset; // In mps
				int offset = lineOffset;

				int rlDir = ReferenceOrientationHelper.GetDirection(orientation);

				if (processStrikethrough)
				{
					writer.DrawTextWithFloatOffset(rc, yOffset, startX, fontSize, lthroughPosition, offset, lthroughThickness, color, rlDir);
				}
				if (processUnderline)
				{
					writer.DrawTextWithOffset(rc, yOffset, startX, ulPosition, offset, ulThickness, color, rlDir);
				}
				if (processOverline)
				{
					writer.DrawTextVariant(rc, yOffset, startX, olPosition, offset, olThickness, color, rlDir);
				}
			}
		}
	}

	public VisitableList GetWords()
	{
		return words;
	}

	/// <summary>
	/// Copies inherited properties from the source's whole ancestor chain into the source itself.
	/// It then detaches the source's parent from its own parent, unless that parent is a BlockArea2
	/// spanning all columns.
	/// </summary>
	public void disconnectSourceWordsFromParentPages()
	{
		if (source != null)
		{
			VisitableList ancestors = new VisitableList();
			FormattingObject parent = source.getParent();
			for (; parent != null; parent = parent.getParent())
			{
				ancestors.AddItem(parent);
			}
			source.inheritFromCollection(ancestors);

			parent = source.getParent();
			if (parent != null)
			{
				if (!(parent is BlockArea2) || !((BlockArea2) parent).GetSpansAllColumns())
				{
					parent.setParent(null);
				}
			}
		}
	}
}

class StaticHelpers
{
	private StaticHelpers()
	{
	}

	/// <summary>
	/// The content writer for a page: CMYK colour operators once the document has reached its
	/// Complete stage (a "cmyk" colour profile was declared), RGB with black as the starting
	/// colour otherwise.
	/// </summary>
	public static PdfContentWriter GetContentWriter(RenderStage stage)
	{
		if (stage == RenderStage.Complete)
		{
			return new PdfDefaultContentWriter();
		}
		return new PdfBlackContentWriter();
	}
}
