/*
 * Stacks each added report section in the detail band as a page-break control above a subreport,
 * ordered by the priority in its list view info. The base workspace calls the add, remove and
 * apply hooks after updating its view-info dictionary. Each hook keeps the inherited ordered list
 * sorted, then re-indexes every ChildSection; the index fixes the vertical position of its two
 * controls. m_childSections must hold every section in the ordered list, because re-indexing looks
 * each one up there.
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
   using System.Collections.Generic;
   using System.Drawing;

   #endregion //using directives

  internal sealed class ReportListWorkspace : ReportWorkspace

  {

  #region Overrides

   

  protected override void OnAddReportSection(IReportSection reportSection, IReportSectionViewInfo viewInfo)

  {

  // Building the ChildSection already puts its controls in the detail band; they are positioned
  // only once an index is assigned below.
  ChildSection childSection = new ChildSection(reportSection.GetControl(), m_detailBand);

  // The entry must exist before UpdateChildSectionsIndexes, which looks up every ordered section
  // in m_childSections.
  m_childSections.Add(reportSection, childSection);

  IReportListViewInfo convertedViewInfo = ConvertViewInfo(viewInfo);

  AddSectionToOrderedList(reportSection, convertedViewInfo);

  UpdateChildSectionsIndexes();

   

  // Alter the child section's visual parameters based on display info.

  childSection.PageBreakEnabled = convertedViewInfo.PageBreakBeforeSection;

  }

   

  protected override void OnRemoveReportSection(IReportSection reportSection, IReportSectionViewInfo viewInfo)

  {

  // Removing it before re-indexing closes the gap, so each later section moves up one slot.
  RemoveSectionFromOrderedList(reportSection);

  ChildSection childSection = m_childSections[reportSection];

  m_childSections.Remove(reportSection);

  childSection.Dispose();

  UpdateChildSectionsIndexes();

  }

   

  protected override void OnApplyReportSectionViewInfo(IReportSection reportSection, IReportSectionViewInfo oldViewInfo, IReportSectionViewInfo newViewInfo)

  {

  IReportListViewInfo convertedOldViewInfo = ConvertViewInfo(oldViewInfo);

  IReportListViewInfo convertedNewViewInfo = ConvertViewInfo(newViewInfo);

  // Only a priority change moves the section; removing it first keeps AddSectionToOrderedList from
  // comparing it with its own entry.
  if(convertedNewViewInfo.Priority != convertedOldViewInfo.Priority)

  {

  RemoveSectionFromOrderedList(reportSection);

  AddSectionToOrderedList(reportSection, convertedNewViewInfo);

  UpdateChildSectionsIndexes();

  }

   

  if(convertedNewViewInfo.PageBreakBeforeSection != convertedOldViewInfo.PageBreakBeforeSection)

  {

  m_childSections[reportSection].PageBreakEnabled = convertedNewViewInfo.PageBreakBeforeSection;

  }

  }

   

  #endregion //overrides

   

  #region Private Methods

   

  private IReportListViewInfo ConvertViewInfo(IReportSectionViewInfo viewInfo)

  {

  IReportListViewInfo convertedViewInfo = viewInfo as IReportListViewInfo;

  // A view info of another type converts to null and is handed to Guard.ThrowIfParamNull with this
  // message.
  Guard.ThrowIfParamNull(convertedViewInfo, "Supplied ViewInfo is not of type IReportListViewInfo !!!");

  return convertedViewInfo;

  }

   

  private void AddSectionToOrderedList(IReportSection sectionToAdd, IReportListViewInfo sectionToAddViewInfo)

  {

  // The section goes before the first entry with a strictly higher priority, so equal priorities
  // keep arrival order: with priorities 1, 3, 3 a new 3 lands at index 3 and a new 2 at index 1.
  // The loop ends at the latest when index reaches Count, which appends.
  for(int index = 0; true; ++index)

  {

  if(

  (index == OrderedListOfChildSections.Count) ||

  (sectionToAddViewInfo.Priority <

  ConvertViewInfo(ChildrenViewInfos[OrderedListOfChildSections[index]]).Priority))

  {

  OrderedListOfChildSections.Insert(index, sectionToAdd);

  break;

  }

  }

  }

   

  private void RemoveSectionFromOrderedList(IReportSection sectionToRemove)

  {

  OrderedListOfChildSections.Remove(sectionToRemove);

  }

   

  private void UpdateChildSectionsIndexes()

  {

  // Position i becomes SectionIndex i; the setter ignores unchanged values, so only moved sections
  // relocate controls.
  for(uint index = 0; index < OrderedListOfChildSections.Count; ++index)

  {

  m_childSections[OrderedListOfChildSections[(int)index]].SectionIndex = index;

  }

  }

   

  #endregion //private methods

   

  #region Members

   private readonly IDictionary<IReportSection, ChildSection> m_childSections =

  new Dictionary<IReportSection, ChildSection>();

   

  internal sealed class ChildSection : IDisposable

  {

  /// <summary>
  /// Each slot is 25 units tall: 2 for the page break, then 23 for the subreport.
  /// </summary>
  private const int c_pageBreakHeight = 2;

  private const int c_subReportHeight = 23;

  private const int c_totalHeight = c_pageBreakHeight + c_subReportHeight;

   

  private readonly DetailBand m_detailBand;

  private XRPageBreak m_pageBreakControl;

  private XRSubreport m_subReportControl;

   

  /// <summary>
  /// An int, so it can start at -1; the first SectionIndex assignment, even 0, then passes the
  /// change check and sets both locations.
  /// </summary>
  private int m_sectionIndex;

  private bool m_pageBreakEnabled;

   

  public ChildSection(XtraReport subReport, DetailBand detailBand)

  {

  m_pageBreakControl = new XRPageBreak();

  m_subReportControl = new XRSubreport { ReportSource = subReport };

  m_detailBand = detailBand;

  m_detailBand.Controls.Add(m_pageBreakControl);

  m_detailBand.Controls.Add(m_subReportControl);

  // "Reset" the section index.

  m_sectionIndex = -1;

  // Seeding the flag from the control's visibility keeps the PageBreakEnabled change check in step
  // with the control.
  m_pageBreakEnabled = m_pageBreakControl.Visible;

  }

   

  #region Public Properties

   

  public uint SectionIndex

  {

  set

  {

  if(m_sectionIndex != value)

  {

  m_sectionIndex = (int)value;

  // For index 2 the page break sits at y = 50 and the subreport at y = 52.
  m_pageBreakControl.Location = new Point(0, m_sectionIndex * c_totalHeight);

  m_subReportControl.Location = new Point(0, (m_sectionIndex * c_totalHeight) + c_pageBreakHeight);

  }

  }

  }

   

  public bool PageBreakEnabled

  {

  set

  {

  if(m_pageBreakEnabled != value)

  {

  m_pageBreakEnabled = value;

  // A hidden page break keeps its 2-unit slot, so later sections do not move.
  m_pageBreakControl.Visible = m_pageBreakEnabled;

  }

  }

  }

   

  #endregion //public properties

   

  #region IDisposable Members

   

  public void Dispose()

  {

  // Both controls leave the detail band before they are disposed, and the fields are cleared
  // afterwards.
  m_detailBand.Controls.Remove(m_pageBreakControl);

  m_detailBand.Controls.Remove(m_subReportControl);

  m_pageBreakControl.Dispose();

  m_subReportControl.Dispose();

  m_pageBreakControl = null;

  m_subReportControl = null;

  }

   

  #endregion

  }

  #endregion

  }

  }
