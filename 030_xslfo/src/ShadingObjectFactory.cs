/*
 * Builds a PdfStream for a LoadedImage by choosing a builder from the image's runtime type.
 * ShadingImage, PngInfo, RasterImage, BitmapImageData and SvgImageResult are tested in that order,
 * the first match wins, and any other type gives null. Each raster builder creates an
 * ImageXObject, lets the shared InitImageObject set it up and then chooses a colour space; for an
 * indexed image it attaches the palette bytes as a separate ZeroWidthBox child, so the palette is
 * numbered and written with the image. The SVG builder instead writes the rendered content into a
 * page object along with its fonts and scale.
 */
using xslfo;
using torbera.logging;
using torbera.exceptions;
using xslfo.util;
using xslfo.collections;

internal class ShadingObjectFactory {

    private ShadingObjectFactory() {}

    static public PdfStream Create(PdfWriter rc, LoadedImage image) {
        if(image is ShadingImage){
            return new FunctionShadingBuilder().Build((ShadingImage)image);
        }else if(image is PngInfo){
            return new ImageXObjectBuilder().Build(( PngInfo)image);
        }else if(image is RasterImage){
            return new IndexedImageBuilder().Build(( RasterImage)image);
        }else if(image is BitmapImageData){
            return new MaskImageBuilder().Build(( BitmapImageData)image);
        }else if(image is SvgImageResult){
            return new PatternObjectBuilder().Build(rc,( SvgImageResult)image);
        }
        return null;
    }
}

internal abstract partial class ShadingBuilderBase {
    protected ShadingBuilderBase() {}
}

internal partial class FunctionShadingBuilder : ShadingBuilderBase {
}

internal class ImageXObjectBuilder : ShadingBuilderBase {
    public PdfStream Build(PngInfo image){
        ImageXObject imageObject = new ImageXObject(0);
        this.InitImageObject(imageObject, image);

        PdfDictionary ar = new PdfDictionary();
        // A Predictor of 15 in DecodeParms is the PDF value for PNG row prediction, where each row
        // carries its own filter byte; Columns and BitsPerComponent describe the rows so that they
        // can be decoded.
        ar.SetEntry(PdfNames.Predictor, new PdfInteger(15));
        ar.SetEntry(PdfNames.Columns, new PdfInteger(image.GetColumns()));
        ar.SetEntry(PdfNames.BitsPerComponent, new PdfInteger(image.getBitsPerComponent()));
        // Three colour components are declared only when the image data is forced and not indexed;
        // every other case declares one.
        if(((LoadedImage)image).getForceImageData() && !image.IsIndexed()){
            ar.SetEntry(PdfNames.Colors, new PdfInteger(3));
        }else{
            ar.SetEntry(PdfNames.Colors, new PdfInteger(1));
        }
        imageObject.addEntry(PdfNames.DecodeParms, ar);


        PdfObjectList filter = new PdfObjectList();
        filter.AddItem(PdfNames.Indexed);
        filter.AddItem(PdfNames.DeviceRGB);
        // The Indexed colour space takes the highest palette index, which is the palette byte
        // count divided by three, minus one; for example, 768 bytes give 255.
        filter.AddItem(new PdfInteger(image.GetPaletteLength()/3 - 1));

        ZeroWidthBox cfeMetadata = new ZeroWidthBox();
        // The palette is referred to indirectly, so it must also be added as a child to receive an
        // object number and be written.
        filter.AddItem(new PdfIndirectRef(cfeMetadata));

        byte[] cfeMetaData = image.GetPalette();
        if (cfeMetaData != null){
            cfeMetadata.WriteBytes(image.GetPalette());
        }
        // Indexed images get the Indexed array and the palette child; otherwise forced data uses
        // DeviceRGB, and the remaining case uses DeviceGray.
        if (image.IsIndexed()){
            imageObject.addEntry(PdfNames.ColorSpace, filter);
            imageObject.AddChildObject(cfeMetadata);
        }else if (((LoadedImage)image).getForceImageData()) {
            imageObject.addEntry(PdfNames.ColorSpace, PdfNames.DeviceRGB);
        }else if (!image.IsIndexed() && !((LoadedImage)image).getForceImageData())  {
            imageObject.addEntry(PdfNames.ColorSpace, PdfNames.DeviceGray);
        }

        return imageObject;
    }
}

/// <summary>
/// Chooses the colour space from the indexed flag and getForceImageData with the same three-way
/// choice as the PNG builder.
/// </summary>
internal class IndexedImageBuilder : ShadingBuilderBase{
    public PdfStream Build(RasterImage image) {
        ImageXObject imageObject = new ImageXObject(0);
        this.InitImageObject(imageObject, image);
        PdfDictionary dictionary = new PdfDictionary();
        PdfObjectList filter = new PdfObjectList();
        filter.AddItem(PdfNames.DeviceRGB);

        int K = image.GetPaletteSize();
        ZeroWidthBox cfeMetadata = new ZeroWidthBox();

        byte[] cfeMetaData = ((PalettedImage)image).GetPaletteBytes();
        if (cfeMetaData != null){
            cfeMetadata.WriteBytes(((PalettedImage)image).GetPaletteBytes());
        }
        if (image.IsIndexed()){
            imageObject.addEntry(PdfNames.ColorSpace, filter);
            imageObject.AddChildObject(cfeMetadata);
        }else if (((LoadedImage)image).getForceImageData()) {
            imageObject.addEntry(PdfNames.ColorSpace, PdfNames.DeviceRGB);
        }else if (!image.IsIndexed() && !((LoadedImage)image).getForceImageData())  {
            imageObject.addEntry(PdfNames.ColorSpace, PdfNames.DeviceGray);
        }

        return imageObject;
    }
}

internal class MaskImageBuilder : ShadingBuilderBase {
    public PdfStream Build(BitmapImageData image) {
        ImageXObject imageObject = new ImageXObject(0);
        this.InitImageObject(imageObject, image);

        PdfObjectList filter = new PdfObjectList();
        // The list holds DeviceGray for 1 bit per component and DeviceRGB otherwise, but it is
        // used only for indexed images, which receive the palette child in the same way.
        if (image.getBitsPerComponent() == 1)
            filter.AddItem(PdfNames.DeviceGray); 
        else
            filter.AddItem(PdfNames.DeviceRGB); 

        int K = image.GetPaletteSize();

        ZeroWidthBox cfeMetadata = new ZeroWidthBox();

        byte[] cfeMetaData = ((PalettedImage)image).GetPaletteBytes();
        if (cfeMetaData != null){
            cfeMetadata.WriteBytes(((PalettedImage)image).GetPaletteBytes());
        }
        if (image.IsIndexed()){
            imageObject.addEntry(PdfNames.ColorSpace, filter);
            imageObject.AddChildObject(cfeMetadata);
        }else if (((LoadedImage)image).getForceImageData()) {
            imageObject.addEntry(PdfNames.ColorSpace, PdfNames.DeviceRGB);
        }else if (!image.IsIndexed() && !((LoadedImage)image).getForceImageData())  {
            imageObject.addEntry(PdfNames.ColorSpace, PdfNames.DeviceGray);
        }

        return imageObject;
    }
}

internal class PatternObjectBuilder : ShadingBuilderBase {
    public PdfStream Build(PdfWriter rc, SvgImageResult svg) {
        // The SVG content bytes become the stream body, and the SVG's font resources and scale are
        // set on the page object.
        PdfPageObject3 imageObject = new PdfPageObject3();
        imageObject.SetFontResources(svg.GetFontResources());
        ((PdfStream)imageObject).WriteBytes(svg.GetContent());
        ((PdfContentObject)imageObject).SetScale(svg.GetScale());

        return imageObject;
    }
}
