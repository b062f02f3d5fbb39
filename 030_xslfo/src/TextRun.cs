/*
 * Represents one run of laid-out text as a list of CharSlot entries, each holding a character with
 * its width, kerning indent, spacing and margin. calculateWidth measures every slot with the run's
 * font, and recalculateWidth sums their advances into startOffset, the run's total advance;
 * shrinkAndReturnOverflow splits a run that is too wide, and the gap and expand methods widen it.
 * While keepTextObjects is set, text objects produced during writing collect in TextObjects until
 * appendTextObjectsToAnnotation moves them into an annotation. Several property lookups are
 * computed once and cached in fields.
 */
using System;
using xslfo.formatting;
using xslfo.collections;
using xslfo.properties;
using xslfo.datatypes.calculate;
using torbera.fonts;
using torbera;
using torbera.visitor;
using torbera.boxModel;
using torbera.util;
using torbera.definition;
using torbera.logging;
using torbera.util.regexp;
using xslfo.formatStructures;
using torbera.utf8;
using torbera.color;
using torbera.writerObj;
using xslfo.properties.apply;
using torbera.annotations;
using torbera.write;
using xslfo.shorthands;
using torbera.structures;
using torbera.image;

partial class TextRun:ContentNode,ICloneable,IBordered,IWriterProvider,IVisitable
{
		/// <summary>
		/// Stays null until AddTextObject stores the first object while keepTextObjects is set;
		/// appendTextObjectsToAnnotation empties it.
		/// </summary>
		protected VisitableList TextObjects;
		public int StartIndent;
		public int SpaceBefore;
		public int EndIndent;
		public int TextIndent;
		public bool IsPreserved;
		public int Hyphenation;
		public int SpaceAfter;
		public int LeftPadding;
		public int RightPadding;
		public bool IsHidden;
		public int TopOffset;
		public bool IsFirst;
		public string Id;
		/// <summary>
		/// Cache for GetResolvedSource; null means no source has been found yet.
		/// </summary>
		private string resolvedSource;
		private bool keepTextObjects;
		private float fontSize;
		/// <summary>
		/// Tri-state caches for this field and the next: 0 not yet read, 1 true, -1 false;
		/// isWhiteSpaceCollapse and IsPreserveWhitespace fill them on first call.
		/// </summary>
		private int inlineEndState=0;
		private int preserveWhitespaceState=0;
		/// <summary>
		/// Created empty here; Clone and CloneWithoutContent give each copy its own list, so edits
		/// to a copy never reach this run.
		/// </summary>
		private VisitableList characters=new VisitableList();
		public string Language;
		public int Baseline;
		private bool annotated;
		/// <summary>
		/// Null until SetFont; CreateTextObject fills it from the font factory, while
		/// calculateWidth looks up a font without storing it.
		/// </summary>
		private IFont assignedFont;
		private bool flagged;

		public TextRun(PdfWriter rc, float fs, Page page):base(rc)
		{
				fontSize=fs;
		}
		
		public virtual HeightSource getHeightSource()
		{
				return 0;
		}

		public void SetFont(IFont font)
		{
				assignedFont=font;
		}

		public bool IsAnnotated()
		{
				return annotated;
		}

		public void setAnnotated(bool display)
		{
				annotated=display;
		}

		public IFont GetFont()
		{
				return assignedFont;
		}

		public override void dumpPosition()
		{
		}

		/// <summary>
		/// These add or prepend slots without touching any width; startOffset only changes when
		/// calculateWidth or recalculateWidth runs.
		/// </summary>
		public void AddCharacter(char c)
		{
				CharSlot gi=new CharSlot();
				gi.character=c;
				if (characters!=null) {
						characters.AddItem(gi);
				}
		}

		public void PrependCharacter(char c)
		{
				CharSlot gi=new CharSlot();
				gi.character=c;
				if (characters!=null) {
						characters.PushFirst(gi);
				}
		}

		public void AddCharacterObject(CharSlot slot)
		{
				if (characters!=null) {
						characters.AddItem(slot);
				}
		}

		public void PrependCharacterObject(CharSlot slot)
		{
				if (characters!=null) {
						characters.PushFirst(slot);
				}
		}

		/// <summary>
		/// Sums every slot's advance into startOffset and sets isFloating if any slot has a
		/// non-zero marginWidth: advances 300, 250 and 400 give 950.
		/// </summary>
		public virtual int recalculateWidth()
		{
		    startOffset=0;
		    isFloating=false;
		    if (characters!=null) {
		        foreach (CharSlot glyphInfo in characters) {
		            startOffset+=glyphInfo.GetAdvance();
		            if (glyphInfo.marginWidth!=0) {
		                isFloating=true;
		            }
		        }
		    }
		    return startOffset;
		}

		/// <summary>
		/// Reads the property numbered 66 as a length and stores it in blockSize.
		/// </summary>
		public virtual int recalculateBlockProgressionDimension()
		{
				blockSize=getProperty(66).getMps(this);
				return blockSize;
		}

		protected virtual bool getKeepTextObjects()
		{
				return keepTextObjects;
		}

		public virtual bool isEmpty()
		{
				return characters==null 
					|| characters.Size()==0;
		}

		/// <summary>
		/// Adds the truncated increase to every slot, spaces included, so 2.7 adds 2 to each;
		/// startOffset is left as it was until recalculateWidth runs again.
		/// </summary>
		public virtual void expandNonSpacesBy(float increase)
		{
				if (characters!=null)
				{
						foreach (CharSlot glyphInfo in characters)
						{
								glyphInfo.marginWidth+=(int) increase;
						}
				}
		}

		/// <summary>
		/// Widens only the first slot and adds the same amount to startOffset, returning it; an
		/// empty run returns 0 and changes nothing.
		/// </summary>
		public virtual int expandFirstCharBy(int increase)
		{
				if (characters!=null && characters.Size()>0)
				{
						CharSlot glyphInfo=(CharSlot) characters.PeekFirst();
						glyphInfo.marginWidth+=(int) increase;
						startOffset+=(int) increase;
						return(int) increase;
				}
				return 0;
		}

		public virtual void updateDynamicContent(PdfWriter rc)
		{
		}

		/// <summary>
		/// Measures each slot with the run's font. A glyph the font reports as 0 wide takes the
		/// width of a space, but characters listed in ZeroWidthCharacters are set back to 0
		/// afterwards. With kerning enabled, each slot's indent is the pair kerning with the
		/// previous slot times the font size, truncated: kerning of -0.05 at size 20000 gives
		/// -1000. It ends with recalculateWidth, so startOffset matches the new widths; an empty
		/// run only has startOffset reset to 0.
		/// </summary>
		public virtual void calculateWidth(PdfWriter rc, TextRun previousOnLine)
		{
				if (characters==null || characters.Size()==0)
				{
						recalculateWidth();
						return;
				}
				bool kernOn=!rc.GetUserAgent().DisableKerning;
				IFont font=GetFont();
				if (font==null && rc!=null)
				{ 
						font=rc.GetFontFactory().getFont(this);
				}
						
				Property letterSpacingProperty=getProperty(122);
				bool useLetterSpacing=false;
				int letterSpacingConditionality=0;
				// Letter spacing applies only when the property numbered 122 is not normal and its
				// component numbered 283 is non-zero; that value then goes into every slot's
				// spacingWidth.
				if (!letterSpacingProperty.isNormal())
				{
						letterSpacingConditionality=letterSpacingProperty.@get(283).getMps(this);
						if (letterSpacingConditionality!=0)
						{
							useLetterSpacing=true;
						}
				}
				Property normalCondensedWideStyleProperty=getProperty(67);
				bool useNormalCondensedWide=false;
				float charFormationMod=1;
				if (!normalCondensedWideStyleProperty.isAuto() && !normalCondensedWideStyleProperty.isNormal())
				{
						string st=normalCondensedWideStyleProperty.getString(this);
						if ("semi-condensed".Equals(st))
						{
								charFormationMod=0.85f;
						}
				}
				CharSlot previousValidGlyph=null;
				int w;
		        float kerningX;
		        foreach (CharSlot glyphInfo in characters) {
		            w=font.getWidthOf(glyphInfo.character, fontSize);
		            if (w==0) {
		                //in case the whole font is still empty, use white space as default
		                w=font.getWidthOf(' ',fontSize);
		            }
		            if (ZeroWidthCharacters.IsZeroWidth(glyphInfo.character)) {
		                w=0;
		            }
		            glyphInfo.width=w;
		            if (kernOn) {
		                kerningX=0;
		                // The first slot has no previous glyph, so it is kerned against a space
		                // only when the preceding run on the line is a PdfWhitespaceElement.
		                if (previousValidGlyph==null) {
		                    if (previousOnLine!=null && (object)previousOnLine is PdfWhitespaceElement) {
		                        //kern a preceding space with the first glyph of this one
		                        kerningX=font.getKerningX(' ', glyphInfo.character);
		                    }
		                } else {
		                    kerningX=font.getKerningX(previousValidGlyph.character, glyphInfo.character);
		                }
		                glyphInfo.indent=(int) (kerningX*fontSize);
		            }
		            if (useLetterSpacing) {
		                glyphInfo.spacingWidth=letterSpacingConditionality;
		            }
		            if (useNormalCondensedWide) {
		                glyphInfo.scale=charFormationMod;
		            }
		            previousValidGlyph=glyphInfo;
		        }
				recalculateWidth();
		}

		public void ClearCharacters()
		{
				if (characters!=null)
				{
						characters.Clear();
				}
		}

		public override string ToString()
		{
            char[] array = GetCharArray();
				return new string(array,0, array.Length);
		}

		/// <summary>
		/// Only the first slot's advance is compared with mps: room 500 and a first advance of 480
		/// give true whatever follows. A run with dynamic content always answers false.
		/// </summary>
		public virtual bool willAnyContentFitIn(int mps)
		{
				if (characters==null || characters.Size()<1)
				{
						return false;
				}
				if (getHasDynamicContent()) 
				{
						//mustn't touch anything here
						return false;
				}
				CharSlot firstGlyph=(CharSlot) characters.PeekFirst();
				int gw=firstGlyph.GetAdvance();
				if (gw<=mps)
				{
						return true;
				}
				return false;
		}
		
		/// <summary>
		/// Clone copies every slot first; the copy's list is then replaced with an empty one.
		/// </summary>
		public TextRun CloneWithoutContent()
		{
				TextRun overflowWord=(TextRun)Clone();
				overflowWord.characters=new VisitableList();
				return overflowWord;
		}

		/// <summary>
		/// Keeps the leading glyphs whose widths leave non-negative room, 100 room with widths
		/// 40, 40, 30 keeps two, since 30 would leave less than zero, and moves the rest, copied,
		/// into a new run.
		/// </summary>
		public virtual TextRun shrinkAndReturnOverflow(PdfWriter rc, int mps, bool forced)
		{
				TextRun overflowWord=CloneWithoutContent();
				int tempMpd=mps;
				//use these to build a separate word (the remainder we cant fit)
				//and snip them off from us
				short toRemove=0;
				bool haveNotIssuedOverflowYet=true;
				int w;
				if (characters!=null)
				{
						foreach (CharSlot glyphInfo in characters)
						{
								w=glyphInfo.GetAdvance();
								// Once one slot fails to fit, every later slot goes to the
								// overflow too: room 100 with widths 40, 70, 10 keeps only 40, and
								// the 10 is not taken back.
								if (haveNotIssuedOverflowYet && (tempMpd-w)>=0)
								{
										tempMpd-=w;
										toRemove++;
								}else{
										//from now on everything goes into the overflow word
										haveNotIssuedOverflowYet=false;
										overflowWord.AddCharacterObject(new CharSlot(glyphInfo));
								}
						}
						// toRemove counts the slots kept, and the list is cut to that count only
						// after the loop has copied the rest.
						characters.TruncateTo((int) toRemove);
				}
				
				//recalculate widths
				overflowWord.recalculateWidth();
				// This run is re-measured with no previous run, so its first slot loses any
				// kerning against a preceding space.
				calculateWidth(rc, null);
				return overflowWord;
		}

		public void AddText(string s)
		{
				if (s==null) {
						return;
				}
				for (int i=0; i<s.Length; i++) {
						AddCharacter(s[i]);
				}
		}

		/// <summary>
		/// Drops the last slot without updating startOffset.
		/// </summary>
		public void RemoveLastCharacter()
		{
				if (characters!=null)
				{
						characters.RemoveLast();
				}
		}

		/// <summary>
		/// Widens every slot except the first, so four slots with increase 10 add 30, which is also
		/// added to startOffset and returned.
		/// </summary>
		public int AddToCharacterGaps(int increase)
		{
				if (characters==null || characters.Size()<1)
				{
						return 0;
				}
				int widthIncrease=0;
				bool first=true;
				foreach (CharSlot gi in characters)
				{
						if (first) 
						{//skip the first char
								first=false;
								continue;
						}
						gi.marginWidth+=increase;
						widthIncrease+=increase;
				}
				startOffset+=widthIncrease;
				return widthIncrease;
		}

		/// <summary>
		/// Unlike AddToCharacterGaps, widens every slot and leaves startOffset unchanged; three
		/// slots with increase 5 return 15.
		/// </summary>
		public int ExpandAll(int increase)
		{
				if (characters==null || characters.Size()<1)
				{
						return 0;
				}
				int widthIncrease=0;
				foreach (CharSlot gi in characters)
				{
						gi.marginWidth+=increase;
						widthIncrease+=increase;
				}
				return widthIncrease;
		}

		/// <summary>
		/// An empty run counts as whitespace; otherwise every slot must be a space.
		/// </summary>
		public virtual bool isWhiteSpace()
		{
				if (characters!=null && characters.Size()>0) 
				{
						foreach (CharSlot glyphInfo in characters) 
						{
								if (!glyphInfo.IsSpace()) 
								{
										return false;
								}
						}
				}
				return true;
		}

		public virtual bool mustBeRendered()
		{
				return false;
		}

		public virtual bool isLineBreak()
		{
				return false;
		}

		
		public float GetFontSize()
		{
				return fontSize;
		}

		/// <summary>
		/// True only for a run of exactly one slot holding '.'.
		/// </summary>
		public bool IsSingleDot()
		{
				if (characters==null || characters.Size()!=1) 
				{
						return false;
				}
				CharSlot gi=(CharSlot) characters.PeekFirst();
				if (gi.character=='.') 
				{
						return true;
				}
				return false;
		}
		
		/// <summary>
		/// Objects are dropped silently while keepTextObjects is false; the list is created on
		/// first use.
		/// </summary>
		public void AddTextObject(ISourceWord textObject)
		{
				if (!getKeepTextObjects()) 
				{
						return;
				}
				if (TextObjects==null) 
				{
						TextObjects=new VisitableList();
				}
				TextObjects.Add(textObject);
		}

		public VisitableList GetTextObjects()
		{
				return TextObjects;
		}

		protected void ClearTextObjects()
		{
				if (TextObjects!=null) 
				{
						TextObjects.Clear();
				}
		}

		/// <summary>
		/// The clone gets a fresh, empty TextObjects list rather than this run's objects, plus a
		/// copy of each CharSlot, so neither run's slot edits reach the other.
		/// </summary>
		public override object Clone()
		{
				TextRun o=(TextRun) base.Clone();

				if (TextObjects!=null) {
						o.TextObjects=new VisitableList();
				}
			
				o.characters=new VisitableList();
				
				foreach (CharSlot glyphInfo in characters) {
						o.characters.AddItem(new CharSlot(glyphInfo));
				}
				return o;
		}

		public void SetKeepTextObjects(bool display)
		{
				keepTextObjects=display;
		}

		public bool KeepTextObjects()
		{
				return keepTextObjects;
		}

		/// <summary>
		/// Reads the property numbered 159, then 161 if that gives null, and trims the result. A
		/// null result is not cached, so the lookup repeats on each call.
		/// </summary>
		public string GetResolvedSource()
		{
				if (resolvedSource==null)
				{
						//so, might be an external-graphic
						resolvedSource=getProperty(159).getString(this);
						if (resolvedSource==null) 
						{
								resolvedSource=getProperty(161).getString(this);
						}
						if (resolvedSource!=null) 
						{
								resolvedSource=resolvedSource.Trim();
						}
				}
				return resolvedSource;
		}

		public bool IsUrlSource()
		{
				if (resolvedSource==null) 
				{
						GetResolvedSource();
				}
				if (resolvedSource==null) 
				{
						return false;
				}
				// Matches a value containing url(...), quoted or not.
				RegexMatcher p=new RegexMatcher("(url\\((.+)\\))");
                if (p.IsMatch(resolvedSource))
                {                    
						return true;
				}
				return false;
		}

		public bool IsRemoteSource()
		{
				if (resolvedSource==null) 
				{
						GetResolvedSource();
				}
				if (resolvedSource==null) 
				{
						return false;
				}
				// True when the value matches one of the http, https or ftp scheme prefixes.
				RegexMatcher p=new RegexMatcher("http://|https://|ftp://");
                if (p.IsMatch(resolvedSource))
                {
						return true;
				}
				return false;
		}

		/// <summary>
		/// Quoted forms are tried first because the unquoted pattern also matches them and would
		/// keep the quotes in its captured text. Each branch returns what the inner (.+) group
		/// caught. A missing source gives "x"; a value no pattern accepts is logged and gives a
		/// single space.
		/// </summary>
		public string GetUrl()
		{
				string externalURL=GetResolvedSource();
				if (externalURL==null) 
				{
						//the reference used is invalid
						//Nothing to do here. 
						return "x";
				}
				RegexMatcher doubleQuoted=new RegexMatcher("(url\\(\\\"(.+)\\\"\\))");
				
				if (doubleQuoted.IsMatch(externalURL))
				{
						RegexMatchResult doubleQuotedMatch=doubleQuoted.Match(externalURL);
						if (doubleQuotedMatch.IsEmpty() || doubleQuotedMatch.GetGroupCount(0)<3)
						{
								Logger.getLogger().warning(159+" has value '"+externalURL+"' which is not in the required format url()");
								return " ";
						}
						return doubleQuotedMatch.GetGroup(0, 2);
				}
				RegexMatcher singleQuoted=new RegexMatcher("(url\\(\\'(.+)\\'\\))");
				
				if (singleQuoted.IsMatch(externalURL))
				{
						RegexMatchResult singleQuotedMatch=singleQuoted.Match(externalURL);
						if (singleQuotedMatch.IsEmpty() || singleQuotedMatch.GetGroupCount(0)<3)
						{
								Logger.getLogger().warning(159+" has value '"+externalURL+"' which is not in the required format url()");
								return " ";
						}
						return singleQuotedMatch.GetGroup(0, 2);
				}
				
				RegexMatcher unquoted=new RegexMatcher("(url\\((.+)\\))");
				if (unquoted.IsMatch(externalURL))
				{
						RegexMatchResult unquotedMatch=unquoted.Match(externalURL);
						if (unquotedMatch.IsEmpty() || unquotedMatch.GetGroupCount(0)<3)
						{
								Logger.getLogger().warning(159+" has value '"+externalURL+"' which is not in the required format url()");
								return " ";
						}
						return unquotedMatch.GetGroup(0, 2);
				}
				Logger.getLogger().warning(159+" has value '"+externalURL+"' which is not in the required format url()");
				return " ";
		}

		public void getBorders(PdfWriter rc, LayoutBlock append, VisitableList imageList, bool backgroundOnly)
		{
				BorderPainter borderPainter;
				// Borders are painted only when some border is set, but the background painter
				// runs every time.
				if (borderSet.hasAny()) {
						borderPainter=rc.PaintPath(this, this, layoutTraits, append);
						borderPainter.PaintBorders(rc, this, backgroundOnly);
				}
				BackgroundPainter backgroundPainter=rc.PaintShape(this, this, layoutTraits, append, imageList);
				backgroundPainter.paintBackground(rc, this, backgroundOnly);
		}

		public virtual bool isAWordWhichIsNotText()
		{
				return false;
		}

		/// <summary>
		/// Wraps each collected object in a BaselineShiftedSourceWord, then clears the list, so a
		/// second call adds nothing.
		/// </summary>
		public virtual void appendTextObjectsToAnnotation(PdfPageObject2 anno)
		{
				if (anno==null)
				{
						return;
				}
				if (TextObjects!=null)
				{
						foreach (ISourceWord to in TextObjects) 
						{
								anno.AddSourceWord(new BaselineShiftedSourceWord(to));
						}
						TextObjects.Clear();
				}
		}

		public void Reflow(PdfWriter rc)
		{
		}

		public void SetFlagged(bool rotated)
		{
				flagged=rotated;
		}

		public bool IsFlagged()
		{
				return flagged;
		}

		public int GetOuterSize()
		{
				// startOffset plus Baseline: 950 and 200 give 1150.
				return startOffset+Baseline;
		}

		/// <summary>
		/// Maps the string of the property numbered 92 onto AlignmentBaseline, falling back to
		/// baseline for any other value, and stores the result so GetAlignmentBaseline returns it
		/// afterwards.
		/// </summary>
		public AlignmentBaseline ParseAlignmentBaseline()
		{
				string baseline=getProperty((short) 92).getString(this);
				alignmentBaseline=AlignmentBaseline.baseline;
				if ("before-edge".Equals(baseline))
				{
						alignmentBaseline=AlignmentBaseline.before_edge;
				} else if ("text-before-edge".Equals(baseline))
				{
						alignmentBaseline=AlignmentBaseline.text_before_edge;
				} else if ("after-edge".Equals(baseline))
				{
						alignmentBaseline=AlignmentBaseline.after_edge;
				} else         if ("text-after-edge".Equals(baseline))
				{
						alignmentBaseline=AlignmentBaseline.text_after_edge;
				} else         if ("middle".Equals(baseline))
				{
						alignmentBaseline=AlignmentBaseline.middle;
				}
				return alignmentBaseline;
		}

		public AlignmentBaseline GetAlignmentBaseline()
		{
				return alignmentBaseline;
		}

		public virtual bool shouldCreateTextObject()
		{
				return true;
		}

		/// <summary>
		/// Subtracts amt from the first slot's borderWidth and from startOffset; an empty run is
		/// left alone.
		/// </summary>
		public void ShrinkLastCharacter(int amt)
		{
        // manual kerning, if required
        if (characters != null && characters.Size() > 0)
        {
            CharSlot firstInfo = (CharSlot)characters.PeekFirst();
            firstInfo.borderWidth -= amt;
            startOffset -= amt;
        }
		}

		public int GetCharacterCount()
		{
				if (characters==null) {
						return 0;
				}
				return characters.Size();
		}

		/// <summary>
		/// Copies characters in list order; a missing list gives an empty array, so ToString then
		/// returns an empty string.
		/// </summary>
		public char[] GetCharArray()
		{
				if (characters==null) {
						return new char[]{};
				}
				int len=characters.Size();
				char[] britneyArray=new char[len];
				int i=0;
				foreach (CharSlot glyph in characters) {
						britneyArray[i++]=glyph.character;
				}
				return britneyArray;
		}

		public VisitableList GetCharacters()
		{
				return characters;
		}

		/// <summary>
		/// Reads the boolean property numbered 119 once and caches the answer in inlineEndState.
		/// </summary>
		public bool isWhiteSpaceCollapse()
		{
				if (inlineEndState==0) {
						//first time
						if (getProperty((short) 119).getBool()) {
								inlineEndState=1;
						}else{
								inlineEndState=-1;
						}
				}
				return inlineEndState==1;
		}

		/// <summary>
		/// Caches whether the property numbered 115 reads "preserve"; any other value, null
		/// included, counts as false.
		/// </summary>
		public bool IsPreserveWhitespace()
		{
				//finalised on the fly
				if (preserveWhitespaceState==0)
				{
						string s=getProperty((short) 115).getString(this);
						if ("preserve".Equals(s))
						{
								preserveWhitespaceState=1;
						}else         {
								preserveWhitespaceState=-1;
						}
				}
				return preserveWhitespaceState==1;
		}
		
		/// <summary>
		/// Default writer for plain runs; the page number and page count runs override it.
		/// </summary>
		public virtual IObjectWriter getWriter()
		{
				return ObjectWriters.PlainWriter;
		}

		public virtual int getImpliedIPD()
		{
				return 0;
		}
		
		/// <summary>
		/// Hands this run to the visitor's visit method.
		/// </summary>
		public void accept(IVisitor visitor)
		{
				visitor.visit(this);
		}
}
