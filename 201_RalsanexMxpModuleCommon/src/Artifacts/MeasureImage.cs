namespace Ralsanex.Mxp.Module.Common.Artifacts
{
    /// <summary>
    /// One image artifact: its file name, its PNG bytes, and its index under the summary variable name KeyPrefix.
    /// </summary>
    public class MeasureImage
    {
        public const string ImageKeyPrefix = "imagePath";

        public MeasureImage(byte[] content, string fileName, int index)
        {
            Content = content;
            FileName = fileName;
            Index = index;
            KeyPrefix = ImageKeyPrefix;
        }

        public string FileName { get; private set; }

        public byte[] Content { get; private set; }

        public int Index { get; private set; }

        public string KeyPrefix { get; private set; }
    }
}
