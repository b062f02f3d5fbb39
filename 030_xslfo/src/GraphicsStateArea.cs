/*
 * Records drawing operations in call order into one list, which the object from getWriter later
 * writes out. Most methods return the area itself so calls can be chained. The color and
 * line-width setters skip unchanged values. A color change first closes the open run with a marker
 * and then moves back to the last point.
 */
using System;
using System.Diagnostics;

/// <summary>
/// Area that records a sequence of graphics operations.
/// </summary>
class GraphicsStateArea : PositionedArea, IWriterProvider
{
	int deferredX;
	int deferredY;
	bool hasDeferredPosition;

	/// <summary>
	/// These hold the last position set through SetPosition, shiftPosition or SetSecondaryPosition,
	/// which is what IsAtPosition compares against. secondaryState turns true when a PointOperation
	/// is added and stays true until ClearSecondaryState.
	/// </summary>
	private int currentX = 0, currentY = 0;
	private bool secondaryState = false;
	private int lineWidth = 0;
	ColorValue fillColor;
	ColorValue strokeColor;

	VisitableList operations = new VisitableList();
	int bpdStart = 0, bpdEnd = 0;
	
	public GraphicsStateArea(PdfWriter rc, int prior) : base(rc)
	{
		// prior is stored in the inherited pageBase field.
		pageBase = prior;
	}

	public int GetLineWidth() 
	{
		return lineWidth;
	}
	
	/// <summary>
	/// With no earlier fill color, only the color operation is added. On a real change, the run is
	/// ended with FillEndMarker, and the list is searched backward for the latest PointOperation;
	/// if one is found, a MoveToOperation at its coordinates restarts drawing there. The value goes
	/// through StrokeColorOperation, and an equal color adds nothing.
	/// </summary>
	public GraphicsStateArea SetFillColor(ColorValue color)
	{
		if (fillColor == null || !fillColor.Equals(color))
		{
			if (fillColor != null)
			{
				operations.Add(GraphicsOperations.FillEndMarker);
				int i = operations.Count-1;
				PointOperation n = null;
				for (; i>=0; i--) 
				{
					if (operations[i] is PointOperation) 
					{
						n = (PointOperation) operations[i];
						break;
					}
				}
				if (n != null) 
				{
					operations.Add(new MoveToOperation(n.X() ,n.Y() )); 
				}
			}
			operations.Add(new StrokeColorOperation(color));
			fillColor = color;
		}
		return this;
	}

	/// <summary>
	/// Mirrors SetFillColor, but ends the run with StrokeEndMarker and records the value through
	/// FillColorOperation.
	/// </summary>
	public GraphicsStateArea SetStrokeColor(ColorValue color)
	{
		if (strokeColor == null || !strokeColor.Equals(color))
		{
			if (strokeColor != null) 
			{
				operations.Add(GraphicsOperations.StrokeEndMarker);
				int i = operations.Count-1;
				PointOperation n = null;
				for (; i>=0; i--) 
				{
					if (operations[i] is PointOperation) 
					{
						n = (PointOperation) operations[i];
						break;
					}
				}
				if (n != null) 
				{
					operations.Add(new MoveToOperation(n.X() ,n.Y() )); 
				}
			}
			operations.Add(new FillColorOperation(color));
			strokeColor = color;
		}
		return this;
	}

	public void DeferPosition(int _x, int _y)
	{
		deferredX = _x;
		deferredY = _y;
		hasDeferredPosition = true;
	}

	/// <summary>
	/// Applies the deferred position once through shiftPosition. The flag is cleared first, so a
	/// second call adds nothing, and a DeferPosition made before the flush replaces the stored
	/// values.
	/// </summary>
	public void FlushDeferredPosition()
	{
		if (hasDeferredPosition) 
		{
			hasDeferredPosition = false;
			this.shiftPosition(deferredX, deferredY);
		}
	}

	public GraphicsStateArea ClearSecondaryState()
	{
		operations.Add(GraphicsOperations.SecondaryEndMarker);
		secondaryState = false;
		return this;
	}
	
	/// <summary>
	/// Only a change adds a LineWidthOperation; because lineWidth starts at 0, SetLineWidth(0) on a
	/// new area records nothing.
	/// </summary>
	public GraphicsStateArea SetLineWidth(int fontNumber)
	{
		if (fontNumber != lineWidth)
		{
			lineWidth = fontNumber;
			operations.Add(new LineWidthOperation(fontNumber));
		}
		return this;
	}

	public GraphicsStateArea SetPosition(int x, int y)
	{
		operations.Add(new MoveToOperation(x, y));
		currentX = x;
		currentY = y;
		return this;
	}

	public GraphicsStateArea AddRectangle(int x, int y, int lineWidth, int lineColour)
	{
		// The coordinates reach RectangleOperation in the order y, then x.
		operations.Add(new RectangleOperation(y, x, lineWidth, lineColour));
		return this;
	}

	public GraphicsStateArea SetPosition(IntPoint p)
	{
		operations.Add(new MoveToOperation(p.X, p.Y));
		currentX = p.X;
		currentY = p.Y;
		return this;
	}

	public GraphicsStateArea shiftPosition(int _x, int _y)
	{
		operations.Add(new PointOperation(_x, _y));
		currentX = _x;
		currentY = _y;
		secondaryState = true;
		return this;
	}

	public GraphicsStateArea AddStartMarker()
	{
		operations.Add(GraphicsOperations.StartMarker);
		return this;
	}

	public GraphicsStateArea AddFillStartMarker()
	{
		operations.Add(GraphicsOperations.FillStartMarker);
		return this;
	}

	public GraphicsStateArea AddStrokeStartMarker()
	{
		operations.Add(GraphicsOperations.StrokeStartMarker);
		return this;
	}

	public GraphicsStateArea SetSecondaryPosition(IntPoint p)
	{
		operations.Add(new PointOperation(p.X, p.Y));
		currentX = p.X;
		currentY = p.Y;
		secondaryState = true;
		return this;
	}

	public bool IsAtPosition(int x, int y)
	{
		return currentX == x && currentY == y;
	}

	public bool UsesSecondaryState()
	{
		return secondaryState;
	}
	
	public VisitableList GetOperations()
	{
		// Returns the live list, not a copy, so changes the caller makes alter what gets written.
		return operations;
	}

	public int GetOperationCount()
	{
		return operations.Count;
	}

	public GraphicsStateArea AddFillEndMarker()
	{
		operations.Add(GraphicsOperations.FillEndMarker);
		return this;
	}

	public GraphicsStateArea AddStrokeEndMarker()
	{
		operations.Add(GraphicsOperations.StrokeEndMarker);
		return this;
	}

	public GraphicsStateArea AddClipEndMarker()
	{
		operations.Add(GraphicsOperations.ClipEndMarker);
		return this;
	}

	public override void recalcOwnBPDAfterLockCheck(PdfWriter rc) {
		// bpdStart and bpdEnd are private and never reassigned, so blockSize becomes 0 - 0 = 0.
		blockSize = bpdEnd-bpdStart;
	}

	public override void positionObjectsOnPage(Page page) {
		xPosition += offsetX;
		yPosition -= offsetY;
	}

	public override void dumpPosition() {
		Trace.IndentLevel++;
		Trace.IndentLevel--;
	}

	public GraphicsStateArea AddFlushMarker()
	{
		operations.Add(GraphicsOperations.FlushMarker);
		return this;
	}

	public GraphicsStateArea AddCloseMarker()
	{
		operations.Add(GraphicsOperations.CloseMarker);
		return this;
	}


	public IObjectWriter getWriter() {
		return WriterProvider.Instance();
	}

}
