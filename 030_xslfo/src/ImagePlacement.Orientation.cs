internal abstract partial class ImagePlacement {
    protected Orientation rotation;
}
