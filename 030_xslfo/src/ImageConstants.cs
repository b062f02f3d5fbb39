/*
 * Turns an image reference or inline SVG text into a LoadedImage. LoadImage reads the raw bytes
 * through ReadImageBytes, picks a loader by sniffing the leading bytes, and passes the stored dpi
 * to loaders that support sizing. It then runs the loader with the user agent's PNG-to-JPEG
 * setting. ReadImageBytes resolves the reference, in order, as a web or file URL, an embedded
 * resource, a data URL, a local file, or a path relative to the renderer's base URIs. It logs
 * failures rather than throwing them.
 */
using System.Drawing.Imaging;
using System.IO;
using System.Net;

using torbera.exceptions;
using torbera.logging;
using xslfo.collections;

internal class ImageConstants {
    /// <summary>
    /// References that start with this prefix are read with LoadFromResource instead of from disk
    /// or the network.
    /// </summary>
    static public string ResourcePrefix = "resource:";

    private GenericMap rawAttributes;
    private float  quality  = 100;
    /// <summary>
    /// Handed to loaders that implement ImageSizing before Load runs.
    /// </summary>
    private int    dpi = 0;

    public ImageConstants(float quality, int dpi,  GenericMap rawAttributes){
        this.quality = quality;
        this.dpi = dpi;
        this.rawAttributes = rawAttributes;
    }

    /// <summary>
    /// Returns null for a blank name, for no bytes, or when no loader matches. Any exception from
    /// reading or loading is logged and rethrown as TORBERAException.
    /// </summary>
    public LoadedImage LoadImage(PdfWriter rc, string imageFileName){
        if (imageFileName == null || imageFileName.Trim().Length == 0){
            Logger.getLogger().warning("250 Image tag has missing file-name attribute ");
            return null;
        }

        try{
            byte[] imageData = ReadImageBytes(rc, imageFileName);
            if (imageData == null || imageData.Length == 0){
                return null;
            }
            ImageLoader loader = null;
            // Binary formats are tried in the order JPEG, PNG, GIF, BMP, TIFF, and the first
            // matching signature wins; SVG is considered only when none of them matches.
            if (JpegImage.IsJpegData(imageData)){
                loader = new JpegImage(imageData, imageFileName);
            }
            else if (PngImageReader.HasPngSignature(imageData)){
                loader = new PngImageReader(imageData, imageFileName);
            }
            else if (GifImage.IsGifSignature(imageData)){
                loader = new GifImage(imageData, imageFileName);
            }
            else if (BmpImage.IsBmpData(imageData)){
                loader = new BmpImage(imageData, imageFileName);
            }
            else if (TiffImage.IsTiffData(imageData)){
                loader = new TiffImage(imageData, imageFileName);
            }else{
                bool doVectorRendering = rc.GetUserAgent().SVGUseVectorRendering;
                Logger.getLogger().info("UserAgent.SVGUseVectorRendering=" + doVectorRendering);
                // With vector rendering off, SVG goes to SvgImageLoader if the bytes look like
                // SVG; with it on, SvgImagePlugin is used if it accepts the name and bytes. If
                // neither applies, no loader is chosen, a severe message is logged and null is
                // returned.
                if(!doVectorRendering){
                    if(SvgImageLoader.IsSvgData(imageData)){
                        loader = new SvgImageLoader(imageData, imageFileName);
                    }
                }else{
                    if(SvgImagePlugin.CanHandle(rc,imageFileName, imageData)){
                        loader = new SvgImagePlugin(imageData, imageFileName);
                    }
                }
            }
            if (loader != null){
                // Only loaders that implement ImageSizing receive the dpi; others load at their
                // own size.
                if (loader is  ImageSizing){
                    ImageSizing gl = (ImageSizing)loader;
                    gl.SetDpi(this.dpi);
                }
                return loader.Load(rc, rc.GetUserAgent().ConvertPNGToJPEG);
            }else{
                Logger.getLogger().severe("No loader can be found for image file " + imageFileName);
            }
        }catch (System.Exception ex){
            Logger.getLogger().severe("Exception " + ex.Message, ex);
            throw new TORBERAException(ex);
        }
        return null;
    }

    public LoadedImage LoadImageFromStream(PdfWriter rc, string imageFileName, string inlineSVG){
       try {
           // The inline SVG text is encoded as UTF-8 into memory. Only the two SVG loaders are
           // considered, chosen by the same vector-rendering switch as in LoadImage.
           MemoryStream ms = new MemoryStream();
           PdfStreamWriter.WriteUtf8(ms, inlineSVG);
           ms.Position = 0;
           ImageLoader loader = null;
           bool doVectorRendering = rc.GetUserAgent().SVGUseVectorRendering;
           if(!doVectorRendering){
               if(SvgImageLoader.IsSvgData(ms.ToArray())){
                   loader = new SvgImageLoader(ms.ToArray(),imageFileName);
               }
           }else{
               if(SvgImagePlugin.CanHandle(rc,imageFileName, ms.ToArray())){
                   loader = new SvgImagePlugin(ms.ToArray(), imageFileName);
               }
           }

           if (loader != null){
               ms.Position = 0;
               return loader.Load(rc, rc.GetUserAgent().ConvertPNGToJPEG);
           }else{
               Logger.getLogger().severe("No loader can be found for image file " + imageFileName);
           }
       }catch(System.Exception er){
           Logger.getLogger().severe("Exception " + er.Message, er);
           throw new TORBERAException(er);
       }
       return null;
    }

    protected byte[] ReadImageBytes(PdfWriter rc,  string imageURL){
        string workingURL = imageURL;
        byte[] imageData = null;
        try {
          
            // A reference that matches the web-or-file URL pattern is fetched with LoadFromUrl;
            // the other branches run only when it does not match.
            RegexMatcher regEx = new RegexMatcher( UrlPatterns.AnyWebOrFilePattern);
            if (regEx.IsMatch(workingURL)){
                imageData = new ImageLoader2().LoadFromUrl(rc, workingURL);
            }else{
                if (workingURL.StartsWith(ResourcePrefix)){
                    imageData = new ImageLoader2().LoadFromResource(workingURL);
                    // Resource reads return at once, skipping the base-URI search and its
                    // warnings.
                    return imageData;
                }

                ImageLoader2 iic = new ImageLoader2();
                if (workingURL != null && workingURL.StartsWith("data:")){
                    imageData = iic.LoadFromDataUrl(rc, workingURL);
                }else if(UriHelper.FileExists(workingURL)){
                    imageData = iic.LoadFromFile(rc, workingURL);
                }else{
                    // When the name is neither a data URL nor an existing file, each base URI from
                    // the renderer is tried in turn. The first non-null result wins, and an error
                    // for one base URI is ignored so that the next one is tried.
                    bool localFileFound = false;
                    VisitableList attempted = new VisitableList();
                    RenderedDocument sr = rc.GetRenderer();
                    if (sr != null){
                        VisitableList paths = sr.GetBaseUris();
                        foreach (string path in paths){
                            try {
                                imageData = iic.LoadRelative(rc, attempted, path, workingURL);
                                if (imageData != null){
                                    localFileFound = true;
                                    break;
                                }
                            }catch (System.Exception){}
                        }
                    }

                    // If no base URI gives data, each entry collected in attempted is logged and
                    // imageData stays null.
                    if (!localFileFound){
                        Logger.getLogger().warning("Could not load image '" + workingURL + "'");
                        foreach(string value in  attempted){
                            Logger.getLogger().warning("image not found at " + value);
                        }
                    }
                }
            }
        }catch (WebException ex){
            // Failures are logged, not thrown, so the method returns null or whatever was read
            // before the error; a timeout message also gives the configured WebRequestTimeout.
            if(System.Net.WebExceptionStatus.Timeout == ex.Status){
                Logger.getLogger().warning("Failed to load image from '" + imageURL + "' error is [" + ex.Message +"]" + " Timeout is set to " + rc.GetUserAgent().WebRequestTimeout + "ms." + " The timeout can be set by changing UserAgent.WebRequestTimeout");
            }else{
                Logger.getLogger().warning("Failed to load image from '" + imageURL + "' error is [" + ex.Message +"]");
            }
        }
        catch (System.Exception ex){
                Logger.getLogger().warning("Failed to load image from '" + imageURL + "' error is [" + ex.Message  +"]",ex);
        }

        return imageData;
    }



}
