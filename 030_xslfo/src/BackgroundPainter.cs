/*
 * Paints a block's background colour and image. configure must run first: it records the block,
 * its layout info, its parent and the list that receives image areas, and paintBackground reads
 * all of these. paintBackground skips a block that has neither a visible colour nor an image, then
 * paints the colour. For the image it resolves the position and repeat mode and hands each tile to
 * placeImage, which drops tiles wholly outside the block and appends the rest to that list,
 * clipped to the block.
 */
using xslfo;
using System;
using torbera.logging;
using xslfo.properties;
using xslfo.utils;

internal partial class BackgroundPainter : BackgroundPainterBase {
	private VisitableList parentAreas;
	public BackgroundPainter( PdfWriter rc){
		RenderContextBase = rc;
	}
	
	public void configure( FormattingObject child, FormattingObject parent, CellBorders area, LayoutBlock notifyLM, VisitableList parentAreas ) {
		CurrentBlock = child;
		if (CurrentBlock != null) {
			BlockTraits = CurrentBlock.getBorderSet();
		}
		LayoutInfo = area;
		this.parentAreas = parentAreas;
		ParentBlock = parent;
		StyleContext = notifyLM;
	}

	/// <summary>
	/// risk is stored as StartOffset before initialisePositioning runs, and the two-argument
	/// overload passes 0. A colour counts as absent when StartColor is null or transparent.
	/// </summary>
	public void paintBackground( PdfWriter rc, FormattingObject b, bool parentAreaGenerated, int risk){
		bool hasBackgroundColour = true;
		bool hasBackgroundImage = true;
		if ( ( LayoutInfo.StartColor == null || LayoutInfo.StartColor.IsTransparent())) {
			hasBackgroundColour = false;
		}
			Property pc = CurrentBlock.getProperty( 28 /*background-image*/);
		if (pc.isNone()) {
			hasBackgroundImage = false;
		}
		if (( ! hasBackgroundColour ) && (! hasBackgroundImage ) ) {
			return ;
		}

		StartOffset = risk;
		this.initialisePositioning();
		if (hasBackgroundColour) {
			this.paintBackgroundColour( rc, b.getPageNumber() );
		}
		if (hasBackgroundImage) {
			this.paintBackgroundImage( rc, pc, b.getPageNumberPlus1()  );
		}
	}
	public void paintBackground( PdfWriter rc, FormattingObject b, bool parentAreaGenerated ){
		this.paintBackground( rc, b, parentAreaGenerated, 0 );
	}
	/// <summary>
	/// A value not in url(...) form is wrapped, so a.png becomes url(a.png). A value that still
	/// fails to parse, or that already starts with url( but fails, is logged and skipped.
	/// </summary>
	private void paintBackgroundImage( PdfWriter rc, Property p, int backreference ) {
		if (p == null) return;
		if (p.isNone()) return;
		int page = -1;
		// Property 268 is read as an integer only when specified, and a failed read keeps -1;
		// either way the value is passed to LoadImage.
		if ( CurrentBlock.isPropertySpecified((short) 268  ) ) {
		try {
			page = CurrentBlock.getProperty( 268  ).getInteger();
		} catch ( Exception ){
		}
		}
		String pvalue = p.getString( CurrentBlock );
		// check if url(...) - if not, wrap in
		String imageFile = pvalue;
		RegexMatcher ae = RegexFactory.CreateMatcher( "^url\\(\\s*(['|\"]?)(.*)\\1\\s*\\)$");
		if (ae.IsMatch(imageFile) == false ) {
			if ( (imageFile != null) && (!(imageFile.StartsWith("url("))) ) {
			imageFile = "url(" + imageFile + ")";
			if (ae.IsMatch(imageFile) == false ) { 
				Logger.getLogger().warning("background image '" + pvalue + "' cannot be parsed" );
				return;
			} 
			} else {
				Logger.getLogger().warning("background image '" + pvalue + "' cannot be parsed" );
				return;
			}
		}
		
		RegexMatchResult af = ae.Match(imageFile);
		// Group 2 is the text inside the optional quotes, so url('a.png') yields a.png. A null
		// image from LoadImage ends painting without a message.
		imageFile = af.GetGroup(0,2);
		LoadedImage image = RenderContextBase.LoadImage(imageFile, page, null);
		if (image == null) {
			return;
		}
		
		Property _horizProp = CurrentBlock.getProperty( 30 /*background-position-horizontal*/ );
		Property _vertProp = CurrentBlock.getProperty( 31 /*background-position-vertical*/ );
		Property _repeat = CurrentBlock.getProperty( 29 /*background-repeat*/ );
		String _HPos = _horizProp.getString( CurrentBlock );
		String _VPos = _vertProp.getString( CurrentBlock );
		String _repeating = _repeat.getString( CurrentBlock );
		int width = image.getWidth();
		int height = image.getHeight();
		int x = 0;
		int y = 0;
		// The box is the block's width and depth less the edge offsets. For example, with boxWidth
		// 1000 and image width 200, center gives x = 500 - 100 = 400 and right gives 800.
		int boxWidth = CurrentBlock.startOffset - LeftOffset - this.RightOffset;
		int boxHeight = CurrentBlock.blockSize - TopOffset - BottomOffset;
		if ("left".Equals( _HPos ) || "0%".Equals( _HPos ) ) {
			x = 0;			
		} else if ("center".Equals( _HPos ) || "50%".Equals( _HPos ) ) {
			x = (boxWidth/2) - ( width /2);
		} else if ("right".Equals( _HPos ) ) {
			x = boxWidth - width;
		} else {
			// Other horizontal values are evaluated against a scratch parent whose startOffset is
			// the free width, so a block 1000 wide with an image 200 wide gives 800. With no free
			// width, x stays 0.
			int left = CurrentBlock.startOffset - width;
			if (left > 0) {
			FormattingObject measured = new TextRun( RenderContextBase, 0, RenderContextBase.GetCurrentPage() );
			FormattingObject parentArea = new TextRun( RenderContextBase, 0, RenderContextBase.GetCurrentPage() );
			measured.setParent( parentArea );
			parentArea.startOffset = left;
			x = _horizProp.getMps( measured );
			}
			 
		}
		if ("top".Equals( _VPos ) || "0%".Equals( _VPos ) ) {
			y = 0;			
		} else if ("center".Equals( _VPos ) || "50%".Equals( _VPos ) ) {
			y = (boxHeight/2) - ( height /2);
		} else if ("bottom".Equals( _VPos ) ) {
			y = boxHeight - height;
		} else {
			int top = CurrentBlock.blockSize - height;
			if (top > 0) {
			FormattingObject measured = new TextRun( RenderContextBase, 0, RenderContextBase.GetCurrentPage() );
			FormattingObject parentArea = new TextRun( RenderContextBase, 0, RenderContextBase.GetCurrentPage() );
			measured.setParent( parentArea );
			parentArea.startOffset = top;
			y = _vertProp.getMps( measured );
			}
		}
		// background-repeat="repeat  | repeat-x | repeat-y | no-repeat"
		if ("repeat-y".Equals( _repeating ) ) {
			// print x once, then y repeatedly
			y = 0;
			// Tiles start at 0 on the repeated axis, ignoring the computed position there, and
			// continue while the start lies inside the block. A 300-high image in a 1000-deep
			// block is placed at 0, 300, 600 and 900.
			while (y < CurrentBlock.blockSize) {
				this.placeImage( rc, image, x + LeftOffset, y + TopOffset, backreference );
				y += height;
			}
			return;
		}
		if ("repeat-x".Equals( _repeating ) ) {
			// print by repeatedly printing x
			x = 0;
			while (x < CurrentBlock.startOffset) {
				this.placeImage( rc, image, x + LeftOffset, y + TopOffset, backreference );
				x += width;
			}
			return;
		} 
		if ("repeat".Equals( _repeating ) ) {
			// print x and y repeatedly
			y = 0;
			while (y < CurrentBlock.blockSize) {
				x = 0;
				while (x < CurrentBlock.startOffset) {
					this.placeImage( rc, image, x + LeftOffset, y + TopOffset, backreference );
					x += width;
				}		
				y += height;
			}
			return;
		}
		// default no repeat
		this.placeImage( rc, image, x + LeftOffset, y + TopOffset, backreference );		
		}
	private void preloadImage(string filename, int safetyNet){	
		RenderContextBase.LoadImage(filename, safetyNet, null);
	}
	/// <summary>
	/// xx is added to the block's xPosition and yy is subtracted from its yPosition, and the area's
	/// own yPosition sits one image height lower still. Tiles entirely left of, right of, above or
	/// below the block are dropped before any area is built.
	/// </summary>
	private void placeImage( PdfWriter rc, LoadedImage image, int xx, int yy, int backreference ){
			int x1 = CurrentBlock.xPosition + xx;
			int y0 = CurrentBlock.yPosition - yy;
			if ((xx + image.getWidth() < 0)) return;
			if ( xx > CurrentBlock.startOffset) return;
			if ( (yy + image.getHeight() < 0)) return;
			if ( yy > CurrentBlock.blockSize) return;
			InlineWordArea imageArea = new InlineWordArea( rc );
			imageArea.xPosition = x1;
			imageArea.yPosition = y0 - image.getHeight();
			imageArea.blockSize = image.getHeight();
			imageArea.startOffset = image.getWidth();
			imageArea.pageBase = backreference;
			imageArea.SetHeight( image.getHeight() );
			imageArea.SetWidth( image.getWidth() );
			imageArea.SetImageSource( image );
			ClipRect cr = new ClipRect();
			cr.width = CurrentBlock.startOffset;
			cr.height = CurrentBlock.blockSize;
			cr.top = CurrentBlock.yPosition;
			cr.left = CurrentBlock.xPosition;
			imageArea.SetClipRect( cr );
			parentAreas.Add( imageArea );

	}
}
