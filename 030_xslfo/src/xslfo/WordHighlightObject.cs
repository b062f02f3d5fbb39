/*
 * Builds a link annotation dictionary whose rectangle is the union of the source words' boxes.
 * When a text run source supplies a target, it adds a border and an action object referenced by
 * the annotation. Helper objects are appended to objs before the annotation, and the annotation is
 * added only when a source exists.
 */
using System;

namespace xslfo {
class WordHighlightObject:PdfPageObject2, IPdfWritable, ISourced
{
	public WordHighlightObject(int _number):base(_number)
	{
	}
	override public void  makePDFObjects(PdfWriter rc, VisitableList objs)
	{
		this.addEntry(PdfNames.Subtype, (PdfValue) PdfNames.Link);
		int[] RGB = new int[3];
		float[] bboxArea = new float[4];
		bboxArea[0] = 0;
		bboxArea[1] = 0;
		bboxArea[2] = 0;
		bboxArea[3] = 0;
		VisitableList sourceWords = GetSourceWords();
        bool first;
        float s_left, s_right, s_top, s_bottom;
        if (sourceWords != null)
		{
			first = true;
			foreach ( SourceWord word in sourceWords)
			{
				s_left = word.getSourceWordX();
				// Widths and heights are divided by 1000 before being applied to the positions, so
				// a width of 12000 extends the right edge by 12.
				s_right = s_left + word.getSourceAreaWidthMps() / (float) 1000;
				s_top = word.getSourceWordY();
				s_bottom = s_top - word.getSourceAreaHeightMps() / (float) 1000;
				// The first word seeds the box, so the zero start values cannot pull it toward the
				// origin. Words (10,50)-(30,60) and (25,40)-(50,55) give [10,40,50,60]. With no
				// words, the rectangle stays all zeros.
				if (first)
				{
					first = false;
					bboxArea[0] = s_left;
					bboxArea[1] = s_bottom;
					bboxArea[2] = s_right;
					bboxArea[3] = s_top;
				}
				else
				{
					bboxArea[0] = System.Math.Min(bboxArea[0], s_left);
					bboxArea[1] = System.Math.Min(bboxArea[1], s_bottom);
					bboxArea[2] = System.Math.Max(bboxArea[2], s_right);
					bboxArea[3] = System.Math.Max(bboxArea[3], s_top);
				}
			}
		}
		 PdfFloatArray bboxEntry = new  PdfFloatArray(bboxArea);
		this.addEntry(PdfNames.Rect, (PdfValue) bboxEntry);
		 FormattingObject source = this.getSource();
		System.String target = "";
		bool useCID = true;
		if (source != null)
		{
			if (source is  TextRun)
			{
				 TextRun textRun = (TextRun) source;
				if (textRun.KeepTextObjects())
				{
					useCID = textRun.IsRemoteSource();
					if (useCID)
					{
						target = textRun.GetUrl();
					}
					else
					{
						target = textRun.GetUrl();
					}
				}
			}
			System.String fileName = target;
			bool isLinked = false;
			if (isLinked)
			{
				RGB[0] = RGB[1] = RGB[2] = 1;
			}
			// An empty target leaves out the border and the action, so the annotation holds only
			// its subtype and rectangle.
			if (target != null && target.Length > 0)
			{
				 PdfIntArray borderColor = new  PdfIntArray(RGB);
				this.addEntry(PdfNames.Border, (PdfValue) borderColor);
				 PdfDictionary2 action = new  PdfDictionary2(rc.GetVersion());
				// Either a URI action holding the target text is built, or a launch action that
				// refers to a file specification dictionary added to objs just before it.
				if (useCID)
				{
					action.addEntry(PdfNames.Style, (PdfValue) PdfNames.Uri);
					action.addEntry(PdfNames.Uri, (PdfValue) PdfObjectFactory.CreateTextObject(target, rc.GetRenderer(), action));
					objs.Add(new  PdfObjectEntry(rc, action));
				}
				else
				{
                    PdfDictionary2 fileSpec = new PdfDictionary2(rc.GetVersion());
					fileSpec.addEntry(PdfNames.Type, (PdfValue) PdfNames.Filespec);
					fileSpec.addEntry(PdfNames.AnnotationFlags, (PdfValue) new  PdfString(fileSpec, fileName));
					objs.Add(new  PdfObjectEntry(rc, fileSpec));
                    PdfDictionary2 actionAlias = action;
					actionAlias.addEntry(PdfNames.AnnotationFlags, new  PdfIndirectRef(fileSpec));
					actionAlias.addEntry(PdfNames.Style, (PdfValue) PdfNames.Launch);
					objs.Add(new  PdfObjectEntry(rc, action));
				}
				this.addEntry(PdfNames.ActionEntry, new  PdfIndirectRef(action));
			}
			objs.Add(new  PdfObjectEntry(rc, this));
		}
	}
}
}
