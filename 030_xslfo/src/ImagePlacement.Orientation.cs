internal abstract partial class ImagePlacement {
    protected Orientation wa;
}
