/*
 * Loads SVG images for the PDF writer by rendering them through SvgDocumentReader. The rendered
 * stream, font resources and size are wrapped in an SvgImageResult. CanHandle decides by file name
 * alone. Load either renders inline SVG text carried in Data or resolves the file against each of
 * the renderer's base URIs in turn.
 */
using System;
using System.Collections;
using System.IO;
using torbera.logging;
using xslfo;

class SvgImagePlugin : ImageLoader
{
   public SvgImagePlugin(byte[] data, String fileName) : base(data, fileName)
   {
   }

   /// <summary>
   /// Matches names that end in svg, case-sensitively and with no dot required, or that start with
   /// inline-svg-. A null name never matches.
   /// </summary>
   public static bool CanHandle(PdfWriter writer, String fileName, byte[] data)
   {
       if (fileName != null)
       {
           if (fileName.EndsWith("svg") || fileName.StartsWith("inline-svg-"))
           {
               return true;
           }
       }
       return false;
   }

   public override LoadedImage Load(PdfWriter rc, bool convertPNGToJPEG)
   {
       LoadedImage result = null;
       try
       {
           String fileName = this.getFileName();
           if (fileName == null)
           {
               return null;
           }
           MemoryStream stream = null;
           SvgDocumentReader reader = new SvgDocumentReader(rc);
           if (fileName.StartsWith("inline-svg-"))
           {
               // Inline SVG is the Data bytes decoded as UTF-8.
               String svgText = System.Text.Encoding.UTF8.GetString(Data, 0, Data.Length);
               stream = reader.Render(svgText);
           }
           else
           {
               VisitableList baseUris = rc.GetRenderer().GetBaseUris();
               // Base URIs are tried in list order, and the first one that yields a non-null
               // stream wins. An exception from one URI, such as a malformed URI, only moves on to
               // the next.
               for (IEnumerator e = ((IEnumerable)baseUris).GetEnumerator(); e.MoveNext(); )
               {
                   String baseUri = (String)e.Current;
                   try
                   {
                       Uri uri = new Uri(baseUri);
                       stream = reader.Render(uri, fileName);
                       if (stream != null)
                       {
                           break;
                       }
                   }
                   catch (Exception)
                   {
                   }
               }
           }
           // No source produced output, so the image is skipped.
           if (stream == null)
           {
               return null;
           }
           SvgImageResult image = new SvgImageResult();
           image.SetContent(stream);
           image.SetFontResources(reader.GetFontResources());
           image.SetSize(reader.GetWidth(), reader.GetHeight());
           result = image;
       }
       catch (SharpVectors.Dom.Svg.SvgException e)
       {
           // Each SvgException type gets its own log message; every case returns null.
           switch (e.Type)
           {
               case SharpVectors.Dom.Svg.SvgExceptionType.SvgWrongTypeErr:

                   Logger.getLogger().severe("SvgWrongTypeErr Exception processing SVG image \n" + e.StackTrace);
                   break;
               case SharpVectors.Dom.Svg.SvgExceptionType.SvgInvalidValueErr:

                   Logger.getLogger().severe("SvgInvalidValueErr Exception processing SVG image \n" + e.StackTrace);
                   break;
               case SharpVectors.Dom.Svg.SvgExceptionType.SvgMatrixNotInvertable:

                   Logger.getLogger().severe("SvgMatrixNotInvertable Exception processing SVG image \n" + e.StackTrace);
                   break;
               default:
                   Logger.getLogger().severe("Exception processing SVG image \n" + e.StackTrace);
                   break;

           }
           return null;


       }

       catch (Exception ex)
       {
           Logger.getLogger().severe("Exception processing SVG image " + ex.Message + "\n" + ex.StackTrace);
           return null;
       }
       return result;
   }
}
