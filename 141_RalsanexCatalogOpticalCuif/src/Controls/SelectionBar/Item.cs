/*
 * Describes one selection bar entry: its text, enabled and disabled bitmaps, visibility, enable
 * state and a free Tag. CurrentBitmap picks which bitmap to draw from the enable state.
 */
using System;
using System.Drawing;

namespace Ralsanex.Catalog.Optical.Cuif.Controls.SelectionBar
{
    public class Item
    {
        /// <summary>
        /// New items start visible and enabled.
        /// </summary>
        public Item()
        {
            this.IsVisible = true;
            this.Enable = true;
        }
        public String Text { get; set; }
        public Bitmap BitmapEnabled { get; set; }
        public Bitmap BitmapDisabled { get; set; }
        public Bitmap CurrentBitmap 
        { 
            get
            {
                if (!this.Enable)
                {
                    // A disabled item with no disabled bitmap falls back to BitmapEnabled, so it
                    // still shows an image.
                    if (BitmapDisabled == null)
                        return BitmapEnabled;
                    else
                        return BitmapDisabled;
                }
                return BitmapEnabled;
            }
        }
        public Boolean IsVisible { get; set; }
        public object Tag { get; set; }
        public bool Enable { get; set; }
    }
}
