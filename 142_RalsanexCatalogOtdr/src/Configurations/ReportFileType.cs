namespace Ralsanex.Catalog.Otdr.Configurations
{
  /// <summary>
  /// Specify the type of the report file.
  /// </summary>
  public enum ReportFileType
  {
    /// <summary>
    /// Unknown type
    /// </summary>
    Unknown,
    /// <summary>
    /// PDF file type
    /// </summary>
    PDF,
    /// <summary>
    /// XML file type
    /// </summary>
    XML
  }
}
