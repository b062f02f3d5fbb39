namespace Ralsanex.Protocol.Application.Report
{
   #region Using Directives

   // Ralsanex namespaces.
   using Ralsanex.Protocol.Client.Framework.Types;

   #endregion //Using Directives

  /// <summary>

  /// The public class used to define the visual parameters of the report-root.

  /// </summary>

  public class ReportRootViewInfo : ReportSectionViewInfo, IReportRootViewInfo

  {

  /// <summary>

  /// The public property used to return the type of the root report-part-section.

  /// </summary>

  public ReportPart PartType

  {get; private set;}

   

  /// <summary>

  /// The public constructor of the report-root-info object.

  /// </summary>

  /// <param name="titleEnabled">Enable or disable a title.</param>

  /// <param name="titleNumberingMode">Define how section titles are numbered.</param>

  /// <param name="titleIndentationMode">Define how indentation propagates from a section to child sections.</param>

  /// <param name="tableOfContentEntryEnabled">Define if a section appears in table of contents.</param>

  /// <param name="title">The title of the report section.</param>

  /// <param name="partType">The type of the report part owning this root section.</param>

  public ReportRootViewInfo(

  bool titleEnabled,

  TitleNumberingMode titleNumberingMode,

  TitleIndentationMode titleIndentationMode,

  bool tableOfContentEntryEnabled,

  string title,

  ReportPart partType) :

  base(titleEnabled, titleNumberingMode, titleIndentationMode, tableOfContentEntryEnabled, title)

  {

  // The part type is fixed at construction because the setter is private.
  PartType = partType;

  }

  }

  }
