/// <summary>
/// Tiling pattern, type 1, whose constructor stores paint type, tiling type, bounding box, steps,
/// matrix, Xuid and content stream in the base fields.
/// </summary>
internal class TilingPattern:PdfPattern {
	public TilingPattern(int paintType,int tilingType, VisitableList bbox, double xstep, double ystep, VisitableList matrix, VisitableList xuid, System.Text.StringBuilder patternDataStream)
		{
			PatternType=1;
			PaintType=paintType;
			TilingType=tilingType;
			BoundingBox=bbox;
			XStep=xstep;
			YStep=ystep;
			Matrix=matrix;
			Xuid=xuid;
			PatternDataStream=patternDataStream;
		}
			/// <summary>
			/// Always writes the type, paint, tiling and step entries; the bounding box, matrix and
			/// Xuid arrays are written only when set.
			/// </summary>
			protected override void addChildEntries(PdfWriter rc)
			{
				addEntry(PdfNames.PatternType,new PdfInteger(PatternType));
				addEntry(PdfNames.PaintType,new PdfInteger(PaintType));
				addEntry(PdfNames.TilingType,new PdfInteger(TilingType));
				if(BoundingBox!=null){AddFloatList(PdfNames.BoundingBox,BoundingBox);};
				addEntry(PdfNames.XStep,new PdfReal(XStep));
				addEntry(PdfNames.YStep,new PdfReal(YStep));
				if(Matrix!=null){AddFloatList(PdfNames.Matrix,Matrix);};
				if(Xuid!=null){AddFloatList(PdfNames.Xuid,Xuid);};

			}
		}
