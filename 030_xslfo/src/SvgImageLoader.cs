/*
 * Renders SVG data into a bitmap through rendering assemblies loaded at run time by reflection,
 * then hands the bitmap to the base image class's JPEG encoding. LoadAssemblies looks for the
 * assemblies beside the calling assembly, or in the directory named by the svgdir environment
 * variable. It loads all four into static fields and records the outcome in assemblyLoadState.
 * Load uses those fields to build a window, document and renderer and link them to each other. It
 * then loads the SVG bytes, renders them and can rescale the result to a requested resolution.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;

partial class SvgImageLoader : JpegImage
{
    public static string CssAssemblyName = "SharpVectorCss.dll";
    public static string ObjectModelAssemblyName = "SharpVectorObjectModel.dll";
    public static string RenderingAssemblyName = "SharpVectorRenderingEngine.dll";
    public static string XmlAssemblyName = "SharpVectorXml.dll";
    /// <summary>
    /// Lock object that serializes LoadAssemblies, so only one thread loads the assemblies at a
    /// time.
    /// </summary>
    public static byte[] loadLock = new byte[0];
    private static Assembly cssAssembly;
    private static Assembly objectModelAssembly;
    private static Assembly renderingAssembly;
    private static Assembly xmlAssembly;

    static SvgImageLoader()
    {
        // assemblyLoadState starts at 0, before any load attempt.
        assemblyLoadState = 0;
    }

    public SvgImageLoader(byte[] data, String fileName) : base(data, fileName)
    {
    }

    /// <summary>
    /// Sets assemblyLoadState to 2 on entry and to 1 only after all four assemblies load; every
    /// early return or failure leaves it at 2. The outer catch logs and swallows failures, so
    /// callers see no exception.
    /// </summary>
    private static void LoadAssemblies()
    {
        lock (loadLock)
        {
            try
            {
                assemblyLoadState = 2;
                // The directory of the calling assembly is checked first.
                Assembly assemblyEntry = Assembly.GetCallingAssembly() ;
                if (assemblyEntry == null)
                {
                    return;
                }

                string assemblyLocation = assemblyEntry.Location ;

                FileInfo fileInfo = new FileInfo(assemblyLocation) ;

                String dir = fileInfo.DirectoryName ; 
                

                var path = dir + @"\" + CssAssemblyName ; 

                bool checkDefaultPath = false ;
                // Only the CSS assembly's file is checked here. A missing copy of any of the other
                // three shows up as a load failure further down.
                if(File.Exists(path))
                {
                    checkDefaultPath = true ;
                }
                else
                {
                    torbera.logging.Logger.getLogger().info("Failed to load optional SVG assemblies from " + dir);

                    // Now try checking the environment variable SVGDIR
                    String environmentSVGDir = System.Environment.GetEnvironmentVariable("svgdir") ;
                    // An unset or empty variable leaves checkDefaultPath false, so the method
                    // gives up below.
                    if ( (environmentSVGDir == null ) || (environmentSVGDir.Length == 0))
                    {
                        torbera.logging.Logger.getLogger().info("Environment variable SVGDIR not set");
                    }
                    else
                    {
                         torbera.logging.Logger.getLogger().info("Environment variable SVGDIR is " + environmentSVGDir) ;

                        // One leading and one trailing quote are removed, so a quoted value such
                        // as "C:\svg" becomes C:\svg. A value that is a single quote character is
                        // kept as it is.
                        if( environmentSVGDir.StartsWith("\"") && (environmentSVGDir.Length > 1) )
                        {
                            environmentSVGDir = environmentSVGDir.Substring(1);
                        }

                        if (environmentSVGDir.EndsWith("\"") && (environmentSVGDir.Length > 1))
                        {
                            environmentSVGDir = environmentSVGDir.Substring(0, environmentSVGDir.Length-1);
                        }
                        // dir is replaced so the loads below read from this directory.
                        dir = environmentSVGDir;
                        torbera.logging.Logger.getLogger().info("Checking for SVG files in " + environmentSVGDir);
                        path = environmentSVGDir + @"\" + CssAssemblyName ; 
                        torbera.logging.Logger.getLogger().info("Checking for SVG file " + path);
                        if(File.Exists(path))
                        {
                            checkDefaultPath = true; 
                        }
                    }
                }

                if(!checkDefaultPath)
                {
                    torbera.logging.Logger.getLogger().info("Failed to load optional SVG assemblies ");
                    return ; 
                }


                try
                {
                    cssAssembly = Assembly.LoadFrom (dir + @"\" + CssAssemblyName);
                }
                catch (System.IO.FileNotFoundException exception)
                {
                    torbera.logging.Logger.getLogger().info("Failed to load optional assembly from " + dir + @"\" + CssAssemblyName);
                    // Rethrowing passes control to the outer catch, which logs that SVG support is
                    // disabled. Assemblies loaded before the failure stay in their fields.
                    throw exception;
                }

                try
                {
                    objectModelAssembly = Assembly.LoadFrom(dir + @"\" + ObjectModelAssemblyName);
                }
                catch (System.IO.FileNotFoundException exception)
                {
                    torbera.logging.Logger.getLogger().info("Failed to load optional assembly from " + dir + @"\" + ObjectModelAssemblyName);
                    throw exception;
                }

                try
                {
                    renderingAssembly = Assembly.LoadFrom(dir + @"\" + RenderingAssemblyName);
                }
                catch (System.IO.FileNotFoundException exception)
                {
                    torbera.logging.Logger.getLogger().info("Failed to load optional assembly from " + dir + @"\" + RenderingAssemblyName);
                    throw exception;
                }

                try
                {
                    xmlAssembly = Assembly.LoadFrom(dir + @"\" + XmlAssemblyName);
                }
                catch (System.IO.FileNotFoundException exception)
                {
                    torbera.logging.Logger.getLogger().info("Failed to load optional assembly from " + dir + @"\" + XmlAssemblyName);
                    throw exception;
                }

                // Reached only when all four loads succeeded.
                assemblyLoadState = 1;
                torbera.logging.Logger.getLogger().info("Loaded optional SVG assemblies ok");
            }
            catch (Exception)
            {
                torbera.logging.Logger.getLogger().info("Optional SVG support is disabled");
            }
        }
    }

    /// <summary>
    /// Builds the SVG object graph by reflection with a 400 by 400 window, renders the document,
    /// reads the renderer's RasterImage bitmap and encodes it as JPEG into Data. Any exception is
    /// logged and returns null without calling postLoad. That includes the null assembly field left
    /// when loading never succeeded.
    /// </summary>
    public override LoadedImage Load(PdfWriter rc, bool convertPNGToJPEG)
    {
        bool throwOnError = true;
        try
        {
            // The third argument makes the type lookup ignore case, so the lower-case names are
            // matched regardless of case.
            Type windowType = objectModelAssembly.GetType("sharpvectors.dom.svg.svgwindow", throwOnError, true);
            Type[] types = new Type[2];
            types[0] = typeof(Int64);
            types[1] = typeof(Int64);
            Type[] parameterTypes = types;
            var constructor = windowType.GetConstructor(parameterTypes);
            object[] args = new object[2];
            args[0] = 400L;
            args[1] = 400L;
            object[] constructorArgs = args;
            var window = constructor.Invoke(constructorArgs);

            Type documentType = objectModelAssembly.GetType("sharpvectors.dom.svg.svgdocument", throwOnError, true);
            types = new Type[1];
            types[0] = windowType;
            parameterTypes = types;
            constructor = documentType.GetConstructor(parameterTypes);
            args = new object[1];
            args[0] = window;
            constructorArgs = args;
            var document = constructor.Invoke(constructorArgs);

            var renderer = renderingAssembly.CreateInstance("SharpVectors.Renderer.Gdi.GdiRenderer");
            

            // The window and the renderer are set to reference each other before the document is
            // loaded.
            var property = window.GetType().GetProperty("Renderer");
            property.SetValue(window, renderer, null);
            property = renderer.GetType().GetProperty("Window");
            property.SetValue(renderer, window, null);

            // The stream wraps the Data array, and the Load overload is looked up by the stream's
            // runtime type, MemoryStream.
            MemoryStream svgStream = new MemoryStream(Data, 0, Data.Length);
            ((Stream)svgStream).Position = 0;

            types = new Type[1];
            types[0] = ((Object)svgStream).GetType();
            Type[] methodTypes = types;
            var method = document.GetType().GetMethod("Load", methodTypes);
            args = new Object[1];
            args[0] = svgStream;
            Object[] methodArgs = args;
            method.Invoke(document, methodArgs);
            property = window.GetType().GetProperty("Document");
            // The document is read back from the window's Document property, and that object is
            // what Render receives.
            var svgDocument = property.GetValue(window, null);

            types = new Type[1];
            types[0] = svgDocument.GetType();
            methodTypes = types;
            method = renderer.GetType().GetMethod("Render", methodTypes);
            args = new Object[1];
            args[0] = svgDocument;
            methodArgs = args;
            method.Invoke(renderer, methodArgs);


            property = renderer.GetType().GetProperty("RasterImage");
            System.Drawing.Bitmap image = (Bitmap)property.GetValue(renderer, null);

            // Rescale the rendered image to the requested resolution.
            int newResHorizontal = ((ImageSizing)this).GetDpi( );
            // -1 means no resolution was requested, so the bitmap keeps its rendered size.
            if (newResHorizontal != -1)
            {

                // The first value, passed as the bitmap width, is the pixel width times the new
                // resolution over the old one. Example: 400 px rendered at 96 dpi, for 300 dpi,
                // gives 300 * 400 / 96 = 1250. The second value does the same with the height.
                var newHeight = (int)(newResHorizontal * image.Width / image.HorizontalResolution);
                var newWidth = (int)(newResHorizontal * image.Height / image.VerticalResolution);

                var src = new Bitmap(newHeight, newWidth, image.PixelFormat);
                src.SetResolution(newResHorizontal, newResHorizontal);

                Graphics g = Graphics.FromImage(src);
                using (g)
                {
                    // The whole source bitmap is drawn stretched into the full area of the new
                    // bitmap.
                    g.DrawImage(image, new Rectangle(0, 0, src.Width, src.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel);
                }

                MemoryStream sourceStream = new MemoryStream();
                EncoderParameters eps = new EncoderParameters();
                src.Save(sourceStream, System.Drawing.Imaging.ImageFormat.Jpeg);

                // The original bitmap is disposed once it has been drawn, and the resized one
                // takes its place for encoding.
                image.Dispose();
                image = src;
            }
            Data = this.EncodeJpeg(rc, image);
        }
        catch (Exception e)
        {
            torbera.logging.Logger.getLogger().info("Exception processing SVG image " + e.Message + "\n" + e.StackTrace);
            return null;
        }
        // postLoad runs only on success, and encodedImage is the base-class result returned to the
        // caller.
        postLoad();
        return encodedImage;
    }
}
