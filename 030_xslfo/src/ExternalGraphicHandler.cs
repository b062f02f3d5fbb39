/*
 * Handles an external-graphic element. It builds an ImageReferenceArea, takes the image location
 * from property 228 and strips any url(...) wrapper. It then loads the image through the page
 * handler's PdfWriter with an optional DPI and, on success, appends the area inline. The area
 * becomes the current flow area in every case, including a missing source or a failed load.
 */
using System;


using torbera.logging;
using xslfo.fo;
using xslfo.fo.flow;
using xslfo.util;
using xslfo.collections;

internal class ExternalGraphicHandler : FoElementHandler {

    public override void start(XmlContext context, GenericMap attrs){
        ImageReferenceArea b = new ImageReferenceArea(context.Renderer);
        b.initialiseFromSource(attrs, context);

        FormattingObject parent = context.SaxImpl.FindAncestorOfType(typeof(CompositeBlock));
        // A missing CompositeBlock ancestor only logs a warning; processing goes on.
        if (parent == null) {
            Logger.getLogger().warning("found an fo:external-graphic not inside an fo:block");
        }

        // code to get an XObject from an url
        string url = b.getProperty(228).getString(b);
        if (url == null) {
            string message = "fo:external-graphic element has no " + PropertyNames.Names[228] + " attribute";
            Logger.getLogger().warning(message);
        }else {
            // A match keeps the text captured by (.*) between the optional matching quotes; for
            // example url('img/a.png') gives img/a.png and url(b.png) gives b.png.
            RegexMatcher regEx = RegexFactory.CreateMatcher("^url\\(\\s*(['|\"]?)(.*)\\1\\s*\\)$");
            string fileName = "";
            if (regEx.IsMatch(url)){
                fileName  =  regEx.Match(url).GetGroup(0,2); 
            }else{
                string message = " an fo:external-graphic element has a 'src' attribute '" + url +"' which does not match regular the regular expression '^url\\(\\s*(['|\"]?)(.*)\\1\\s*\\)$')";
                Logger.getLogger().warning(message);
                message = "From the specification, the src attribute should be a <uri-specification> : i.e. A sequence of characters that is \"url(\", followed by optional white space, followed by an optional single quote (') or double quote (\") character, followed by a URI reference as defined in [RFC2396], followed by an optional single quote (') or double quote (\") character, followed by optional white space, followed by \")\". The two quote characters must be the same and must both be present or absent. If the URI reference contains a single quote, the two quote characters must be present andbe double quotes." ;
                Logger.getLogger().warning(message);
                // A value that does not match is used unchanged as the file name, after two
                // warnings are logged.
                fileName = url;
            }

            PdfWriter      rc = context.PageHandler.getRC();
            // -1 is passed to LoadImage when property 268 is absent or cannot be read as an
            // integer; read errors are swallowed.
            int            dpi = -1;
            if(b.isPropertySpecified((short)268)){
                try {
                    dpi = b.getProperty(268).getInteger();
                }catch (System.Exception) {
                }
            }
            LoadedImage imageObj = rc.LoadImage(fileName, dpi, attrs);
            // A null result leaves the area without an image source, and the area is not appended
            // inline.
            if (imageObj != null) {
                b.SetImageSource(imageObj);
                imageObj.setSourceName(fileName);
                imageObj.setPath(fileName);
                context.SaxImpl.AppendInline(b);
            }
        }

        context.SetFlowArea((FormattingObject)b);
    }
}
