namespace Ralsanex.Protocol.Application.Report
{
   #region Using Directives

   // Ralsanex namespaces.
   using Ralsanex.Protocol.Client.Framework.Types;

   #endregion //Using Directives

  /// <summary>

  /// The public class used to define the visual parameters of a report-part,

  /// such as titling, page-breaking, authority level, etc.

  /// </summary>

  public class ReportPartViewInfo : ReportSectionViewInfo, IReportPartViewInfo

  {

  /// <summary>

  /// The public property used to return the report-part-subdivision-type

  /// of the report-section owning this view-info object.

  /// </summary>

  public ReportPartSubdivision SubdivisionType

  {get; private set;}

   

  /// <summary>

  /// The public constructor of the report-part-display-info

  /// (info regarding display and navigation modes).

  /// </summary>

  /// <param name="titleEnabled">Enable or disable a title.</param>

  /// <param name="titleNumberingMode">Define how section titles are numbered.</param>

  /// <param name="titleIndentationModel">Define how indentation propagates from a section to child sections.</param>

  /// <param name="tableOfContentEntryEnabled">Define if a section appears in table of contents.</param>

  /// <param name="title">The title of the report section.</param>

  /// <param name="subdivisionType">The report part subdivision of a section.</param>

  public ReportPartViewInfo(

  bool titleEnabled,

  TitleNumberingMode titleNumberingMode,

  TitleIndentationMode titleIndentationModel,

  bool tableOfContentEntryEnabled,

  string title,

  ReportPartSubdivision subdivisionType) :

  base(titleEnabled, titleNumberingMode, titleIndentationModel, tableOfContentEntryEnabled, title)

  {

  // This value is read only when the section is added or removed, and it cannot be changed in
  // between.
  SubdivisionType = subdivisionType;

  }

  }

  }
