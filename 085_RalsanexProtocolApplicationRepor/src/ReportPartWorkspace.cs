/*
 * Lays out a report part from at most three sections, one per subdivision: page header, content
 * and page footer, each shown as a subreport in the matching band. Adding requires an untitled
 * part view info, rejects a second section for an occupied subdivision, wraps the section's report
 * in a subreport and records the section in its slot field. Removing undoes this for the slot
 * named by the supplied view info. After either, the inherited ordered list is rebuilt from the
 * slot fields, which the base workspace then checks and numbers.
 */
namespace Ralsanex.Protocol.Application.Report
{
   #region Using Directives

   // Ralsanex namespaces.
   using Ralsanex.Kernos.Framework.Core;

   // 3rd-party namespaces.
   using DevExpress.XtraReports.UI;

   // System namespaces.
   using System;
   using System.ComponentModel;

   #endregion //using directives

  /// <summary>

  /// Derived from the base report-section class, this class offers

  /// the complete functionality of a report-section but in the

  /// report-part VISUAL METHODOLOGY.

  /// </summary>

  internal class ReportPartWorkspace : ReportWorkspace, IReportPartWorkspace

  {

  /// <summary>
  /// Each slot field is null while its subdivision is empty; the explicit IReportPartWorkspace
  /// properties return it unchanged.
  /// </summary>
  private IReportSection m_headerSection;

  private IReportSection m_contentSection;

  private IReportSection m_footerSection;

  private IContainer components;

  private PageHeaderBand m_pageHeaderBand;

  private PageFooterBand m_pageFooterBand;

   

  /// <summary>

  /// The public constructor of the report-part-workspace.

  /// </summary>

  public ReportPartWorkspace()

  {

  // Creates the header and footer bands that the add and remove hooks put subreports into.
  InitializeComponent();

  }

   

  #region Overrides

   

  protected sealed override void OnAddReportSection(IReportSection reportSection, IReportSectionViewInfo viewInfo)

  {

  // The title check runs before the type check, so any titled view info is refused whatever its
  // type.
  Guard.ThrowIfTrue(

  viewInfo.TitleEnabled,

  new ApplicationException("Sections in the Part workspace cannot have a title !!!"));

   

  IReportPartViewInfo partViewInfo = viewInfo as IReportPartViewInfo;

  Guard.ThrowIfParamNull(

  partViewInfo,

  "The supplied ViewInfo is not an IReportPartViewInfo !!!");

   

  switch(partViewInfo.SubdivisionType)

  {

  case ReportPartSubdivision.PageHeader:

  // A second section for an occupied subdivision is rejected before any control is added, leaving
  // the band unchanged.
  Guard.ThrowIfParamNotNull(

  m_headerSection,

  "Only one header section can be added to the Part workspace !!!");

  // No reference to the subreport is kept; removal finds it again as the band's first control.
  m_pageHeaderBand.Controls.Add(new XRSubreport { ReportSource = reportSection.GetControl() });

  m_headerSection = reportSection;

  break;

   

  case ReportPartSubdivision.Content:

  Guard.ThrowIfParamNotNull(

  m_contentSection,

  "Only one content section can be added to the Part workspace !!!");

  m_detailBand.Controls.Add(new XRSubreport { ReportSource = reportSection.GetControl() });

  m_contentSection = reportSection;

  break;

   

  case ReportPartSubdivision.PageFooter:

  Guard.ThrowIfParamNotNull(

  m_footerSection,

  "Only one footer section can be added to the Part workspace !!!");

  m_pageFooterBand.Controls.Add(new XRSubreport { ReportSource = reportSection.GetControl() });

  m_footerSection = reportSection;

  break;

   

  default:

  Guard.Throw(new ApplicationException("Unknown ReportPartSubdivision !!!"));

  break;

  }

   

  // Rebuilding the ordered list is what puts the new section in it, which the base
  // AddReportSection checks afterwards.
  UpdateOrderedSectionList();

  }

   

  protected sealed override void OnRemoveReportSection(IReportSection reportSection, IReportSectionViewInfo viewInfo)

  {

  IReportPartViewInfo partViewInfo = viewInfo as IReportPartViewInfo;

  Guard.ThrowIfParamNull(

  partViewInfo,

  "The supplied ViewInfo is not an IReportPartViewInfo !!!");

  XRSubreport subReport;

   

  // The slot is chosen from the view info passed in for removal, not from the one stored when the
  // section was added.
  switch(partViewInfo.SubdivisionType)

  {

  case ReportPartSubdivision.PageHeader:

  Guard.ThrowIfParamNull(

  m_headerSection,

  "Header section was not added to the workspace !!!");

  // Takes the header band's first control as the subreport added for the header slot.
  subReport = m_pageHeaderBand.Controls[0] as XRSubreport;

  // Detaches the section's report from the subreport before the subreport is disposed.
  subReport.ReportSource = null;

  m_pageHeaderBand.Controls.RemoveAt(0);

  subReport.Dispose();

  m_headerSection = null;

  break;

   

  case ReportPartSubdivision.Content:

  Guard.ThrowIfParamNull(

  m_contentSection,

  "Content section was not added to the workspace !!!");

  subReport = m_detailBand.Controls[0] as XRSubreport;

  subReport.ReportSource = null;

  m_detailBand.Controls.RemoveAt(0);

  subReport.Dispose();

  m_contentSection = null;

  break;

   

  case ReportPartSubdivision.PageFooter:

  Guard.ThrowIfParamNull(

  m_footerSection,

  "Footer section was not added to the workspace !!!");

  subReport = m_pageFooterBand.Controls[0] as XRSubreport;

  subReport.ReportSource = null;

  m_pageFooterBand.Controls.RemoveAt(0);

  subReport.Dispose();

  m_footerSection = null;

  break;

   

  default:

  Guard.Throw(new ApplicationException("Unknown ReportPartSubdivision !!!"));

  break;

  }

   

  // With the slot field now null the rebuilt list omits the section, as the base
  // RemoveReportSection requires.
  UpdateOrderedSectionList();

  }

   

  protected override void OnApplyReportSectionViewInfo(IReportSection reportSection, IReportSectionViewInfo oldViewInfo, IReportSectionViewInfo newViewInfo)

  {

  // Every call throws, so a section's subdivision cannot change while it sits in the workspace; it
  // must be removed and added again.
  Guard.Throw(

  new ApplicationException(

  "Changing the ViewInfo of a section in the Part workspace is not allowed !!!"));

  }

   

  #endregion //overrides

   

  #region Private Methods

   

  /// <summary>
  /// Rebuilding from the slot fields fixes the order header, content, footer whatever the order of
  /// adding: adding footer then header still yields header, footer.
  /// </summary>
  private void UpdateOrderedSectionList()

  {

  OrderedListOfChildSections.Clear();

  if(m_headerSection != null)

  {

  OrderedListOfChildSections.Add(m_headerSection);

  }

  if(m_contentSection != null)

  {

  OrderedListOfChildSections.Add(m_contentSection);

  }

  if(m_footerSection != null)

  {

  OrderedListOfChildSections.Add(m_footerSection);

  }

  }

   

  #endregion //private methods

   

  #region IReportPartWorkspace Members

   

  IReportSection IReportPartWorkspace.HeaderSection

  {get{return m_headerSection; }}

   

  IReportSection IReportPartWorkspace.ContentSection

  {get{return m_contentSection; }}

   

  IReportSection IReportPartWorkspace.FooterSection

  {get{return m_footerSection; }}

  #endregion

   

  #region Designer code

   

  /// <summary>

  /// Clean up any resources being used.

  /// </summary>

  protected override void Dispose(bool disposing)

  {

  // Disposes the designer container, when one exists, before the base cleanup.
  if (disposing && (components != null))

  {

  components.Dispose();

  }

  base.Dispose(disposing);

  }

   

  #region Component Designer generated code

   

  /// <summary>

  /// Required method for Designer support - do not modify

  /// the contents of this method with the code editor.

  /// </summary>

  private void InitializeComponent()

  {

  this.m_pageHeaderBand = new DevExpress.XtraReports.UI.PageHeaderBand();

  this.m_pageFooterBand = new DevExpress.XtraReports.UI.PageFooterBand();

  ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();

  //

  // m_pageHeaderBand

  //

  this.m_pageHeaderBand.HeightF = 23F;

  this.m_pageHeaderBand.Name = "m_pageHeaderBand";

  //

  // m_pageFooterBand

  //

  this.m_pageFooterBand.HeightF = 23F;

  this.m_pageFooterBand.Name = "m_pageFooterBand";

  //

  // ReportPartWorkspace

  //

  this.Bands.AddRange(

  new Band[] {

  this.m_pageHeaderBand,

  this.m_pageFooterBand,

  m_detailBand});

  this.Version = "10.2";

  this.Controls.SetChildIndex(this.m_detailBand, 0);

  this.Controls.SetChildIndex(this.m_pageFooterBand, 0);

  this.Controls.SetChildIndex(this.m_pageHeaderBand, 0);

  ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

   

  }

   

  #endregion

  #endregion

  }

  }
