/// <summary>
/// Writes PDF content-stream operators to a PdfWriter and keeps a shadow copy of the graphics state
/// so that repeated settings can be skipped: stroke and fill colors, line width, text rise, font
/// and size, and whether a text object is open. Most drawing methods follow one order of calls.
/// EndTextBlock closes any open text object, writes the save-state operator and pushes the current
/// colors. The drawing operators come next. RestoreState then writes the restore operator, pops the
/// colors and forgets the line width, and a text object is reopened if one was open before. Two
/// subclasses choose CMYK or RGB color operators, and the later classes are text-area elements and
/// PDF function resources of types 0, 2, 3 and 4, which add their dictionary entries just before
/// the base class writes them.
/// </summary>
internal abstract class PdfContentWriter
{
	/// <summary>
	/// Last stroking color written. Null means unknown, so the next SetStrokingColor with a
	/// non-null color always writes it.
	/// </summary>
	private ColorValue currentStrokeColor;
	private ColorValue currentFillColor;
	private ColorValue defaultColor;

	/// <summary>
	/// Pushed in place of a null color so that the stacks never hold null. RestoreState compares
	/// popped entries with this field using == and turns a match back into null.
	/// </summary>
	private static ColorValue BlackColor = ColorFactory.FromName("black");

	/// <summary>
	/// Set by SetAlternateFill; chooses which matrix bytes WriteRectangle writes.
	/// </summary>
	private bool flipTextMatrix;

	/// <summary>
	/// Operator bytes that ColorWriter.WriteColor appends after the stroking color operands; the
	/// subclass constructor chooses them.
	/// </summary>
	private byte[] strokingColorOperator;

	private byte[] nonStrokingColorOperator;

	/// <summary>
	/// Gets one entry for each ExitTextBlock or InitializeColors call and loses one for each
	/// RestoreState, in step with the save and restore operators in the stream.
	/// </summary>
	private VisitableList strokeColorStack = new VisitableList();

	private VisitableList fillColorStack = new VisitableList();

	/// <summary>
	/// Starts at DefaultRise. SetLineWidth writes the rise operator only when the requested value
	/// differs from this one.
	/// </summary>
	private float currentRise = DefaultRise;

	/// <summary>
	/// A value of -1 means unknown and forces the next SetRenderMode to write. The field starts at
	/// 0, so before any RestoreState a first request for width 0 writes nothing.
	/// </summary>
	private int currentLineWidth;

	/// <summary>
	/// charSpacing and wordSpacing are only stored and returned here; no method in this class
	/// writes them to the stream.
	/// </summary>
	private float charSpacing;

	private float wordSpacing;

	/// <summary>
	/// True between BeginTextBlock, ReopenTextBlock or EnsureTextBlockOpen and the next end-text
	/// operator written by this class.
	/// </summary>
	private bool inTextBlock;

	private IRenderable currentFont;

	private float currentFontSize;

	/// <summary>
	/// Has no initializer and is not assigned here, so it holds the float default 0.
	/// </summary>
	private static readonly float DefaultRise;

	/// <summary>
	/// Only stores the operator bytes. Both current colors start null, so the first color request
	/// of each kind is always written.
	/// </summary>
	public PdfContentWriter(byte[] nonStrokingBytes, byte[] strokingBytes)
	{
		strokingColorOperator = strokingBytes;
		nonStrokingColorOperator = nonStrokingBytes;
	}

	/// <summary>
	/// Writes only the operator in PdfOperators.ShowTextArrayBytes and leaves the color stacks and
	/// all tracked state unchanged.
	/// </summary>
	public void WriteSaveState(PdfWriter writer)
	{
		writer.WriteSpace();
		writer.WriteBytes(PdfOperators.ShowTextArrayBytes);
	}

	/// <summary>
	/// The font is compared by reference through the interface, and the size by exact float
	/// equality; a change in either writes the unique name, the size and the set-font operator.
	/// </summary>
	public void SetFont(PdfWriter writer, IRenderable font, float size)
	{
		if (currentFont == font && currentFontSize == size)
		{
			return;
		}
		currentFont = font;
		currentFontSize = size;
		writer.WriteSpace();
		writer.WriteString(font.getUniqueName());
		writer.WriteSpace();
		PdfColorOperators.WriteFloatValue(writer, size);
		writer.WriteSpace();
		writer.WriteBytes(PdfOperators.SetFontBytes);
	}

	/// <summary>
	/// The chosen matrix bytes come before x and y, which end the operand list of the
	/// set-text-matrix operator.
	/// </summary>
	public void WriteRectangle(PdfWriter writer, float x, float y)
	{
		writer.WriteSpace();
		if (flipTextMatrix)
		{
			writer.WriteBytes(PdfOperators.FlipYMatrixBytes);
		}
		else
		{
			writer.WriteBytes(PdfOperators.IdentityMatrixBytes);
		}
		writer.WriteSpace();
		PdfColorOperators.WriteFloatValue(writer, x);
		writer.WriteSpace();
		PdfColorOperators.WriteFloatValue(writer, y);
		writer.WriteSpace();
		writer.WriteBytes(PdfOperators.SetTextMatrixBytes);
	}

	/// <summary>
	/// Despite the parameter name, this sets the text rise. RestoreState does not reset
	/// currentRise, so the cached value survives a restore.
	/// </summary>
	public void SetLineWidth(PdfWriter writer, float rise)
	{
		if (rise != currentRise)
		{
			writer.WriteSpace();
			PdfColorOperators.WriteFloatValue(writer, rise);
			writer.WriteSpace();
			writer.WriteBytes(PdfOperators.SetTextRiseBytes);
			currentRise = rise;
		}
	}

	/// <summary>
	/// Builds a line segment of the given length from (x, y), shifted by offset across the line,
	/// and strokes it. Note that y comes before x. For example, with rotation 0, x=1000, y=5000,
	/// offset=200 and length=3000, the segment runs from (1000,4800) to (4000,4800). For any
	/// rotation other than 0, 90, 180 or 270, all four ends stay 0.
	/// </summary>
	public void DrawRotatedText(PdfWriter writer, int y, int x, int offset, int length, int lineWidth, ColorValue color, int rotation)
	{
		int startX = 0;
		int endX = 0;
		int startY = 0;
		int endY = 0;
		if (rotation == 0)
		{
			startY = y - offset;
			endY = startY;
			startX = x;
			endX = startX + length;
		}
		else if (rotation == 180)
		{
			startY = y + offset;
			endY = startY;
			startX = x;
			endX = startX - length;
		}
		else if (rotation == 90)
		{
			startX = x + offset;
			endX = startX;
			startY = y;
			endY = startY + length;
		}
		else if (rotation == 270)
		{
			startX = x - offset;
			endX = startX;
			startY = y;
			endY = startY - length;
		}
		// The save state written here lets RestoreState undo the color and width set below.
		bool wasInText = EndTextBlock(writer);
		MoveTo(writer, startX, startY);
		// With a null color the line is drawn in whatever stroking color the saved state already
		// has.
		if (color != null)
		{
			SetStrokingColor(writer, color);
		}
		ShowTextWithSize(writer, endX, endY, lineWidth);
		RestoreState(writer);
		if (wasInText)
		{
			ReopenTextBlock(writer);
		}
	}

	/// <summary>
	/// Passes every argument through unchanged, so the output matches DrawRotatedText.
	/// </summary>
	public void DrawTextWithOffset(PdfWriter writer, int y, int x, int offset, int length, int lineWidth, ColorValue color, int rotation)
	{
		DrawRotatedText(writer, y, x, offset, length, lineWidth, color, rotation);
	}

	public void DrawTextVariant(PdfWriter writer, int y, int x, int offset, int length, int lineWidth, ColorValue color, int rotation)
	{
		DrawRotatedText(writer, y, x, offset, length, lineWidth, color, rotation);
	}

	/// <summary>
	/// Uses the same layout as DrawRotatedText but with the offset sign reversed. For example,
	/// rotation 90 with x=1000 and offset=200 gives startX 800 instead of 1200.
	/// </summary>
	public void DrawTextWithFloatOffset(PdfWriter writer, int y, int x, float position, int offset, int length, int lineWidth, ColorValue color, int rotation)
	{
		int startX = 0;
		int endX = 0;
		int startY = 0;
		int endY = 0;
		if (rotation == 0)
		{
			startY = y + offset;
			endY = startY;
			startX = x;
			endX = startX + length;
		}
		else if (rotation == 180)
		{
			startY = y - offset;
			endY = startY;
			startX = x;
			endX = startX - length;
		}
		else if (rotation == 90)
		{
			startX = x - offset;
			endX = startX;
			startY = y;
			endY = startY + length;
		}
		else if (rotation == 270)
		{
			startX = x + offset;
			endX = startX;
			startY = y;
			endY = startY - length;
		}
		bool wasInText = EndTextBlock(writer);
		MoveTo(writer, startX, startY);
		if (color != null)
		{
			SetStrokingColor(writer, color);
		}
		ShowTextWithSize(writer, endX, endY, lineWidth);
		RestoreState(writer);
		if (wasInText)
		{
			ReopenTextBlock(writer);
		}
	}

	public void MoveTo(PdfWriter writer, int x, int y)
	{
		writer.WriteSpace();
		PdfColorOperators.WriteScaledInt(writer, x);
		writer.WriteSpace();
		PdfColorOperators.WriteScaledInt(writer, y);
		writer.WriteSpace();
		writer.WriteBytes(PdfOperators.MoveToBytes);
	}

	/// <summary>
	/// Writes x and y as given for the rectangle operator. WriteRectBody and WriteRectWithOffset
	/// instead treat y as the top edge.
	/// </summary>
	public void DrawRectangle(PdfWriter writer, int x, int y, int width, int height)
	{
		writer.WriteSpace();
		PdfColorOperators.WriteScaledInt(writer, x);
		writer.WriteSpace();
		PdfColorOperators.WriteScaledInt(writer, y);
		writer.WriteSpace();
		PdfColorOperators.WriteScaledInt(writer, width);
		writer.WriteSpace();
		PdfColorOperators.WriteScaledInt(writer, height);
		writer.WriteSpace();
		writer.WriteBytes(PdfOperators.RectangleBytes);
	}

	/// <summary>
	/// A value of -1 means the width is unknown after a restore, so the operator is written even
	/// when width equals the cached value.
	/// </summary>
	public void SetRenderMode(PdfWriter writer, int width)
	{
		if (currentLineWidth != -1 && width == currentLineWidth)
		{
			return;
		}
		currentLineWidth = width;
		writer.WriteSpace();
		PdfColorOperators.WriteScaledInt(writer, width);
		writer.WriteSpace();
		writer.WriteBytes(PdfOperators.SetLineWidthBytes);
	}

	/// <summary>
	/// Adds a line-to to (x, y), sets the width and strokes. A width of 0 writes nothing, so any
	/// path begun before the call is left unpainted.
	/// </summary>
	public void ShowTextWithSize(PdfWriter writer, int x, int y, int width)
	{
		if (width != 0)
		{
			writer.WriteSpace();
			PdfColorOperators.WriteScaledInt(writer, x);
			writer.WriteSpace();
			PdfColorOperators.WriteScaledInt(writer, y);
			writer.WriteSpace();
			writer.WriteBytes(PdfOperators.LineToBytes);
			SetRenderMode(writer, width);
			writer.WriteSpace();
			writer.WriteBytes(PdfOperators.StrokePathBytes);
		}
	}

	/// <summary>
	/// Writes only a line-to to (x, y). Width and painting are left to the caller.
	/// </summary>
	public void SetTextOffset(PdfWriter writer, int x, int y)
	{
		writer.WriteSpace();
		PdfColorOperators.WriteScaledInt(writer, x);
		writer.WriteSpace();
		PdfColorOperators.WriteScaledInt(writer, y);
		writer.WriteSpace();
		writer.WriteBytes(PdfOperators.LineToBytes);
	}

	/// <summary>
	/// Writes the rise operator only if the current rise is not already DefaultRise.
	/// </summary>
	public void ApplyDefaultLineWidth(PdfWriter writer)
	{
		SetLineWidth(writer, DefaultRise);
	}

	/// <summary>
	/// Returns whether a text object was open. Every call writes the save-state operator and pushes
	/// colors, so each call must be matched by exactly one RestoreState.
	/// </summary>
	public bool EndTextBlock(PdfWriter writer)
	{
		return ExitTextBlock(writer, false);
	}

	/// <summary>
	/// One entry goes on each stack per call, so the two stacks always grow together.
	/// </summary>
	private void PushColors()
	{
		if (currentStrokeColor == null)
		{
			strokeColorStack.AddItem(BlackColor);
		}
		else
		{
			strokeColorStack.AddItem(currentStrokeColor);
		}
		if (currentFillColor == null)
		{
			fillColorStack.AddItem(BlackColor);
		}
		else
		{
			fillColorStack.AddItem(currentFillColor);
		}
	}

	/// <summary>
	/// With keepTextOpen set, the text object stays open, but the save state and color push still
	/// happen. The result always reports the state from before the call.
	/// </summary>
	public bool ExitTextBlock(PdfWriter writer, bool keepTextOpen)
	{
		bool result = inTextBlock;
		if (!keepTextOpen && inTextBlock)
		{
			writer.WriteSpace();
			writer.WriteBytes(PdfOperators.EndTextBytes);
			inTextBlock = false;
		}
		writer.WriteSpace();
		writer.WriteBytes(PdfOperators.SaveStateBytes);
		PushColors();
		return result;
	}

	/// <summary>
	/// Pops the colors saved by the matching push. An empty stack gives null colors, which makes
	/// the next color request write again.
	/// </summary>
	public void RestoreState(PdfWriter writer)
	{
		writer.WriteSpace();
		writer.WriteBytes(PdfOperators.RestoreStateBytes);
		if (strokeColorStack.Size() > 0)
		{
			currentStrokeColor = (ColorValue)strokeColorStack.PeekLast();
			if (currentStrokeColor == BlackColor)
			{
				currentStrokeColor = null;
			}
			strokeColorStack.RemoveLast();
		}
		else
		{
			currentStrokeColor = null;
		}
		if (fillColorStack.Size() > 0)
		{
			currentFillColor = (ColorValue)fillColorStack.PeekLast();
			if (currentFillColor == BlackColor)
			{
				currentFillColor = null;
			}
			fillColorStack.RemoveLast();
		}
		else
		{
			currentFillColor = null;
		}
		// The restored graphics state may carry any line width, so the cache is set to unknown
		// rather than to a popped value.
		currentLineWidth = -1;
	}

	/// <summary>
	/// Strokes a rectangle outline inside its own saved state, then reopens text if it was open.
	/// </summary>
	public void WrapWithTextBlock(PdfWriter writer, int x, int y, int width, int height, int lineWidth)
	{
		bool wasInText = EndTextBlock(writer);
		WriteRectBody(writer, x, y, width, height, lineWidth);
		RestoreState(writer);
		if (wasInText)
		{
			ReopenTextBlock(writer);
		}
	}

	/// <summary>
	/// Here y is the top edge. The rectangle operator needs the lower-left corner, so it gets y -
	/// height; for example, y=10000 and height=3000 give 7000.
	/// </summary>
	public void WriteRectBody(PdfWriter writer, int x, int y, int width, int height, int lineWidth)
	{
		writer.WriteSpace();
		PdfColorOperators.WriteScaledInt(writer, x);
		writer.WriteSpace();
		PdfColorOperators.WriteScaledInt(writer, y - height);
		writer.WriteSpace();
		PdfColorOperators.WriteScaledInt(writer, width);
		writer.WriteSpace();
		PdfColorOperators.WriteScaledInt(writer, height);
		writer.WriteSpace();
		writer.WriteBytes(PdfOperators.RectangleBytes);
		SetRenderMode(writer, lineWidth);
		writer.WriteSpace();
		writer.WriteBytes(PdfOperators.StrokePathBytes);
	}

	/// <summary>
	/// Only the width goes through WriteRoundedFloat when rounded is set; the other three values
	/// are always written with WriteScaledFloat.
	/// </summary>
	public void WriteTextRun(PdfWriter writer, FloatRect rect, bool rounded)
	{
		writer.WriteSpace();
		PdfColorOperators.WriteScaledFloat(writer, rect.Left);
		writer.WriteSpace();
		PdfColorOperators.WriteScaledFloat(writer, rect.Bottom);
		writer.WriteSpace();
		if (rounded)
		{
			PdfColorOperators.WriteRoundedFloat(writer, rect.Width(), 0);
		}
		else
		{
			PdfColorOperators.WriteScaledFloat(writer, rect.Width());
		}
		writer.WriteSpace();
		PdfColorOperators.WriteScaledFloat(writer, rect.Height());
		writer.WriteSpace();
		writer.WriteBytes(PdfOperators.RectangleBytes);
		writer.WriteTrailerBytes();
	}

	/// <summary>
	/// Builds the same rectangle as WriteRectBody, with y as the top edge, but leaves the path
	/// unpainted for the caller to stroke, fill or clip.
	/// </summary>
	public void WriteRectWithOffset(PdfWriter writer, int x, int y, int width, int height)
	{
		writer.WriteSpace();
		PdfColorOperators.WriteScaledInt(writer, x);
		writer.WriteSpace();
		PdfColorOperators.WriteScaledInt(writer, y - height);
		writer.WriteSpace();
		PdfColorOperators.WriteScaledInt(writer, width);
		writer.WriteSpace();
		PdfColorOperators.WriteScaledInt(writer, height);
		writer.WriteSpace();
		writer.WriteBytes(PdfOperators.RectangleBytes);
	}

	/// <summary>
	/// Passes 1000 for both width and height to WriteEmbeddedPdf.
	/// </summary>
	public void WriteDocumentContent(PdfWriter writer, PdfName name, int x, int y)
	{
		WriteEmbeddedPdf(writer, name, x, y, 1000, 1000);
	}

	/// <summary>
	/// The matrix [width 0 0 height x y] maps the XObject's unit square onto a width-by-height box
	/// with its lower-left corner at (x, y). The save and restore around it keep that transform
	/// from reaching later content.
	/// </summary>
	public void WriteEmbeddedPdf(PdfWriter writer, PdfName name, int x, int y, int width, int height)
	{
		bool wasInText = EndTextBlock(writer);
		writer.WriteSpace();
		PdfColorOperators.WriteScaledInt(writer, width);
		writer.WriteSpace();
		writer.WriteString("0 0");
		writer.WriteSpace();
		PdfColorOperators.WriteScaledInt(writer, height);
		writer.WriteSpace();
		PdfColorOperators.WriteScaledInt(writer, x);
		writer.WriteSpace();
		PdfColorOperators.WriteScaledInt(writer, y);
		writer.WriteSpace();
		writer.WriteBytes(PdfOperators.ConcatMatrixBytes);
		name.writeAsPDF(writer);
		writer.WriteSpace();
		writer.WriteBytes(PdfOperators.InvokeXObjectBytes);
		RestoreState(writer);
		if (wasInText)
		{
			ReopenTextBlock(writer);
		}
	}

	/// <summary>
	/// Draws the named XObject (an image or a form) with its unit square scaled to width by
	/// height, turned counter-clockwise by the orientation, and placed so that the turned box has
	/// its lower-left corner at (x, y). A valid clip rectangle (left and top are its upper-left
	/// corner, y upward) clips the drawing. All values are in millipoints.
	/// </summary>
	public void DrawXObject(PdfWriter writer, PdfName name, int x, int y, int width, int height, Orientation orientation, xslfo.utils.ClipRect clip)
	{
		// A null name returns before anything is written, so no save state is left needing a
		// restore.
		if (name == null)
		{
			return;
		}
		bool wasInText = EndTextBlock(writer);
		// The clip is set after EndTextBlock's save state, so RestoreState removes it together
		// with the transform.
		if (clip != null && clip.isValid())
		{
			DrawRectangle(writer, clip.left, clip.top - clip.height, clip.width, clip.height);
			writer.WriteSpace();
			writer.WriteBytes(PdfOperators.ClipEndPathBytes);
		}
		int a = width, b = 0, c = 0, d = height, e = x, f = y;
		// Normalizes the angle into 0 to 359; for example, -90 gives ((-90 % 360) + 360) % 360 =
		// 270. Angles that are not a multiple of 90 leave the unrotated matrix.
		switch (((ReferenceOrientationHelper.ToDegrees(orientation) % 360) + 360) % 360)
		{
			case 90:
				// A point (u, v) maps to (x + height - height*v, y + width*u). For example, width
				// 2000, height 1000, x 500 and y 0 cover X 500 to 1500 and Y 0 to 2000.
				a = 0; b = width; c = -height; d = 0; e = x + height; f = y;
				break;
			case 180:
				// Both axes are negated and shifted by width and height, so the box still covers x
				// to x+width and y to y+height.
				a = -width; b = 0; c = 0; d = -height; e = x + width; f = y + height;
				break;
			case 270:
				// A point (u, v) maps to (x + height*v, y + width - width*u), which again puts the
				// lower-left corner at (x, y).
				a = 0; b = -width; c = height; d = 0; e = x; f = y + width;
				break;
		}
		int[] matrix = new int[] { a, b, c, d, e, f };
		foreach (int value in matrix)
		{
			writer.WriteSpace();
			PdfColorOperators.WriteScaledInt(writer, value);
		}
		writer.WriteSpace();
		writer.WriteBytes(PdfOperators.ConcatMatrixBytes);
		name.writeAsPDF(writer);
		writer.WriteSpace();
		writer.WriteBytes(PdfOperators.InvokeXObjectBytes);
		RestoreState(writer);
		if (wasInText)
		{
			ReopenTextBlock(writer);
		}
	}

	/// <summary>
	/// Writes the same matrix as WriteEmbeddedPdf but without save, restore or text-block handling,
	/// so the transform stays in effect for whatever follows.
	/// </summary>
	public void WriteTextMatrix(PdfWriter writer, int x, int y, int width, int height)
	{
		writer.WriteSpace();
		PdfColorOperators.WriteScaledInt(writer, width);
		writer.WriteString(" 0 0 ");
		PdfColorOperators.WriteScaledInt(writer, height);
		writer.WriteSpace();
		PdfColorOperators.WriteScaledInt(writer, x);
		writer.WriteSpace();
		PdfColorOperators.WriteScaledInt(writer, y);
		writer.WriteSpace();
		writer.WriteBytes(PdfOperators.ConcatMatrixBytes);
	}

	/// <summary>
	/// Uses the fixed scale 1000 on both axes with translation (x, y), through the same
	/// transform-concatenation operator.
	/// </summary>
	public void WriteTextScaled(PdfWriter writer, int x, int y)
	{
		writer.WriteSpace();
		PdfColorOperators.WriteScaledInt(writer, 1000);
		writer.WriteString(" 0 0 ");
		PdfColorOperators.WriteScaledInt(writer, 1000);
		writer.WriteSpace();
		PdfColorOperators.WriteScaledInt(writer, x);
		writer.WriteSpace();
		PdfColorOperators.WriteScaledInt(writer, y);
		writer.WriteSpace();
		writer.WriteBytes(PdfOperators.ConcatMatrixBytes);
	}

	/// <summary>
	/// Writes the same operands as WriteTextScaled but ends with the set-text-matrix operator,
	/// which belongs inside a text object.
	/// </summary>
	public void WriteTextScaledTwo(PdfWriter writer, int x, int y)
	{
		writer.WriteSpace();
		PdfColorOperators.WriteScaledInt(writer, 1000);
		writer.WriteSpace();
		writer.WriteString("0 0");
		writer.WriteSpace();
		PdfColorOperators.WriteScaledInt(writer, 1000);
		writer.WriteSpace();
		PdfColorOperators.WriteScaledInt(writer, x);
		writer.WriteSpace();
		PdfColorOperators.WriteScaledInt(writer, y);
		writer.WriteSpace();
		writer.WriteBytes(PdfOperators.SetTextMatrixBytes);
	}

	/// <summary>
	/// Degrees are turned into radians by multiplying by pi/180. The text matrix is [cos sin -sin
	/// cos x y]; for 90 degrees this is about [0 1 -1 0 x y], with cos a tiny nonzero value.
	/// </summary>
	public void ApplyRotationMatrix(PdfWriter writer, float x, float y, float degrees)
	{
		double radians = (double)degrees * 0.017453292519943295;
		float cos = (float)System.Math.Cos(radians);
		float sin = (float)System.Math.Sin(radians);
		writer.WriteSpace();
		PdfColorOperators.WriteFloatValue(writer, cos);
		writer.WriteSpace();
		PdfColorOperators.WriteFloatValue(writer, sin);
		writer.WriteSpace();
		PdfColorOperators.WriteFloatValue(writer, 0f - sin);
		writer.WriteSpace();
		PdfColorOperators.WriteFloatValue(writer, cos);
		writer.WriteSpace();
		PdfColorOperators.WriteFloatValue(writer, x);
		writer.WriteSpace();
		PdfColorOperators.WriteFloatValue(writer, y);
		writer.WriteSpace();
		writer.WriteBytes(PdfOperators.SetTextMatrixBytes);
	}

	/// <summary>
	/// The rectangle gets a negative height, so it runs downward from y. For example, y=10000 and
	/// height=3000 cover 7000 to 10000. The fill color set here is undone by RestoreState.
	/// </summary>
	public void WriteRotatedColorText(PdfWriter writer, int x, int y, int width, int height, ColorValue color)
	{
		bool wasInText = EndTextBlock(writer);
		writer.WriteSpace();
		PdfColorOperators.WriteScaledInt(writer, x);
		writer.WriteSpace();
		PdfColorOperators.WriteScaledInt(writer, y);
		writer.WriteSpace();
		PdfColorOperators.WriteScaledInt(writer, width);
		writer.WriteSpace();
		PdfColorOperators.WriteScaledInt(writer, -height);
		writer.WriteSpace();
		writer.WriteBytes(PdfOperators.RectangleBytes);
		SetNonStrokingColor(writer, color);
		writer.WriteSpace();
		writer.WriteBytes(PdfOperators.FillPathBytes);
		RestoreState(writer);
		if (wasInText)
		{
			ReopenTextBlock(writer);
		}
	}

	/// <summary>
	/// A lineWidth of 0 writes nothing at all, not even the save state. Otherwise a line-to from
	/// the stream's current point is stroked in the given color.
	/// </summary>
	public void WriteColoredText(PdfWriter writer, int x, int y, int lineWidth, ColorValue color)
	{
		if (lineWidth != 0)
		{
			bool wasInText = EndTextBlock(writer);
			writer.WriteSpace();
			PdfColorOperators.WriteScaledInt(writer, x);
			writer.WriteSpace();
			PdfColorOperators.WriteScaledInt(writer, y);
			writer.WriteSpace();
			writer.WriteBytes(PdfOperators.LineToBytes);
			SetRenderMode(writer, lineWidth);
			SetStrokingColor(writer, color);
			writer.WriteSpace();
			writer.WriteBytes(PdfOperators.StrokePathBytes);
			RestoreState(writer);
			if (wasInText)
			{
				ReopenTextBlock(writer);
			}
		}
	}

	/// <summary>
	/// Writes the same begin-text operator as BeginTextBlock. Both set inTextBlock without checking
	/// whether a text object is already open.
	/// </summary>
	private void ReopenTextBlock(PdfWriter writer)
	{
		writer.WriteSpace();
		writer.WriteBytes(PdfOperators.BeginTextBytes);
		inTextBlock = true;
	}

	public void BeginTextBlock(PdfWriter writer)
	{
		writer.WriteSpace();
		writer.WriteBytes(PdfOperators.BeginTextBytes);
		inTextBlock = true;
	}

	/// <summary>
	/// Can be called any number of times; begin-text is written only when no text object is open.
	/// </summary>
	public void EnsureTextBlockOpen(PdfWriter writer)
	{
		if (!inTextBlock)
		{
			writer.WriteSpace();
			writer.WriteBytes(PdfOperators.BeginTextBytes);
			inTextBlock = true;
		}
	}

	/// <summary>
	/// Writes end-text even when inTextBlock is false; CloseTextBlockIfOpen adds the check.
	/// </summary>
	public void CloseTextBlock(PdfWriter writer)
	{
		writer.WriteSpace();
		writer.WriteBytes(PdfOperators.EndTextBytes);
		inTextBlock = false;
	}

	public void CloseTextBlockIfOpen(PdfWriter writer)
	{
		if (inTextBlock)
		{
			CloseTextBlock(writer);
		}
	}

	public float GetCharSpacing()
	{
		return charSpacing;
	}

	public float GetWordSpacing()
	{
		return wordSpacing;
	}

	/// <summary>
	/// Stores the values for the getters only; nothing is written to the stream.
	/// </summary>
	public void SetSpacing(float charSpacing, float wordSpacing)
	{
		this.charSpacing = charSpacing;
		this.wordSpacing = wordSpacing;
	}

	/// <summary>
	/// Writes the stroke operator alone and changes no tracked state.
	/// </summary>
	public void FlushText(PdfWriter writer)
	{
		writer.WriteSpace();
		writer.WriteBytes(PdfOperators.StrokePathBytes);
	}

	/// <summary>
	/// Each of the following Mark methods writes one bare path or painting operator and changes no
	/// tracked state. MarkPathStart writes the same clip operator that DrawXObject uses.
	/// </summary>
	public void MarkClipStart(PdfWriter writer)
	{
		writer.WriteSpace();
		writer.WriteBytes(PdfOperators.ClosePathBytes);
	}

	public void MarkClipEnd(PdfWriter writer)
	{
		writer.WriteSpace();
		writer.WriteBytes(PdfOperators.CloseStrokePathBytes);
	}

	public void MarkPathStart(PdfWriter writer)
	{
		writer.WriteSpace();
		writer.WriteBytes(PdfOperators.ClipEndPathBytes);
	}

	public void MarkPathEnd(PdfWriter writer)
	{
		writer.WriteSpace();
		writer.WriteBytes(PdfOperators.EndPathBytes);
	}

	public void MarkFillEnd(PdfWriter writer)
	{
		writer.WriteSpace();
		writer.WriteBytes(PdfOperators.FillPathBytes);
	}

	public void MarkShapeEnd(PdfWriter writer)
	{
		writer.WriteSpace();
		writer.WriteBytes(PdfOperators.FillPathEvenOddBytes);
	}

	/// <summary>
	/// Adds a line-to and sets the line width, but does not paint, so the caller must stroke
	/// afterwards.
	/// </summary>
	public void SetTextPositionAndSize(PdfWriter writer, int x, int y, int lineWidth)
	{
		writer.WriteSpace();
		PdfColorOperators.WriteScaledInt(writer, x);
		writer.WriteSpace();
		PdfColorOperators.WriteScaledInt(writer, y);
		writer.WriteSpace();
		writer.WriteBytes(PdfOperators.LineToBytes);
		SetRenderMode(writer, lineWidth);
	}

	/// <summary>
	/// Sets the width after the curve and leaves painting to the caller.
	/// </summary>
	public void DrawLineWithWidth(PdfWriter writer, int x, int y, IntPoint control1, IntPoint control2, int lineWidth)
	{
		WriteCurve(writer, x, y, control1, control2);
		SetRenderMode(writer, lineWidth);
	}

	/// <summary>
	/// Ends the curve with the writer's trailer bytes instead of a width change.
	/// </summary>
	public void DrawLine(PdfWriter writer, int x, int y, IntPoint control1, IntPoint control2)
	{
		WriteCurve(writer, x, y, control1, control2);
		writer.WriteTrailerBytes();
	}

	/// <summary>
	/// The operands are control1, control2 and then the end point, the order the curve-to operator
	/// takes: x1 y1 x2 y2 x3 y3.
	/// </summary>
	private void WriteCurve(PdfWriter writer, int x, int y, IntPoint control1, IntPoint control2)
	{
		writer.WriteSpace();
		PdfColorOperators.WriteScaledInt(writer, control1.X);
		writer.WriteSpace();
		PdfColorOperators.WriteScaledInt(writer, control1.Y);
		writer.WriteSpace();
		PdfColorOperators.WriteScaledInt(writer, control2.X);
		writer.WriteSpace();
		PdfColorOperators.WriteScaledInt(writer, control2.Y);
		writer.WriteSpace();
		PdfColorOperators.WriteScaledInt(writer, x);
		writer.WriteSpace();
		PdfColorOperators.WriteScaledInt(writer, y);
		writer.WriteSpace();
		writer.WriteBytes(PdfOperators.CurveToBytes);
	}

	/// <summary>
	/// An empty dash array with phase 0 selects a solid line.
	/// </summary>
	public void WriteDashPattern(PdfWriter writer)
	{
		writer.WriteString(" [] 0 d");
	}

	/// <summary>
	/// The pattern is written verbatim before " d", so the caller must supply both the dash array
	/// and the phase.
	/// </summary>
	public void WriteRawOperator(PdfWriter writer, string pattern)
	{
		writer.WriteSpace();
		writer.WriteString(pattern);
		writer.WriteString(" d");
	}

	/// <summary>
	/// Runs every operation of the area, passing this writer so that each one can call back into
	/// these methods.
	/// </summary>
	public void WriteBlock(PdfWriter writer, GraphicsStateArea area)
	{
		VisitableList operations = area.GetOperations();
		// Fewer than two operations write nothing at all.
		if (operations.Count < 2)
		{
			return;
		}
		bool isNoOperation = false;
		// When the first operation is a NoOperation, no save and restore wrap the block, so its
		// state changes remain in effect afterwards.
		if (operations.PeekFirst() is NoOperation)
		{
			isNoOperation = true;
		}
		bool wasInText = false;
		if (!isNoOperation)
		{
			wasInText = EndTextBlock(writer);
		}
		foreach (PdfOperation item in operations)
		{
			item.execute(writer, this);
		}
		if (!isNoOperation)
		{
			RestoreState(writer);
			if (wasInText)
			{
				ReopenTextBlock(writer);
			}
		}
	}

	/// <summary>
	/// Writes the negated value between spaces, with no operator; for example, 30 gives a space,
	/// -30 and a space. Zero writes nothing.
	/// </summary>
	public void WriteRotation(PdfWriter writer, float value)
	{
		if (!(value == 0f))
		{
			writer.WriteSpace();
			writer.WriteFloat(0f - value);
			writer.WriteSpace();
		}
	}

	/// <summary>
	/// Null is ignored. An Equals match with the cached fill color skips the write, so a repeated
	/// color costs nothing until RestoreState or ClearColors changes the cache.
	/// </summary>
	public void SetNonStrokingColor(PdfWriter writer, ColorValue color)
	{
		if (color != null && (currentFillColor == null || !currentFillColor.Equals(color)))
		{
			ColorWriter.WriteColor(writer, color, nonStrokingColorOperator);
			currentFillColor = color;
		}
	}

	public void SetStrokingColor(PdfWriter writer, ColorValue color)
	{
		if (color != null && (currentStrokeColor == null || !currentStrokeColor.Equals(color)))
		{
			ColorWriter.WriteColor(writer, color, strokingColorOperator);
			currentStrokeColor = color;
		}
	}

	/// <summary>
	/// Sets both current colors and pushes them once, so the stacks start with one entry before any
	/// save state has been written.
	/// </summary>
	protected void InitializeColors(ColorValue color)
	{
		defaultColor = color;
		currentStrokeColor = color;
		currentFillColor = color;
		PushColors();
	}

	public void SetAlternateFill(bool flip)
	{
		flipTextMatrix = flip;
	}

	/// <summary>
	/// Makes the next SetStrokingColor and SetNonStrokingColor write their colors even if they
	/// equal the previous ones.
	/// </summary>
	public void ClearColors()
	{
		currentFillColor = null;
		currentStrokeColor = null;
	}
}
/// <summary>
/// Uses the CMYK color operators and sets no initial colors, so both current colors start null.
/// </summary>
internal class PdfDefaultContentWriter : PdfContentWriter
{
	public PdfDefaultContentWriter()
		: base(PdfOperators.SetCmykNonStrokingBytes, PdfOperators.SetCmykStrokingBytes)
	{
	}
}
/// <summary>
/// Uses the RGB color operators and starts with black as the stroke and fill color, with one entry
/// already on each stack.
/// </summary>
internal class PdfBlackContentWriter : PdfContentWriter
{
	public PdfBlackContentWriter()
		: base(PdfOperators.SetRgbNonStrokingBytes, PdfOperators.SetRgbStrokingBytes)
	{
		InitializeColors(ColorFactory.FromName("black"));
	}
}
/// <summary>
/// Always reports its height as resolved, and returns the stored blockSize without recalculating
/// it.
/// </summary>
internal class PdfTextLine : TextRun, BidiContext
{
	public PdfTextLine(PdfWriter rc, float fontSize, Page page)
		: base(rc, fontSize, page)
	{
	}

	public override HeightSource getHeightSource()
	{
		return HeightSource.RESOLVED;
	}

	public override int recalculateBlockProgressionDimension()
	{
		return blockSize;
	}
}
internal class PdfBlankElement : TextNode
{
	public PdfBlankElement(PdfWriter rc)
		: base(rc)
	{
	}
}
/// <summary>
/// Treated as whitespace. It reports that no content fits in any width, ignores expansion and is
/// written by ObjectWriters.TextWriter.
/// </summary>
internal class PdfWhitespaceElement : TextRun, IWriterProvider
{
	public PdfWhitespaceElement(PdfWriter rc, float fontSize, Page page)
		: base(rc, fontSize, page)
	{
	}

	public override bool willAnyContentFitIn(int mps)
	{
		return false;
	}

	public override bool isWhiteSpace()
	{
		return true;
	}

	public override void expandNonSpacesBy(float increase)
	{
	}

	public override IObjectWriter getWriter()
	{
		return ObjectWriters.TextWriter;
	}
}
internal class PdfDecoratedText : PdfWhitespaceElement
{
	public int WidthScale = 1;

	/// <summary>
	/// A value of 0 means not yet checked, 1 means one of the decoration values matched, and -1
	/// means none matched.
	/// </summary>
	private short decorationState;

	public PdfDecoratedText(PdfWriter rc, float _fs, Page page)
		: base(rc, _fs, page)
	{
		decorationState = 0;
	}

	public override void dumpPosition()
	{
	}

	/// <summary>
	/// Properties 124, 125 and 126 are compared in that order with "underline", "overline" and
	/// "line-through", and the first match sets the state to 1. The result is cached, so property
	/// changes after the first call are not seen.
	/// </summary>
	public override bool shouldCreateTextObject()
	{
		if (decorationState == 0)
		{
			string text = getProperty(124).getString(this);
			if ("underline".Equals(text))
			{
				decorationState = 1;
			}
			else
			{
				text = getProperty(125).getString(this);
				if ("overline".Equals(text))
				{
					decorationState = 1;
				}
				else
				{
					text = getProperty(126).getString(this);
					if ("line-through".Equals(text))
					{
						decorationState = 1;
					}
					else
					{
						decorationState = -1;
					}
				}
			}
		}
		return decorationState == 1;
	}

	public override void calculateWidth(PdfWriter rc, TextRun previousOnLine)
	{
		base.calculateWidth(rc, previousOnLine);
	}

	/// <summary>
	/// Discards the base result and returns startOffset multiplied by WidthScale. For example,
	/// WidthScale 2 turns 1500 into 3000, and the default 1 leaves it unchanged.
	/// </summary>
	public override int recalculateWidth()
	{
		base.recalculateWidth();
		startOffset *= WidthScale;
		return startOffset;
	}
}
/// <summary>
/// Each subclass puts its function entries into the dictionary in addEntries, which writeAsPDF
/// calls just before the base class writes the object.
/// </summary>
internal abstract class PdfFunction : NamedPdfResource
{
	protected VisitableList domainValues;

	protected VisitableList rangeValues;

	protected System.Text.StringBuilder functionDataStream;

	protected abstract void addEntries(PdfWriter rc);

	/// <summary>
	/// Fills the shared NamedPdfResource.DefaultDomain with [0 1] before the first use of any
	/// PdfFunction, so AddDomain has a domain to fall back on.
	/// </summary>
	static PdfFunction()
	{
		NamedPdfResource.DefaultDomain[0] = 0f;
		NamedPdfResource.DefaultDomain[1] = 1f;
	}

	public PdfFunction()
	{
	}

	public override void writeAsPDF(PdfWriter rc)
	{
		addEntries(rc);
		base.writeAsPDF(rc);
	}

	/// <summary>
	/// Writes the explicit Domain list, or [0 1] when none was given, so every function type gets a
	/// Domain entry.
	/// </summary>
	protected internal void AddDomain()
	{
		if (domainValues != null)
		{
			AddFloatList(PdfNames.Domain, domainValues);
		}
		else
		{
			AddFloatArray(PdfNames.Domain, NamedPdfResource.DefaultDomain);
		}
	}

	/// <summary>
	/// The Range entry is omitted entirely when no range was given.
	/// </summary>
	protected void AddRange()
	{
		if (rangeValues != null)
		{
			AddFloatList(PdfNames.Range, rangeValues);
		}
	}

	/// <summary>
	/// The ASCII bytes go into the object's stream, which the base class writes after the
	/// dictionary, setting Length to the bytes it writes. With no data the entry is Length 0 and
	/// no stream follows.
	/// </summary>
	protected void SetNumberFromWriter(PdfWriter writer)
	{
		if (functionDataStream == null)
		{
			addEntry(PdfNames.Length, new PdfInteger(0));
			return;
		}
		byte[] array = PdfStreamWriter.GetAsciiBytes(functionDataStream);
		addEntry(PdfNames.Length, new PdfInteger(array.Length));
		WriteBytes(array);
	}
}
/// <summary>
/// Adds the Encode list and the subfunction list shared by sampled and stitching functions.
/// </summary>
internal abstract class PdfBoundedFunction : PdfFunction
{
	protected VisitableList encodeValues;

	protected VisitableList subFunctions;

	/// <summary>
	/// Writes the Encode entry. With no explicit Encode, it writes [0 1] for each
	/// subfunction, so 3 subfunctions give [0 1 0 1 0 1]. In that case subFunctions must not be
	/// null.
	/// </summary>
	protected void AddEncode()
	{
		if (encodeValues != null)
		{
			AddFloatList(PdfNames.Encode, encodeValues);
			return;
		}
		int count = subFunctions.Size();
		float[] array = new float[count * 2];
		int index = 0;
		for (int i = 0; i < count; i++)
		{
			array[index++] = 0f;
			array[index++] = 1f;
		}
		AddFloatArray(PdfNames.Encode, array);
	}
}
/// <summary>
/// Builds a sampled function (type 0) from sizes, bits per sample, order, encode and decode lists,
/// filters and a data stream.
/// </summary>
internal class PdfSampledFunction : PdfBoundedFunction
{
	protected VisitableList SizeValues;

	protected VisitableList decodeValues;

	protected VisitableList filters;

	protected int bitsPerSample = 1;

	protected int order = 1;

	public PdfSampledFunction(VisitableList domain, VisitableList range, VisitableList size, int bitsPerSample, int order, VisitableList encodes, VisitableList decodes, System.Text.StringBuilder functionDataStream, VisitableList filter)
	{
		SizeValues = size;
		this.bitsPerSample = bitsPerSample;
		this.order = order;
		encodeValues = encodes;
		decodeValues = decodes;
		this.functionDataStream = functionDataStream;
		filters = filter;
		domainValues = domain;
		rangeValues = range;
	}

	protected override void addEntries(PdfWriter rc)
	{
		addEntry(PdfNames.FunctionType, new PdfInteger(0));
		((PdfFunction)this).AddDomain();
		if (SizeValues != null)
		{
			AddFloatList(PdfNames.Size, SizeValues);
		}
		// Encode is written only when explicit values exist, so the per-subfunction default in
		// AddEncode is never used here.
		if (encodeValues != null)
		{
			AddEncode();
		}
		addEntry(PdfNames.BitsPerSample, new PdfInteger(bitsPerSample));
		// Order is written only for 1 or 3; any other value leaves the entry out.
		if (order == 1 || order == 3)
		{
			addEntry(PdfNames.Order, new PdfInteger(order));
		}
		AddRange();
		if (decodeValues != null)
		{
			AddFloatList(PdfNames.Decode, decodeValues);
		}
		// An empty filter list takes the else branch and writes an empty Filter array.
		if (filters != null)
		{
			int count = filters.Size();
			// A single filter is written as a name, and several filters as a list of names.
			if (count == 1)
			{
				string filterName = (string)filters.PeekFirst();
				addEntry(PdfNames.Filter, new PdfName(filterName));
			}
			else
			{
				PdfObjectList filterList = new PdfObjectList();
				foreach (string item in filters)
				{
					filterList.AddItem(new PdfName(item));
				}
				addEntry(PdfNames.Filter, filterList);
			}
		}
		// Called last so that Length and the stream bytes are set after all other entries.
		SetNumberFromWriter(rc);
	}
}
/// <summary>
/// Builds an exponential function (type 2) from C0 and C1 lists and an exponent, with no stream.
/// </summary>
internal class PdfExponentialFunction : PdfFunction
{
	protected VisitableList CZero;

	protected VisitableList COne;

	protected double interpolationExponent = 1.0;

	public PdfExponentialFunction(VisitableList domain, VisitableList range, VisitableList CZero, VisitableList COne, double interpolationExponentN)
	{
		this.CZero = CZero;
		this.COne = COne;
		interpolationExponent = interpolationExponentN;
		domainValues = domain;
		rangeValues = range;
	}

	protected override void addEntries(PdfWriter rc)
	{
		addEntry(PdfNames.FunctionType, new PdfInteger(2));
		AddDomain();
		AddRange();
		AddFloatList(PdfNames.Color0, CZero);
		AddFloatList(PdfNames.Color1, COne);
		// The exponent is written as a real under the key PdfNames.NormalAppearance.
		addEntry(PdfNames.NormalAppearance, new PdfReal(interpolationExponent));
	}
}
/// <summary>
/// Builds a stitching function (type 3). Each subfunction is referenced indirectly rather than
/// embedded.
/// </summary>
internal class PdfStitchingFunction : PdfBoundedFunction
{
	protected VisitableList boundsValues;

	public PdfStitchingFunction(VisitableList domain, VisitableList range, VisitableList functions, VisitableList bounds, VisitableList encodes)
	{
		subFunctions = functions;
		boundsValues = bounds;
		encodeValues = encodes;
		domainValues = domain;
		rangeValues = range;
	}

	protected override void addEntries(PdfWriter rc)
	{
		addEntry(PdfNames.FunctionType, new PdfInteger(3));
		((PdfFunction)this).AddDomain();
		AddRange();
		if (subFunctions != null)
		{
			PdfObjectList functionList = new PdfObjectList();
			foreach (PdfIndirectObject item in subFunctions)
			{
				functionList.AddItem(new PdfIndirectRef(item));
			}
			addEntry(PdfNames.Functions, functionList);
		}
		// Called even when subFunctions is null. With no explicit encode list, AddEncode then
		// needs subFunctions, as its own comment states.
		AddEncode();
		if (boundsValues != null)
		{
			AddFloatList(PdfNames.Bounds, boundsValues);
			return;
		}
		// Without explicit bounds and with no subfunctions, no Bounds entry is written. A single
		// subfunction yields an empty Bounds array.
		if (subFunctions == null || subFunctions.Size() <= 0)
		{
			return;
		}
		int count = subFunctions.Size();
		// There is one bound fewer than there are subfunctions, and bound i is (i + 1)/count. With 4
		// subfunctions the result is [0.25 0.5 0.75].
		float[] array = new float[count - 1];
		for (int i = 0; i + 1 < count; i++)
		{
			array[i] = (float)(i + 1) / (float)count;
		}
		addEntry(PdfNames.Bounds, new PdfFloatArray(array));
	}
}
/// <summary>
/// Builds a PostScript calculator function (type 4). The program text is written as the stream, or
/// Length 0 when it is null.
/// </summary>
internal class PdfPostScriptFunction : PdfFunction
{
	public PdfPostScriptFunction(int theFunctionType, VisitableList domain, VisitableList range, System.Text.StringBuilder functionDataStream)
	{
		this.functionDataStream = functionDataStream;
		domainValues = domain;
		rangeValues = range;
	}

	protected override void addEntries(PdfWriter rc)
	{
		addEntry(PdfNames.FunctionType, new PdfInteger(4));
		AddDomain();
		AddRange();
		SetNumberFromWriter(rc);
	}
}
