/*
 * Declares storing and fetching a drawing image keyed by CmaxImage.
 */
namespace Ralsanex.Fip.Images.Streaming
{
    internal interface ICmaxImageStreamer
    {
        void SetImage(CmaxImage key, DrawingImage value);

        DrawingImage GetImage(CmaxImage key);
    }
}
