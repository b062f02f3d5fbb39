namespace Ralsanex.FastReporter.AsposeReports
{
    internal sealed class FieldDetails
    {
        public string SheetName { get; set; }
        /// <summary>
        /// TagName starts empty rather than null; the other strings start null.
        /// </summary>
        public string TagName { get; set; } = string.Empty;
        public string TagType { get; set; }
        public string Address { get; set; }
        public int RowNumber { get; set; }
        public int ColumnNumber { get; set; }
        /// <summary>
        /// The tag of an "Image" row of the configuration table; FillImageData places the image of such tags.
        /// </summary>
        public string ImageColumn => TagType == Constants.IMAGE ? TagName : null;
    }
}
