/// <summary>
/// The dictionary entries and data every image XObject gets from its loaded image.
/// </summary>
internal abstract partial class ShadingBuilderBase {
    /// <summary>
    /// Sets /Type /XObject, /Subtype /Image, /Width and /Height in samples, /BitsPerComponent,
    /// /Filter /FlateDecode for Flate data, and a colour-key /Mask when the image has one; records
    /// the size in millipoints for placement and hands the data to the stream. The colour space
    /// is left to the caller.
    /// </summary>
    protected void InitImageObject(ImageXObject imageObject, LoadedImage image) {
        imageObject.addEntry(PdfNames.Type, (PdfValue)PdfNames.XObject);
        imageObject.addEntry(PdfNames.Subtype, (PdfValue)PdfNames.Image);
        int samplesWide = image.getSourceWidth();
        int samplesHigh = image.getSourceHeight();
        imageObject.SetWidth(samplesWide);
        imageObject.SetHeight(samplesHigh);
        if (image.getWidth() > 0) {
            imageObject.SetWidthInUnits(image.getWidth());
        }
        if (image.getHeight() > 0) {
            imageObject.SetHeightInUnits(image.getHeight());
        }
        imageObject.addEntry(PdfNames.Width, (PdfValue)new PdfInteger(samplesWide));
        imageObject.addEntry(PdfNames.Height, (PdfValue)new PdfInteger(samplesHigh));
        int bits = image.getBitsPerComponent();
        imageObject.addEntry(PdfNames.BitsPerComponent, (PdfValue)new PdfInteger(bits > 0 ? bits : 8));
        if (image.getFilterType() == ImageDataFilter.Flate) {
            imageObject.addEntry(PdfNames.Filter, (PdfValue)PdfNames.FlateDecode);
            imageObject.SetFilterApplied(true);
            imageObject.SetCompressed(true);
        }
        if (image.hasAssociatedAlpha()) {
            SoftMask key = image.getAssociatedAlpha();
            PdfObjectList range = new PdfObjectList();
            range.AddItem(new PdfInteger(key.redMin));
            range.AddItem(new PdfInteger(key.redMax));
            range.AddItem(new PdfInteger(key.greenMin));
            range.AddItem(new PdfInteger(key.greenMax));
            range.AddItem(new PdfInteger(key.blueMin));
            range.AddItem(new PdfInteger(key.blueMax));
            imageObject.addEntry(PdfNames.Mask, (PdfValue)range);
        }
        imageObject.SetStreamData(image.GetData());
    }
}

/// <summary>
/// Builds the image XObject for JPEG data, which is embedded as it is and decoded by the reader
/// with /DCTDecode; the colour space follows the number of components.
/// </summary>
internal partial class FunctionShadingBuilder {
    public PdfStream Build(ShadingImage image) {
        ImageXObject imageObject = new ImageXObject(0);
        InitImageObject(imageObject, image);
        imageObject.addEntry(PdfNames.Filter, (PdfValue)PdfNames.DctDecode);
        imageObject.SetFilterApplied(true);
        imageObject.SetCompressed(true);
        switch (image.GetComponents()) {
            case 1:
                imageObject.addEntry(PdfNames.ColorSpace, (PdfValue)PdfNames.DeviceGray);
                break;
            case 4:
                imageObject.addEntry(PdfNames.ColorSpace, (PdfValue)PdfNames.DeviceCMYK);
                break;
            default:
                imageObject.addEntry(PdfNames.ColorSpace, (PdfValue)PdfNames.DeviceRGB);
                break;
        }
        return imageObject;
    }
}
