/*
 * Writes a laid-out text run to a PDF page: write registers its destination and index entry
 * through the base class, draws borders and background, builds a WordArea text object, appends it
 * to the page unless its text is empty, and gives it to the run. If the run keeps text objects and
 * is not yet annotated, AddAnnotation then wraps the collected objects in a link or URI annotation
 * from the page source.
 */
using xslfo.properties.apply;
using xslfo.collections;
using xslfo.formatting;
using torbera;
using torbera.utf8;
using torbera.annotations;
using torbera.util;
using torbera.definition;
using torbera.structures;
using torbera.text;
using torbera.visitor;
using torbera.boxModel;
using torbera.write;
using xslfo.elements.properties.shorthands;
using xslfo.datatypes.calculate;

class AnnotationWriter:AnnotationWriterBase,IObjectWriter
{
		/// <summary>
		/// Sets the annotated flag first, so WriteAnnotationIfNeeded never annotates the same run
		/// twice. Whether the property numbered 161 is specified picks a link or a URI annotation;
		/// both branches read the string of the property numbered 261.
		/// </summary>
		public static void AddAnnotation(PdfPage page, TextRun textRun)
		{
				if (textRun==null) 
				{
						return;
				}
				textRun.setAnnotated(true);
				PdfPageObject2 anno=null;
				if (textRun.isPropertySpecified((short) 161))
				{
						string externalDest=textRun.getProperty(261).getString(textRun);
						anno=page.GetPageSource().GetOrCreateLinkAnnotation(externalDest);
				}else{
						string externalDest=textRun.getProperty(261).getString(textRun);
						anno=page.GetPageSource().GetOrCreateUriAnnotation(externalDest);
				}
				anno.SetSource(textRun);
				textRun.appendTextObjectsToAnnotation(anno);
		}

		/// <summary>
		/// An InlineImageArea gets its borders drawn with false before any colour check. When a
		/// colour is set, the work happens on a clone, so taking a zero block size from the parent
		/// and moving y down by SpaceBefore plus SpaceAfter leaves the run itself unchanged: y
		/// 1000, SpaceBefore 200 and SpaceAfter 300 draw at 1500.
		/// </summary>
		protected void WriteBlockBackground(PdfPage page, TextRun rendererObject)
		{
				if (rendererObject is InlineImageArea) 
				{
						BlockRenderer.WriteBorders(page, rendererObject, false);
				}
				if (rendererObject.layoutTraits.Color==null || rendererObject.layoutTraits.Color.IsTransparent()) 
				{
						return;
				}
				TextRun temp=(TextRun) rendererObject.Clone();
				if (temp.blockSize==0) 
				{
						FormattingObject parent=rendererObject.getParent();
						if (parent!=null) 
						{
								temp.blockSize=parent.blockSize;
						}
				}
				temp.yPosition+=rendererObject.SpaceAfter;
				temp.yPosition+=rendererObject.SpaceBefore;
		
				BlockRenderer.WriteBorders(page, temp, true);
		}

		public virtual void write(PdfPage page, object obj)
		{
				if (obj==null) 
				{
						return;
				}
				TextRun rendererObject=(TextRun) obj;
				base.WriteAnnotations(page, rendererObject);
				WriteBlockBackground(page, rendererObject);
			
				if (rendererObject.shouldCreateTextObject())
				{
						WordArea textObject=CreateTextObject(page.GetRenderContext(), rendererObject);
						//skip over empty text objects
						if (!textObject.IsEmptyText())
						{
								page.AppendItem(textObject);
						}
						// Called even for empty text; AddTextObject keeps the object only when the
						// run's keep flag is set, and those kept objects are what AddAnnotation
						// later moves into the annotation.
						rendererObject.AddTextObject(textObject);
				}
				WriteAnnotationIfNeeded(page, rendererObject);
		}
		
		protected void WriteAnnotationIfNeeded(PdfPage page, TextRun textRun)
		{
				if (textRun.KeepTextObjects() && !textRun.IsAnnotated())
				{
						AddAnnotation(page, textRun);
				}
		}
		
		/// <summary>
		/// Resolves the font once through the font factory and stores it on the run, so later calls
		/// reuse it. pdfContext must also be a ResourceWriter or the cast throws. Vertical runs use
		/// innerOffset as x and yPosition as y; horizontal runs use xPosition and innerOffset.
		/// </summary>
		public WordArea CreateTextObject(PdfWriter pdfContext, TextRun textRun)
		{
			int pageN=textRun.getPageNumberPlus3();
			IFont font=textRun.GetFont();
			if (font==null)
			{
					font=pdfContext.GetFontFactory().getFont(textRun);
					textRun.SetFont(font);
			}
			WordArea textObject=new WordArea(textRun.GetFontSize(), font, pageN);
			ResourceWriter resourceWriter=(ResourceWriter) pdfContext;
			IRenderable fontEntry=resourceWriter.GetOrCreateFontEntry(font);
		    if (fontEntry!=null && fontEntry is IFontSubset) 
		    {
		        textObject.SetUnicodeMap((IFontSubset) fontEntry);
		    }
			
			if (textRun.isVerticalWriting)
			{
					textObject.SetOffsets(textRun.innerOffset, textRun.yPosition);
			}else{
					textObject.SetOffsets(textRun.xPosition, textRun.innerOffset);
			}
			textObject.Initialize(pdfContext, textRun.startOffset, textRun.isFloating, textRun.GetCharacters(), textRun.absoluteOrientation, textRun);
			return textObject;
		}

}
