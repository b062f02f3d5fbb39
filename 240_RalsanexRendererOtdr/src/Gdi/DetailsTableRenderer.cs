/*
 * Draws the GDI canvases for the OTDR details table: horizontal divider lines for a table layout,
 * a blank canvas sized to the split table container, and a two-frame tab button strip. Each Render
 * overload builds a canvas only when the caller passes a null one, and hands it back through the
 * ref parameter. The tab button renderer paints the unselected and selected frames side by side
 * and exposes one half through LocalCoordinate. GetSplitDetailsTableTabButtonSelectedAnimation
 * relies on that layout: after Render, WorldCoordinate.Width is one button width, so that width is
 * also the offset of the selected frame.
 */
using Ralsanex.Renderer.Canvas;
using Ralsanex.Renderer.Otdr.Interfaces;
using Ralsanex.Renderer.Otdr.Layers.DetailTables;
using Ralsanex.Renderer.Otdr.Properties;
using Ralsanex.Renderer.Animation;
using Ralsanex.Renderer.Layouts.TableLayout;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;

namespace Ralsanex.Renderer.Otdr.Gdi
{
    public class DetailsTableRenderer : CommonRenderer, IDetailsTableRenderer
    {
        #region IRenderer Members

        public void Render(ref Ralsanex.Renderer.Canvas.Canvas canvasParam, TableLayout detailsTableLayer)
        {
            // Leaves canvasParam untouched unless it comes in null and the layer has row styles
            // and a positive width.
            if (canvasParam != null || detailsTableLayer == null || detailsTableLayer.RowStyles == null || detailsTableLayer.ContainerSize.Width <= 0)
            {
                return;
            }

            // The extra scaled pixel keeps room for the bottom divider.
            int height = detailsTableLayer.RowStyles.Sum(rowStyle => rowStyle.Value.Height) + ScaleY(1);
            // A zero or negative total height would give an unusable canvas, so nothing is
            // created.
            if (height <= 0)
            {
                return;
            }
            GdiCanvas canvas = new GdiCanvas(detailsTableLayer.ContainerSize.Width, height, DpiX, DpiY);

            // A divider is drawn at the top edge, then one below each row, giving one more line
            // than there are rows.
            int yPos = 0;
            canvas.Graphics.DrawLine(SELECTION_BORDER_PEN,
                                     0, yPos,
                                     canvas.WorldCoordinate.Width, yPos);
            for (int i = 0; i < detailsTableLayer.RowStyles.Count; i++)
            {
                yPos += detailsTableLayer.RowStyles[i].Height;
                // The last line is lifted one scaled pixel. With rows 20 and 20 and ScaleY(1) = 1,
                // the height is 41 and the lines fall at 0, 20 and 39.
                if (i == detailsTableLayer.RowStyles.Count - 1)
                {
                    yPos -= ScaleY(1);
                }
                canvas.Graphics.DrawLine(SELECTION_BORDER_PEN,
                                         0, yPos,
                                         canvas.WorldCoordinate.Width, yPos);
            }

            canvasParam = canvas;
        }

        public void Render(ref Ralsanex.Renderer.Canvas.Canvas canvasParam, SplitDetailsTableLayer splitDetailsTableLayer)
        {
            if (canvasParam != null || splitDetailsTableLayer == null || splitDetailsTableLayer.ContainerSize.Width <= 0 || splitDetailsTableLayer.ContainerSize.Height <= 0)
            {
                return;
            }

            GdiCanvas canvas = new GdiCanvas(splitDetailsTableLayer.ContainerSize.Width, splitDetailsTableLayer.ContainerSize.Height, DpiX, DpiY);

            canvasParam = canvas;
        }

        public void Render(ref Ralsanex.Renderer.Canvas.Canvas canvasParam, SplitDetailsTableTabButtonLayer splitDetailsTableTabButtonLayer)
        {
            if (canvasParam != null || splitDetailsTableTabButtonLayer == null)
            {
                return;
            }

            // The canvas is twice the button width: the unselected frame takes the left half and
            // the selected frame the right half.
            var size = Scale(SplitDetailsTableTabButtonLayer.SPLIT_DETAILS_TABLE_TAB_BUTTON_SIZE);

            GdiCanvas canvas = new GdiCanvas(size.Width * 2, size.Height, DpiX, DpiY);

            System.Drawing.Image stateImage = null;
            System.Drawing.Image unselectedImage = null;

            // Each image pair holds a white variant for the unselected state and a normal variant
            // for the selected state.
            switch (splitDetailsTableTabButtonLayer.DisplayedImage)
            {
                case SplitDetailsTableTabButtonLayer.ImageToDisplay.Event:
                    stateImage = ScaledImageResources.GetEventsInfo(this);
                    unselectedImage = ScaledImageResources.GetEventsInfoWhite(this);
                    break;

                case SplitDetailsTableTabButtonLayer.ImageToDisplay.FiberSection:
                    stateImage = ScaledImageResources.GetFiberSectionInfo(this);
                    unselectedImage = ScaledImageResources.GetFiberSectionInfoWhite(this);
                    break;
            }

            // One scratch bitmap is reused for both frames. Each DrawStateImage call first fills
            // the whole bitmap with the gradient, so the second frame fully covers the first.
            using (Bitmap buttonBitmap = new Bitmap(size.Width, size.Height))
            {
                buttonBitmap.SetResolution(DpiX, DpiY);
                using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(buttonBitmap))
                {
                    // draw the first frame for unselected tab
                    DrawStateImage(g, buttonBitmap, unselectedImage, RenderingSettings.Default.TabButtonUnselectedGradientColor1, RenderingSettings.Default.TabButtonUnselectedGradientColor2);
                    // The first frame must be copied to the canvas before the bitmap is redrawn
                    // for the second frame.
                    canvas.Graphics.DrawImage(buttonBitmap, 0, 0);

                    // draw the second frame for selected tab
                    DrawStateImage(g, buttonBitmap, stateImage, RenderingSettings.Default.TabButtonSelectedGradientColor1, RenderingSettings.Default.TabButtonSelectedGradientColor2);
                    canvas.Graphics.DrawImage(buttonBitmap, size.Width, 0);
                }
            }

            // adjust the visible portion according to the current state (selected or not)
            Rectangle localCoordinate = canvas.LocalCoordinate;
            // For a 40 by 30 button the canvas is 80 wide, and a selected button shows from x =
            // 40.
            localCoordinate.X = splitDetailsTableTabButtonLayer.Selected ? size.Width : 0;
            localCoordinate.Width = size.Width;
            canvas.LocalCoordinate = localCoordinate;

            // set world coordinate equals the local coordinate
            Rectangle worldCoordinate = canvas.WorldCoordinate;
            // Limiting the world width to one button makes the layer occupy a single button's
            // space on screen.
            worldCoordinate.Width = size.Width;
            canvas.WorldCoordinate = worldCoordinate;

            canvasParam = canvas;
        }

        private void DrawStateImage(System.Drawing.Graphics destGraphics, System.Drawing.Image destImage, System.Drawing.Image stateImage, System.Drawing.Color backColor1, System.Drawing.Color backColor2)
        {
            // The gradient fill comes first and covers the whole destination, so the icon drawn
            // next sits on a clean background.
            DrawTabButtonGradient(destGraphics, destImage, backColor1, backColor2);
            int width = stateImage.Width;
            int height = stateImage.Height;
            // The icon is centered with integer division, so a 24-wide icon on a 40-wide button is
            // drawn at x = 8.
            destGraphics.DrawImage(stateImage, (destImage.Width - width) / 2, (destImage.Height - height) / 2);
        }

        private void DrawTabButtonGradient(System.Drawing.Graphics g, System.Drawing.Image stateImage, System.Drawing.Color color1, System.Drawing.Color color2)
        {
            // The gradient runs left to right across the full size of the image it is given.
            using (LinearGradientBrush linearBrush = new LinearGradientBrush(new Rectangle(0, 0, stateImage.Width, stateImage.Height), color1, color2, LinearGradientMode.Horizontal))
            {
                g.FillRectangle(linearBrush, linearBrush.Rectangle);
            }
        }

        public Ralsanex.Renderer.Animation.Animation GetSplitDetailsTableTabButtonSelectedAnimation(SplitDetailsTableTabButtonLayer splitDetailsTableTabButtonLayer)
        {
            if (splitDetailsTableTabButtonLayer == null)
            {
                return null;
            }

            // Only a Canvas2D layer can be animated. Any other canvas, or none, gives a null
            // animation.
            Canvas2D canvas = splitDetailsTableTabButtonLayer.Canvas as Canvas2D;
            if (canvas == null)
            {
                return null;
            }

            // two frames - original state image on the left half; selected state image on the right half
            TextureAnimationFrame frame;
            // The offset reuses WorldCoordinate.Width, which Render set to one button width, so
            // the rectangle selects the right-hand selected frame.
            if (splitDetailsTableTabButtonLayer.Selected)
            {
                frame = new TextureAnimationFrame(new Rectangle(canvas.WorldCoordinate.Width, 0, canvas.WorldCoordinate.Width, canvas.WorldCoordinate.Height),
                                                                1);
            }
            else
            {
                frame = new TextureAnimationFrame(new Rectangle(0, 0, canvas.WorldCoordinate.Width, canvas.WorldCoordinate.Height),
                                                                1);
            }

            // The animation holds a single frame, so it jumps straight to the half that matches
            // the current Selected state.
            return new TextureAnimation(splitDetailsTableTabButtonLayer,
                                        new List<TextureAnimationFrame>(){frame});
        }

        #endregion
    }
}
