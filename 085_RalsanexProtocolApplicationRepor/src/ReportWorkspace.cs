/*
 * Holds a section's children and their view infos, and leaves the layout of those children to
 * subclasses. Each public operation checks membership, updates m_childrenViewInfos, calls the
 * matching virtual hook, then checks that the hook left m_orderedListOfChildSections as expected.
 * UpdateAllChildrenViewInfos then walks the ordered list, pushing this section's table-of-contents
 * control, indentation level and numbering text, plus a running title number, into each child's
 * view info. Subclasses reach the shared dictionary and list through the protected properties.
 */
namespace Ralsanex.Protocol.Application.Report
{
   #region Using Directives

   // Ralsanex namespaces.
   using Ralsanex.Kernos.Framework.Core;
   using Ralsanex.Protocol.Client.Framework.Types;

   // 3rd-party namespaces.
   using DevExpress.XtraReports.UI;

   // System namespaces.
   using System;
   using System.Collections.Generic;

   #endregion //using directives

  internal class ReportWorkspace : ReportSection, IReportWorkspace

  {

  #region IReportWorkspace Members

  public void AddReportSection(IReportSection reportSection, IReportSectionViewInfo viewInfo)

  {

  // A section can be added once; the dictionary's keys are the membership test for all three
  // operations.
  Guard.ThrowIfTrue(

  m_childrenViewInfos.ContainsKey(reportSection),

  new ApplicationException("Section is already in workspace !!!"));

   

  // The concrete class is required because UpdateAllChildrenViewInfos writes its properties.
  ReportSectionViewInfo childDisplayInfo =

  viewInfo as ReportSectionViewInfo;

  Guard.ThrowIfParamNull(

  childDisplayInfo,

  "Supplied viewInfo is not of type ReportSectionViewInfo !!!");

  // Stored before the hook runs, so a subclass can read the new section's view info through
  // ChildrenViewInfos while placing it.
  m_childrenViewInfos.Add(reportSection, childDisplayInfo);

  OnAddReportSection(reportSection, viewInfo);

  // The hook must insert the section into the ordered list; the base never does.
  Guard.ThrowIfFalse(

  m_orderedListOfChildSections.Contains(reportSection),

  new ApplicationException(

  "The specialized class did not add the section to the ordered list !!!"));

  UpdateAllChildrenViewInfos();

  }

   

  public void RemoveReportSection(IReportSection reportSection, IReportSectionViewInfo viewInfo)

  {

  Guard.ThrowIfFalse(

  m_childrenViewInfos.ContainsKey(reportSection),

  new ApplicationException("Section is not in workspace !!!"));

  // The view info is still stored while the hook runs and is dropped only after the list check.
  OnRemoveReportSection(reportSection, viewInfo);

  Guard.ThrowIfTrue(

  m_orderedListOfChildSections.Contains(reportSection),

  new ApplicationException(

  "The specialized class did not remove the section from the ordered list !!!"));

  m_childrenViewInfos.Remove(reportSection);

  UpdateAllChildrenViewInfos();

  }

   

  public void ApplyViewInfoToReportSection(

  IReportSection reportSection, IReportSectionViewInfo viewInfo)

  {

  Guard.ThrowIfFalse(

  m_childrenViewInfos.ContainsKey(reportSection),

  new ApplicationException("Section is not in workspace !!!"));

  ReportSectionViewInfo childDisplayInfo =

  viewInfo as ReportSectionViewInfo;

  Guard.ThrowIfParamNull(

  childDisplayInfo,

  "Supplied viewInfo is not of type ReportSectionViewInfo !!!");

  // The new view info replaces the old one before the hook runs, and the hook receives both to
  // compare them.
  ReportSectionViewInfo oldChildDisplayInfo = m_childrenViewInfos[reportSection];

  m_childrenViewInfos[reportSection] = childDisplayInfo;

  OnApplyReportSectionViewInfo(

  reportSection,

  oldChildDisplayInfo,

  viewInfo);

  // A hook may move the section within the list but must leave it there.
  Guard.ThrowIfFalse(

  m_orderedListOfChildSections.Contains(reportSection),

  new ApplicationException(

  "The specialized class removed the section from the ordered list !!!"));

  UpdateAllChildrenViewInfos();

  }

  #endregion

   

  /// <summary>
  /// When this section's own view info changes, its children must pick up the new inherited values.
  /// </summary>
  protected sealed override void OnApplyViewInfo(

  IReportSectionViewInfo oldDisplayInfo,

  IReportSectionViewInfo newDisplayInfo)

  {

  UpdateAllChildrenViewInfos();

  }

   

  /// <summary>
  /// Overrides maintain the ordered list; these empty defaults leave it untouched.
  /// </summary>
  protected virtual void OnAddReportSection(

  IReportSection reportSection, IReportSectionViewInfo viewInfo)

  {}

   

  protected virtual void OnRemoveReportSection(

  IReportSection reportSection, IReportSectionViewInfo viewInfo)

  {}

   

  protected virtual void OnApplyReportSectionViewInfo(

  IReportSection reportSection,

  IReportSectionViewInfo oldViewInfo,

  IReportSectionViewInfo newViewInfo)

  {}

   

  protected IDictionary<IReportSection, ReportSectionViewInfo> ChildrenViewInfos

  {get{return m_childrenViewInfos; }}

   

  protected IList<IReportSection> OrderedListOfChildSections

  {get{return m_orderedListOfChildSections; }}

   

  private void UpdateAllChildrenViewInfos()

  {

  // Only children with numbering enabled advance the counter, in list order: numbered, disabled,
  // numbered children get 1, no change, 2.
  uint titleNumber = 0;

  foreach (IReportSection childSection in m_orderedListOfChildSections)

  {

  ReportSectionViewInfo childDisplayInfo = m_childrenViewInfos[childSection];

  bool applyChanges = false;

  XRControl tableOfContentControl = TableOfContentControl;

  if(childDisplayInfo.TableOfContentControlOfParent != tableOfContentControl)

  {

  childDisplayInfo.TableOfContentControlOfParent = tableOfContentControl;

  applyChanges = true;

  }

  uint titleIndentationLevel = TitleIndentationLevel;

  if(childDisplayInfo.TitleIndentationLevelOfParent != titleIndentationLevel)

  {

  childDisplayInfo.TitleIndentationLevelOfParent = titleIndentationLevel;

  applyChanges = true;

  }

  string titleNumberText = TitleNumberText;

  if(childDisplayInfo.TitleNumberTextOfParent != titleNumberText)

  {

  childDisplayInfo.TitleNumberTextOfParent = titleNumberText;

  applyChanges = true;

  }

  if(childDisplayInfo.TitleNumberingMode != TitleNumberingMode.Disabled)

  {

  ++titleNumber;

  if(childDisplayInfo.TitleNumber != titleNumber)

  {

  childDisplayInfo.TitleNumber = titleNumber;

  applyChanges = true;

  }

  }

   

  // ApplyViewInfo runs only for children with at least one changed value, so re-running this after
  // every operation leaves the rest alone.
  if(applyChanges)

  childSection.ApplyViewInfo(childDisplayInfo);

  }

  }

   private readonly IDictionary<IReportSection, ReportSectionViewInfo> m_childrenViewInfos =

  new Dictionary<IReportSection, ReportSectionViewInfo>();

  /// <summary>
  /// Defines display order, which title numbering follows; subclasses fill it.
  /// </summary>
  private readonly IList<IReportSection> m_orderedListOfChildSections =

  new List<IReportSection>();

  }

  }
