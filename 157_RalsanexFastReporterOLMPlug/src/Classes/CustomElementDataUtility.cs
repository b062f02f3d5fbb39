/*
 * Picks, validates, stores and reloads the icons of custom elements. GetImagePath opens a file
 * dialog that starts in the folder chosen last, in the shared custom element folder or in the
 * user's documents, and accepts only 54×54 PNG files. CustomElementsDataFromImage turns an Image
 * into PNG bytes held as a single entry named "Icon", and GetImageFromData turns such bytes back
 * into an Image. GetElementIcon maps an element type string to a default icon file in the same
 * folder that GetCustomElementPath gives the dialog. ResizeImage scales an image for display.
 */
namespace Ralsanex.FastReporter.OLMPlug.Classes
{
    using System;
    using System.Collections.ObjectModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Windows.Forms;

    using HostApplication;

    using Olm;

    using FastReporter.iOLM;
    using OlmPlug;
    using OlmPlug.Properties;
    
    /// <summary>
    /// Custom element utility class
    /// </summary>
    internal static class CustomElementDataUtility
    {       
        /// <summary>
        /// display the dialog to select a new icon for a custom element
        /// </summary>
        /// <returns>icon file path</returns>
        internal static string GetImagePath()
        {
            //To store imagefilepath
            string iconPath = string.Empty;

            // Only one existing file can be chosen, so FileName below always names a single file
            // on disk.
            OpenFileDialog fileDialog = new OpenFileDialog
                                            {
                                                Filter = iOLM.Properties.Resources.PngFileFilter,
                                                CheckFileExists = true,
                                                Multiselect = false
                                            };

            // The folder chosen last takes priority; with none set yet, the shared custom element
            // folder is used if it exists, and the user's documents folder otherwise.
            if (string.IsNullOrEmpty(Settings.Default.CustomElementIconLocation))
            {
                string customElementPath = GetCustomElementPath();
                if (Directory.Exists(customElementPath))
                {
                    fileDialog.InitialDirectory = customElementPath;
                }
                else
                {
                    fileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }
            }
            else
            {
                fileDialog.InitialDirectory = Settings.Default.CustomElementIconLocation;
            }

            // A cancelled dialog skips validation, so an empty path is returned.
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The image is opened only to check it and is disposed at once; callers get
                    // the path, not the image.
                    using (Image image = Image.FromFile(fileDialog.FileName))
                    {
                        //Check whether it is a png and with valid size
                        if (image.RawFormat.Equals(ImageFormat.Png) &&
                                image.Size.Height == 54 &&
                                image.Size.Width == 54)
                        {
                            // Only an exact 54×54 PNG is accepted. For example, a 64×64 PNG gets
                            // the size message, and a JPEG gets the format message whatever its
                            // size.
                            iconPath = fileDialog.FileName;
                            // The folder is kept in the in-memory settings, so the next call opens
                            // the dialog there.
                            Settings.Default.CustomElementIconLocation = Path.GetDirectoryName(fileDialog.FileName);
                        }
                        else 
                        {
                            // Format is checked before size, so a file that fails both only
                            // reports the format.
                            if (!image.RawFormat.Equals(ImageFormat.Png))
                            {
                                MessageBox.Show(iOLM.Properties.Resources.MessageUnSupporterdFormat, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);    
                            }
                            else
                            {
                                MessageBox.Show(iOLM.Properties.Resources.MessageUnSupporterdImageSize, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);   
                            }
                        }
                    }
                }
                catch
                {
                    // Files that Image.FromFile cannot decode end here, and an empty path is
                    // returned.
                    MessageBox.Show(iOLM.Properties.Resources.Message_InvalidImage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            // An empty string means no valid icon was chosen; callers should test for it rather
            // than for null.
            return iconPath;
        }


        /// <summary>
        /// Gets custom element folder
        /// </summary>
        /// <returns>custom element folder</returns>
        private static string GetCustomElementPath()
        {
            // The path depends only on whether the host reports a physical PC; callers get the
            // same folder for both the dialog start and default icons. The folder is the common
            // application data's (C:\ProgramData on Windows, /usr/share under Mono).
            string commonApplicationData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            string customElementPath = Path.Combine(commonApplicationData, "Dorlerex", "FastReporter3", "Custom Elements");
            // When the host does not report a physical PC, the path is replaced by a different
            // folder under the same common data root.
            if (!PlatformDetectionService.GetInstance().OnPhysicalPc)
            {
                customElementPath = Path.Combine(commonApplicationData, "Ralsanex", "FastReporter3", "Custom Elements");
            }
            return customElementPath;
        }

        /// <summary>
        /// CustomElementsDataFromImage
        /// </summary>
        /// <param name="image">image</param>
        /// <returns>custom element data</returns>
        internal static CustomElementDataCollection CustomElementsDataFromImage(Image image)
        {
            // A null image gives an empty collection, not null.
            CustomElementDataCollection customElementDataCollection = new CustomElementDataCollection();
            if (image != null)
            {
                // The one entry is named "Icon" and holds the image saved as PNG bytes.
                CustomElementData customElementData = new CustomElementData { Name = "Icon", Data = GetDataFromImage(image) };

                ((Collection<CustomElementData>)customElementDataCollection).Add(customElementData);
            }

            return customElementDataCollection;
        }

        /// <summary>
        /// Get PNG data from an image
        /// </summary>
        /// <param name="value">image</param>
        /// <returns>byte array</returns>
        private static byte[] GetDataFromImage(Image value)
        {
            // This null check is never reached from CustomElementsDataFromImage, which only calls
            // with a non-null image.
            if (value == null)
            {
                return null;
            }

            byte[] buffer;
            using (MemoryStream ms = new MemoryStream())
            {
                // The image is saved as PNG whatever format it was loaded from, so the stored
                // bytes are always PNG.
                value.Save(ms, ImageFormat.Png);
                buffer = ms.ToArray();
            }

            return buffer;
        }

        /// <summary>
        /// GetElementIcon
        /// </summary>
        /// <param name="customElementType">custom element type</param>
        /// <returns>icon location</returns>
        internal static string GetElementIcon(string customElementType)
        {
            // Any type that matches none of the checks below falls back to Default.png.
            string fileName = "Default.png";
            // Types are compared by exact, case-sensitive string equality with the resource texts.
            if (customElementType == iOLM.Properties.Resources.ElementType_Connector)
            {
                fileName = "Connector.png";
            }
            else if (customElementType == iOLM.Properties.Resources.ElementType_Splice)
            {
                fileName = "Splice.png";
            }
            else if (customElementType == iOLM.Properties.Resources.Coupler)
            {
                fileName = "Coupler.png";
            }
            else if (customElementType == iOLM.Properties.Resources.ElementType_Splitter)
            {
                fileName = "Splitter.png";
            }
            else if (customElementType == iOLM.Properties.Resources.UnbalancedSplitter || customElementType == iOLM.Properties.Resources.Element_Type_UnbalancedSplitter)
            {
                fileName = "Unbalanced Splitter Through Port.png";
            }

            // The result is only a path, and whether the file exists is not checked. For example,
            // a splitter type gives the custom element folder joined with "Splitter.png".
            return Path.Combine(GetCustomElementPath(), fileName);
        }

        /// <summary>
        /// Get Image from BLOB
        /// </summary>
        /// <param name="data">image data</param>
        /// <returns>Image</returns>
        internal static Image GetImageFromData(byte[] data)
        {
            // Null data gives null, as do bytes that cannot be decoded below.
            if (data == null)
            {
                return null;
            }

            // Stays null if decoding throws, since the catch leaves it unchanged.
            Image image = null;
            try
            {
                using (MemoryStream ms = new MemoryStream(data))
                using (Bitmap source = new Bitmap(ms))
                {
                    // The bitmap is copied before its stream is disposed, as GDI+ may need the
                    // stream for the decoded bitmap's lifetime.
                    image = new Bitmap(source);
                }
            }
            catch
            {
            }

            return image;
        }

        /// <summary>
        /// resize the image
        /// </summary>
        /// <param name="image">image to resize</param>
        /// <param name="width">new image iwidth</param>
        /// <param name="height">new image height</param>
        /// <returns>resized image</returns>
        internal static Bitmap ResizeImage(Image image, int width, int height)
        {
            // Width and height must be positive, as Bitmap rejects zero or negative sizes; the
            // aspect ratio is not kept, so a 54×54 image resized to 32×16 is squashed.
            Rectangle destRect = new Rectangle(0, 0, width, height);
            Bitmap destImage = new Bitmap(width, height);

            // Copying the source DPI keeps the new bitmap's physical size in line with the pixel
            // size it was given.
            destImage.SetResolution(image.HorizontalResolution, image.VerticalResolution);

            using (Graphics graphics = Graphics.FromImage(destImage))
            {
                // SourceCopy writes the source pixels over the destination instead of blending
                // them, and the high-quality settings that follow trade speed for smoother
                // scaling.
                graphics.CompositingMode = CompositingMode.SourceCopy;
                graphics.CompositingQuality = CompositingQuality.HighQuality;
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.SmoothingMode = SmoothingMode.HighQuality;
                graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;

                using (ImageAttributes wrapMode = new ImageAttributes())
                {
                    // Mirroring edge pixels stops bicubic sampling past the border from blending
                    // in transparent pixels, which would give faint halos along the edges.
                    wrapMode.SetWrapMode(WrapMode.TileFlipXY);
                    // The whole source, in pixels, is stretched onto the full destination
                    // rectangle.
                    graphics.DrawImage(image, destRect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, wrapMode);
                }
            }

            return destImage;
        }
    }
}
