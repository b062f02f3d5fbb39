/*
 * Keeps a tree of report workspaces and sections, keyed by ViewID and rooted in a fixed root
 * workspace, and drives when each one is built and torn down. Each registration records a builder,
 * its view info and its parent, and appends the child to the parent's ordered child list. If the
 * parent is already built, the child is built at once. Removal tears down any built views and then
 * drops the whole subtree from both dictionaries. The structure calls add fixed cover,
 * table-of-contents and body parts under the root; a caller-supplied body content workspace
 * becomes the target of the two-argument Add overloads. The lifecycle runs CreateStructure, then
 * CreateDocument, SaveAs, DestroyDocument and DestroyStructure, with each step guarded by two
 * flags.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraReports.UI;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.Protocol.Application.Report {
    /// <summary>
    /// Implements the registration, view-info, generation and structure interfaces over one shared
    /// pair of dictionaries. Every registered non-root entry is also listed in its parent
    /// workspace's ChildrenViews.
    /// </summary>
    internal sealed class Report : IReport {
        private readonly IWorkContext m_workContext;
        private readonly IReportWorkspaceBuilderFactory m_workspaceBuilderFactory;

        /// <summary>
        /// These fixed IDs are built in the constructor. The three part workspaces share a type and
        /// differ only by index 1, 2 and 3, so cover, TOC and body each get their own slot.
        /// </summary>
        private readonly ViewID m_rootViewID;
        private readonly ViewID m_coverPartViewID;
        private readonly ViewID m_tocPartViewID;
        private readonly ViewID m_bodyPartViewID;
        private readonly ViewID m_tocContentViewID;

        /// <summary>
        /// Each flag is set only after the matching Enable call has registered all of its pieces,
        /// and is cleared by the matching Disable call. The flags stop a part from being enabled or
        /// disabled twice.
        /// </summary>
        private bool m_coverEnabled;
        private bool m_tocEnabled;
        private bool m_bodyEnabled;

        /// <summary>
        /// This is the parent used by the two-argument Add overloads. It holds the caller's body
        /// content workspace ID while the body is enabled, and DisableBody resets it to null.
        /// </summary>
        private ViewID m_bodyContentWorkspaceID;

        /// <summary>
        /// A document can exist only over a built structure, and the structure cannot be destroyed
        /// while a document exists.
        /// </summary>
        private bool m_structureCreated;
        private bool m_documentCreated;

        /// <summary>
        /// Workspaces and sections are kept in separate maps because only workspaces hold children.
        /// Lookups that could match either map try the workspace map first.
        /// </summary>
        private readonly IDictionary<ViewID, WorkspaceBuilderInfo> m_workspaceBuilders = new Dictionary<ViewID, WorkspaceBuilderInfo>();
        private readonly IDictionary<ViewID, SectionBuilderInfo> m_sectionBuilders = new Dictionary<ViewID, SectionBuilderInfo>();

        public Report(IWorkContext workContext, IReportWorkspaceBuilderFactory reportWorkspaceBuilderFactory) {
            Guard.ThrowIfParamNull(workContext, "workContext");
            Guard.ThrowIfParamNull(reportWorkspaceBuilderFactory, "reportWorkspaceBuilderFactory");

            m_workContext = workContext;
            m_workspaceBuilderFactory = reportWorkspaceBuilderFactory;

            m_rootViewID = new ViewID(typeof(ReportRootWorkspace), 1);
            m_coverPartViewID = new ViewID(typeof(ReportPartWorkspace), 1);
            m_tocPartViewID = new ViewID(typeof(ReportPartWorkspace), 2);
            m_bodyPartViewID = new ViewID(typeof(ReportPartWorkspace), 3);
            m_tocContentViewID = new ViewID(typeof(TableOfContentReportSection), 1);

            // The root shows no title, numbering, indentation or TOC entry. The parent-derived
            // values set here start the chain for its descendants: indentation level 0, empty
            // parent number text and TitleNumber 1.
            var rootViewInfo = new ReportSectionViewInfo(false, TitleNumberingMode.Disabled, TitleIndentationMode.Disabled, false, "Root") {
                TitleIndentationLevelOfParent = 0,
                TitleNumberTextOfParent = "",
                TitleNumber = 1,
                TableOfContentControlOfParent = null,
            };
            // The root is registered with a null parent and can never be removed, so every later
            // Add can resolve its parent chain back to the root.
            m_workspaceBuilders.Add(m_rootViewID, new WorkspaceBuilderInfo(new ReportWorkspaceBuilder<ReportRootWorkspace>(m_rootViewID), null, rootViewInfo));
        }

        // IReportWorkspaceRegistration 

        void IReportWorkspaceRegistration.Add(IReportWorkspaceBuilder builder, IReportSectionViewInfo viewInfo, ViewID workspaceID) {
            // A duplicate ID, or an unknown parent, throws before anything is stored.
            Guard.ThrowIfTrue(m_workspaceBuilders.ContainsKey(builder.ViewID), new ApplicationException("A builder for that ReportWorkspace (ViewID )is already registered !!!"));

            WorkspaceBuilderInfo parentWorkspaceBuilderInfo;
            if(m_workspaceBuilders.TryGetValue(workspaceID, out parentWorkspaceBuilderInfo) == false) {
                Guard.Throw(new ApplicationException("The specified parent Workspace was not registered !!!"));
            }

            var workspaceBuilderInfo = new WorkspaceBuilderInfo(builder, workspaceID, viewInfo);
            m_workspaceBuilders.Add(builder.ViewID, workspaceBuilderInfo);
            // Appending to the parent's list fixes the build order, because children are created
            // in the order they were registered.
            parentWorkspaceBuilderInfo.ChildrenViews.Add(builder.ViewID);

            // If the structure is already built down to this parent, the new subtree is built and
            // attached immediately. Otherwise it waits for CreateStructure.
            if(parentWorkspaceBuilderInfo.IsViewCreated) {
                RecursiveCreateWorkspace(builder.ViewID);
            }
        }

        void IReportWorkspaceRegistration.Add(IReportWorkspaceBuilder builder, IReportSectionViewInfo viewInfo) {
            // Routes to the body content workspace. The flag is set only at the end of EnableBody,
            // so EnableBody itself must use the three-argument form.
            Guard.ThrowIfFalse(m_bodyEnabled, new ApplicationException("The report Body part was not enabled !!!"));

            ((IReportWorkspaceRegistration)this).Add(builder, viewInfo, m_bodyContentWorkspaceID);
        }

        void IReportWorkspaceRegistration.Remove(ViewID viewToRemove) {
            Guard.ThrowIfTrue(viewToRemove.Equals(m_rootViewID), new ApplicationException("Cannot remove the root workspace !!!"));

            WorkspaceBuilderInfo workspaceBuilderInfo;
            if(m_workspaceBuilders.TryGetValue(viewToRemove, out workspaceBuilderInfo) == false) {
                Guard.Throw(new ApplicationException("The specified ReportWorkspace was not added !!!"));
            }

            // Built views are torn down children first, so the parent workspace is still available
            // to detach them.
            if(workspaceBuilderInfo.IsViewCreated) {
                RecursiveDestroyWorkspace(viewToRemove);
            }

            // The entry is unlinked from its parent, and then its whole subtree is dropped from
            // both dictionaries. Example: removing the built cover part destroys the cover content
            // section, then the part itself, and then deletes both entries.
            m_workspaceBuilders[workspaceBuilderInfo.ParentViewID].ChildrenViews.Remove(viewToRemove);
            RecursiveRemove(viewToRemove);
        }

        // IReportSectionRegistration

        void IReportSectionRegistration.Add(IReportSectionBuilder builder, IReportSectionViewInfo viewInfo, ViewID workspaceID) {
            Guard.ThrowIfTrue(m_sectionBuilders.ContainsKey(builder.ViewID), new ApplicationException("A builder for that ReportSection (ViewID )is already registered !!!"));

            WorkspaceBuilderInfo workspaceBuilderInfo;
            if(m_workspaceBuilders.TryGetValue(workspaceID, out workspaceBuilderInfo) == false) {
                Guard.Throw(new ApplicationException("The specified parent Workspace was not registered !!!"));
            }

            var sectionBuilderInfo = new SectionBuilderInfo(builder, workspaceID, viewInfo);
            m_sectionBuilders.Add(builder.ViewID, sectionBuilderInfo);
            workspaceBuilderInfo.ChildrenViews.Add(builder.ViewID);

            if(workspaceBuilderInfo.IsViewCreated) {
                CreateSection(builder.ViewID);
            }
        }

        void IReportSectionRegistration.Add(IReportSectionBuilder builder, IReportSectionViewInfo viewInfo) {
            Guard.ThrowIfFalse(m_bodyEnabled, new ApplicationException("The report Body part was not enabled !!!"));

            ((IReportSectionRegistration)this).Add(builder, viewInfo, m_bodyContentWorkspaceID);
        }

        /// <summary>
        /// Unlike workspace removal, an unknown section ID is silently ignored instead of raising
        /// an error.
        /// </summary>
        void IReportSectionRegistration.Remove(ViewID viewToRemove) {
            SectionBuilderInfo sectionBuilderInfo;
            if(m_sectionBuilders.TryGetValue(viewToRemove, out sectionBuilderInfo) == false) {
                return;
            }

            if(sectionBuilderInfo.IsViewCreated) {
                DestroySection(viewToRemove);
            }

            m_workspaceBuilders[sectionBuilderInfo.ParentViewID].ChildrenViews.Remove(viewToRemove);
            RecursiveRemove(viewToRemove);
        }

        // IReportViewInfoService

        TViewInfo IReportViewInfoService.GetViewInfo<TViewInfo>(ViewID sectionID) {
            Guard.ThrowIfTrue(sectionID == m_rootViewID, new ApplicationException("Cannot access the Root ViewInfo !!!"));

            // The `as` conversion yields null when the stored view info is not a TViewInfo.
            if(m_workspaceBuilders.ContainsKey(sectionID)) {
                return m_workspaceBuilders[sectionID].ViewInfo as TViewInfo;
            } else if(m_sectionBuilders.ContainsKey(sectionID)) {
                return m_sectionBuilders[sectionID].ViewInfo as TViewInfo;
            } else {
                Guard.Throw(new ApplicationException("Hum ! If its not a Workspace, nor a Section, then what is it ???!!!"));
                return default(TViewInfo);
            }
        }

        void IReportViewInfoService.SetViewInfo(ViewID sectionID, IReportSectionViewInfo sectionViewInfo) {
            Guard.ThrowIfTrue(sectionID == m_rootViewID, new ApplicationException("Cannot change the Root ViewInfo !!!"));

            WorkspaceBuilderInfo workspaceBuilderInfo;
            if(m_workspaceBuilders.TryGetValue(sectionID, out workspaceBuilderInfo)) {
                // The new info is stored even if nothing is built yet, so it takes effect at the
                // next creation. If the view is already built, its parent workspace applies the
                // new info to the live view.
                workspaceBuilderInfo.ViewInfo = sectionViewInfo;
                if(workspaceBuilderInfo.IsViewCreated) {
                    m_workspaceBuilders[workspaceBuilderInfo.ParentViewID].Workspace.ApplyViewInfoToReportSection(workspaceBuilderInfo.Workspace, workspaceBuilderInfo.ViewInfo);
                }
            } else {
                SectionBuilderInfo sectionBuilderInfo;
                if(m_sectionBuilders.TryGetValue(sectionID, out sectionBuilderInfo)) {
                    sectionBuilderInfo.ViewInfo = sectionViewInfo;
                    if(sectionBuilderInfo.IsViewCreated) {
                        m_workspaceBuilders[sectionBuilderInfo.ParentViewID].Workspace.ApplyViewInfoToReportSection(sectionBuilderInfo.Section, sectionBuilderInfo.ViewInfo);
                    }
                } else {
                    Guard.Throw(new ApplicationException("Hum ! If its not a Workspace, nor a Section, then what is it ???!!!"));
                }
            }
        }

        // IReportRegisteredWorkspaceService

        IList<ViewID> IReportRegisteredWorkspaceService.GetRegisteredWorkspaces() {
            // Return a copy of the list of Workspaces
            return new List<ViewID>(m_workspaceBuilders.Keys);
        }

        IList<ViewID> IReportRegisteredWorkspaceService.GetWorkspaceRegisteredChildren(ViewID workspaceID) {
            Guard.ThrowIfFalse(m_workspaceBuilders.ContainsKey(workspaceID), new ApplicationException("Given ViewID is not a registered Workspace !!!"));
            
            // Copy the same list, so that it cannot be modified
            return new List<ViewID>(m_workspaceBuilders[workspaceID].ChildrenViews);
        }

        // IReportGenerationService
        public bool IsDocumentCreated {
            get {
                return m_documentCreated;
            }
        }

        public bool IsStructureCreated {
            get {
                return m_structureCreated;
            }
        }

        /// <summary>
        /// Builds the whole registered tree from the root downward, so any parts enabled before
        /// this call are created along with it.
        /// </summary>
        void IReportGenerationService.CreateStructure() {
            Guard.ThrowIfTrue(m_structureCreated, new ApplicationException("Report structure already created !!!"));
            
            RecursiveCreateWorkspace(m_rootViewID);

            m_structureCreated = true;
        }

        void IReportGenerationService.CreateDocument() {
            Guard.ThrowIfFalse(m_structureCreated, new ApplicationException("Report structure must first be created !!!"));
            Guard.ThrowIfTrue(m_documentCreated, new ApplicationException("Report document already created !!!"));

            // The document comes from the root workspace alone. That workspace exists only while
            // the structure is built, which is why the first guard is needed.
            RootWorkspace.BuildReport();

            m_documentCreated = true;
        }

        void IReportGenerationService.SaveAs(string fileName, ReportFileFormat fileFormat) {
            Guard.ThrowIfFalse(m_documentCreated, new ApplicationException("Report document must be created !!!"));

            RootWorkspace.SaveReportAs(fileName, fileFormat);
        }

        void IReportGenerationService.DestroyDocument() {
            Guard.ThrowIfFalse(m_documentCreated, new ApplicationException("Report document was not created !!!"));

            RootWorkspace.DestroyReport();

            m_documentCreated = false;
        }

        void IReportGenerationService.DestroyStructure() {
            Guard.ThrowIfTrue(m_documentCreated, new ApplicationException("Report document must be destroyed first !!!"));
            Guard.ThrowIfFalse(m_structureCreated, new ApplicationException("Report structure was not created !!!"));
            
            // Tears the tree down from the bottom up. Registrations stay in place, so a later
            // CreateStructure rebuilds the same tree.
            RecursiveDestroyWorkspace(m_rootViewID);

            m_structureCreated = false;
        }

        // IReportStructure

        void IReportStructureService.EnableCover(IReportSectionBuilder coverContentSectionBuilder) {
            // Registers the cover part workspace under the root, with the caller's section as its
            // content. If the structure is already built, both are created immediately through the
            // Add calls.
            Guard.ThrowIfTrue(m_coverEnabled, new ApplicationException("Cover already enabled !!!"));

            Guard.ThrowIfParamNull(coverContentSectionBuilder, "Must supply a SectionBuilder for the Cover Content !!!");

            // Cover container
            var coverViewInfo = new ReportRootViewInfo(false, TitleNumberingMode.Disabled, TitleIndentationMode.Disabled, false, "Cover", ReportPart.Cover);
            ((IReportWorkspaceRegistration)this).Add(new ReportWorkspaceBuilder<ReportPartWorkspace>(m_coverPartViewID), coverViewInfo, m_rootViewID);

            // Cover content
            var coverContentViewInfo = new ReportPartViewInfo(false, TitleNumberingMode.Disabled, TitleIndentationMode.Disabled, false, "Cover Content", ReportPartSubdivision.Content);
            ((IReportSectionRegistration)this).Add(coverContentSectionBuilder, coverContentViewInfo, m_coverPartViewID);

            m_coverEnabled = true;
        }

        void IReportStructureService.DisableCover() {
            Guard.ThrowIfFalse(m_coverEnabled, new ApplicationException("Cover already disabled !!!"));

            ((IReportWorkspaceRegistration)this).Remove(m_coverPartViewID);

            m_coverEnabled = false;
        }

        /// <summary>
        /// The TOC content is always a TableOfContentReportSection, built here from the work
        /// context. The header and footer are optional and are skipped when null. Children are
        /// created in the order content, header, footer.
        /// </summary>
        void IReportStructureService.EnableTableOfContent(IReportSectionBuilder tocHeaderSectionBuilder, IReportSectionBuilder tocFooterSectionBuilder) {
            Guard.ThrowIfTrue(m_tocEnabled, new ApplicationException("TOC already enabled !!!"));

            // TOC container
            var tocViewInfo = new ReportRootViewInfo(false, TitleNumberingMode.Disabled, TitleIndentationMode.Disabled, false, "TOC", ReportPart.TableOfContent);
            ((IReportWorkspaceRegistration)this).Add(new ReportWorkspaceBuilder<ReportPartWorkspace>(m_tocPartViewID), tocViewInfo, m_rootViewID);

            // TOC content
            var tocContentViewInfo = new ReportPartViewInfo(false, TitleNumberingMode.Disabled, TitleIndentationMode.Disabled, false, "TOC Content", ReportPartSubdivision.Content);
            var tocContentSectionBuilder = new ReportSectionBuilder<TableOfContentReportSection>(m_workContext, m_tocContentViewID);
            ((IReportSectionRegistration)this).Add(tocContentSectionBuilder, tocContentViewInfo, m_tocPartViewID);

            // TOC header
            if(tocHeaderSectionBuilder != null) {
                var tocHeaderViewInfo = new ReportPartViewInfo(false, TitleNumberingMode.Disabled, TitleIndentationMode.Disabled, false, "TOC Header", ReportPartSubdivision.PageHeader);
                ((IReportSectionRegistration)this).Add(tocHeaderSectionBuilder, tocHeaderViewInfo, m_tocPartViewID);
            }

            // TOC Footer
            if(tocFooterSectionBuilder != null) {
                var tocFooterViewInfo = new ReportPartViewInfo(false, TitleNumberingMode.Disabled, TitleIndentationMode.Disabled, false, "TOC Footer", ReportPartSubdivision.PageFooter);
                ((IReportSectionRegistration)this).Add(tocFooterSectionBuilder, tocFooterViewInfo, m_tocPartViewID);
            }

            m_tocEnabled = true;
        }

        void IReportStructureService.DisableTableOfContent() {
            Guard.ThrowIfFalse(m_tocEnabled, new ApplicationException("TOC already disabled !!!"));

            ((IReportWorkspaceRegistration)this).Remove(m_tocPartViewID);

            m_tocEnabled = false;
        }

        /// <summary>
        /// The body part holds a caller-supplied content workspace rather than a section, so later
        /// two-argument Add calls can place workspaces and sections inside it. The header and
        /// footer are optional.
        /// </summary>
        void IReportStructureService.EnableBody(IReportSectionBuilder bodyHeaderSectionBuilder, IReportWorkspaceBuilder bodyContentWorkspaceBuilder, IReportSectionBuilder bodyFooterSectionBuilder) {
            Guard.ThrowIfTrue(m_bodyEnabled, new ApplicationException("Body already enabled !!!"));
            Guard.ThrowIfParamNull(bodyContentWorkspaceBuilder, "Must supply a SectionBuilder for the Body Content !!!");

            // Recorded first; it becomes the default parent for the two-argument Add overloads
            // once m_bodyEnabled is set below.
            m_bodyContentWorkspaceID = bodyContentWorkspaceBuilder.ViewID;

            // Body container
            var bodyViewInfo = new ReportRootViewInfo(false, TitleNumberingMode.Disabled, TitleIndentationMode.Disabled, false, "Body", ReportPart.Body);
            ((IReportWorkspaceRegistration)this).Add(new ReportWorkspaceBuilder<ReportPartWorkspace>(m_bodyPartViewID), bodyViewInfo, m_rootViewID);

            // Body content
            var bodyContentViewInfo = new ReportPartViewInfo(false, TitleNumberingMode.Disabled, TitleIndentationMode.Disabled, false, "Body Content", ReportPartSubdivision.Content);
            ((IReportWorkspaceRegistration)this).Add(bodyContentWorkspaceBuilder, bodyContentViewInfo, m_bodyPartViewID);

            // Body header
            if(bodyHeaderSectionBuilder != null) {
                var bodyHeaderViewInfo = new ReportPartViewInfo(false, TitleNumberingMode.Disabled, TitleIndentationMode.Disabled, false, "Body Header", ReportPartSubdivision.PageHeader);
                ((IReportSectionRegistration)this).Add(bodyHeaderSectionBuilder, bodyHeaderViewInfo, m_bodyPartViewID);
            }

            // Body Footer
            if(bodyFooterSectionBuilder != null) {
                var bodyFooterViewInfo = new ReportPartViewInfo(false, TitleNumberingMode.Disabled, TitleIndentationMode.Disabled, false, "Body Footer", ReportPartSubdivision.PageFooter);
                ((IReportSectionRegistration)this).Add(bodyFooterSectionBuilder, bodyFooterViewInfo, m_bodyPartViewID);
            }

            m_bodyEnabled = true;
        }

        void IReportStructureService.DisableBody() {
            Guard.ThrowIfFalse(m_bodyEnabled, new ApplicationException("Body already disabled !!!"));

            ((IReportWorkspaceRegistration)this).Remove(m_bodyPartViewID);

            m_bodyContentWorkspaceID = null;
            m_bodyEnabled = false;
        }


        // Privates helper methods
        private sealed class WorkspaceBuilderInfo {
            /// <summary>
            /// Per-workspace record holding the builder, the parent ID (null for the root), the
            /// current view info, the live workspace once built, and the ordered child IDs.
            /// </summary>
            private readonly IReportWorkspaceBuilder m_builder;
            private readonly ViewID m_parentViewID;
            private IReportSectionViewInfo m_viewInfo;

            /// <summary>
            /// Non-null exactly while the workspace is built. IsViewCreated reads this property,
            /// and RecursiveDestroyWorkspace resets it to null.
            /// </summary>
            public IReportWorkspace Workspace { get; set; }

            /// <summary>
            /// Holds both workspace and section IDs, and its order is the creation order.
            /// </summary>
            private readonly IList<ViewID> m_childrenViews = new List<ViewID>();

            public WorkspaceBuilderInfo(IReportWorkspaceBuilder builder, ViewID parentViewID, IReportSectionViewInfo viewInfo) {
                m_builder = builder;
                m_parentViewID = parentViewID;
                m_viewInfo = viewInfo;
            }

            public IReportWorkspaceBuilder Builder {
                get {
                    return m_builder;
                }
            }

            public ViewID ParentViewID {
                get {
                    return m_parentViewID;
                }
            }

            public IReportSectionViewInfo ViewInfo {
                get {
                    return m_viewInfo;
                }

                set {
                    m_viewInfo = value;
                }
            }

            public IList<ViewID> ChildrenViews {
                get {
                    return m_childrenViews;
                }
            }

            public bool IsViewCreated {
                get {
                    return Workspace != null;
                }
            }
        }

        private sealed class SectionBuilderInfo {
            /// <summary>
            /// The same kind of record for a leaf section. A section has no children, and its
            /// Section property is non-null only while it is built.
            /// </summary>
            private readonly IReportSectionBuilder m_builder;
            private readonly ViewID m_parentViewID;
            private IReportSectionViewInfo m_viewInfo;

            public IReportSection Section { get; set; }

            public SectionBuilderInfo(IReportSectionBuilder builder, ViewID parentViewID, IReportSectionViewInfo viewInfo) {
                m_builder = builder;
                m_parentViewID = parentViewID;
                m_viewInfo = viewInfo;
            }

            public IReportSectionBuilder Builder {
                get {
                    return m_builder;
                }
            }

            public ViewID ParentViewID {
                get {
                    return m_parentViewID;
                }
            }

            public IReportSectionViewInfo ViewInfo {
                get {
                    return m_viewInfo;
                }

                set {
                    m_viewInfo = value;
                }
            }

            public bool IsViewCreated {
                get {
                    return Section != null;
                }
            }
        }

        /// <summary>
        /// Returns null before CreateStructure or after DestroyStructure, because the root's
        /// Workspace is unset then. It is also null if the root workspace is not an
        /// IReportRootWorkspace.
        /// </summary>
        private IReportRootWorkspace RootWorkspace {
            get {
                return m_workspaceBuilders[m_rootViewID].Workspace as IReportRootWorkspace;
            }
        }

        /// <summary>
        /// Recurses only through workspaces. Any ID not found in the workspace map must be a
        /// section, which is removed as a leaf. Children are deleted before their parent, and the
        /// child lists are not modified while being walked.
        /// </summary>
        private void RecursiveRemove(ViewID viewToRemove) {
            WorkspaceBuilderInfo workspaceBuilderInfo;
            if(m_workspaceBuilders.TryGetValue(viewToRemove, out workspaceBuilderInfo)) {
                foreach(var childID in workspaceBuilderInfo.ChildrenViews) {
                    RecursiveRemove(childID);
                }

                m_workspaceBuilders.Remove(viewToRemove);
            } else {
                Guard.ThrowIfFalse(m_sectionBuilders.ContainsKey(viewToRemove), new ApplicationException("Hum ! If its not a Workspace, it should be a Section !!!!"));

                m_sectionBuilders.Remove(viewToRemove);
            }
        }

        /// <summary>
        /// Builds in pre-order: the workspace is created, attached to its parent (except the root,
        /// which has none) and shown with its view info, and then its children are built in list
        /// order. As a result, every parent exists before its children attach to it.
        /// </summary>
        private void RecursiveCreateWorkspace(ViewID viewToCreate) {
            Guard.ThrowIfFalse(m_workspaceBuilders.ContainsKey(viewToCreate), new ApplicationException("View to create is not a workspace !!!"));
            Guard.ThrowIfTrue(m_workspaceBuilders[viewToCreate].IsViewCreated, new ApplicationException("Workspace is already craeted !!!"));

            var workspaceBuilderInfo = m_workspaceBuilders[viewToCreate];
            workspaceBuilderInfo.Workspace = ((IReportSectionBuilder)workspaceBuilderInfo.Builder).Create<IReportWorkspace>();

            if(viewToCreate != m_rootViewID) {
                m_workspaceBuilders[workspaceBuilderInfo.ParentViewID].Workspace.AddReportSection(workspaceBuilderInfo.Workspace, workspaceBuilderInfo.ViewInfo);
            }

            workspaceBuilderInfo.Workspace.ShowView(workspaceBuilderInfo.ViewInfo);

            foreach(var childViewID in workspaceBuilderInfo.ChildrenViews) {
                if(m_workspaceBuilders.ContainsKey(childViewID)) {
                    RecursiveCreateWorkspace(childViewID);
                } else if(m_sectionBuilders.ContainsKey(childViewID)) {
                    CreateSection(childViewID);
                } else {
                    Guard.Throw(new ApplicationException("Hum ! If its not a Workspace, nor a Section, then what is it ???!!!"));
                }
            } 
        }

        /// <summary>
        /// Tears down in post-order, mirroring RecursiveCreateWorkspace. Children go first; then
        /// the workspace is detached from its parent using the same view info it was attached with,
        /// DestroyView runs, and Workspace is cleared so IsViewCreated becomes false.
        /// </summary>
        private void RecursiveDestroyWorkspace(ViewID viewToDestroy) {
            Guard.ThrowIfFalse(m_workspaceBuilders.ContainsKey(viewToDestroy), new ApplicationException("View to destroy is not a workspace !!!"));
            Guard.ThrowIfFalse(m_workspaceBuilders[viewToDestroy].IsViewCreated, new ApplicationException("Workspace is not created !!!"));

            var workspaceBuilderInfo = m_workspaceBuilders[viewToDestroy];
            foreach(var childViewID in workspaceBuilderInfo.ChildrenViews) {
                if(m_workspaceBuilders.ContainsKey(childViewID)) {
                    RecursiveDestroyWorkspace(childViewID);
                } else if(m_sectionBuilders.ContainsKey(childViewID)) {
                    DestroySection(childViewID);
                } else {
                    Guard.Throw(new ApplicationException("Hum ! If its not a Workspace, nor a Section, then what is it ???!!!"));
                }
            }

            if(viewToDestroy != m_rootViewID) {
                m_workspaceBuilders[workspaceBuilderInfo.ParentViewID].Workspace.RemoveReportSection(workspaceBuilderInfo.Workspace, workspaceBuilderInfo.ViewInfo);
            }

            workspaceBuilderInfo.Workspace.DestroyView();

            workspaceBuilderInfo.Workspace = null;
        }

        /// <summary>
        /// The parent workspace must already be built, because the section is attached to it before
        /// ShowView runs. Callers reach this only from a built parent.
        /// </summary>
        private void CreateSection(ViewID sectionToCreate) {
            Guard.ThrowIfFalse(m_sectionBuilders.ContainsKey(sectionToCreate), new ApplicationException("View to create is not a Section !!!!"));
            Guard.ThrowIfTrue(m_sectionBuilders[sectionToCreate].IsViewCreated, new ApplicationException("Section is already created !!!"));

            var sectionBuilderInfo = m_sectionBuilders[sectionToCreate];
            sectionBuilderInfo.Section = sectionBuilderInfo.Builder.Create<IReportSection>();
            m_workspaceBuilders[sectionBuilderInfo.ParentViewID].Workspace.AddReportSection(sectionBuilderInfo.Section, sectionBuilderInfo.ViewInfo);
            sectionBuilderInfo.Section.ShowView(sectionBuilderInfo.ViewInfo);
        }

        /// <summary>
        /// Detaches the section before DestroyView, then clears Section so a later CreateSection
        /// can rebuild it.
        /// </summary>
        private void DestroySection(ViewID viewToDestroy) {
            Guard.ThrowIfFalse(m_sectionBuilders.ContainsKey(viewToDestroy), new ApplicationException("View to destroy is not a Section !!!!"));
            Guard.ThrowIfFalse(m_sectionBuilders[viewToDestroy].IsViewCreated, new ApplicationException("Section is not created !!!"));

            var sectionBuilderInfo = m_sectionBuilders[viewToDestroy];
            m_workspaceBuilders[sectionBuilderInfo.ParentViewID].Workspace.RemoveReportSection(sectionBuilderInfo.Section, sectionBuilderInfo.ViewInfo);
            sectionBuilderInfo.Section.DestroyView();
            sectionBuilderInfo.Section = null;
        }
    }
}
