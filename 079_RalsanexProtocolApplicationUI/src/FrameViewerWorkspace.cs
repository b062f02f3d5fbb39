/*
 * Hosts a frame viewer as a column of section buttons on the left. For the selected section, a
 * summary view takes that button's place and a detailed view fills the rest of the area. Building
 * the visual layout creates one button per section descriptor in the builder's layout, and
 * clicking a button calls SelectFrameSection. That method closes the previous section's two views,
 * recomputes the bounds table and creates the new pair inside those bounds. Layout, view creation,
 * resizing and painting all share m_viewBounds, so it must be refreshed before any of them look up
 * a view, and a LayoutChanged event rebuilds the buttons while keeping the last selection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Application.UI
{
    public class FrameViewerWorkspace : UserControlWorkspace
    {
        /// <summary>
        /// The two dictionaries map buttons and section descriptors in both directions: a click
        /// needs the descriptor of its button, and layout needs the button of each descriptor.
        /// </summary>
        public FrameViewerWorkspace(FrameViewerWorkspaceBuilder workspaceBuilder)
            : base(workspaceBuilder)
        {
            m_frameViewerWorkspaceBuilder = workspaceBuilder;

            m_buttonToFrameTabDescriptorMap = new Dictionary<XButton, FrameSectionDescriptor>();
            m_frameTabDescriptorToButtonMap = new Dictionary<FrameSectionDescriptor, XButton>();
            m_viewBounds = new Dictionary<FrameSectionViewInfo, Rectangle>();
        }

        /// <summary>
        /// Returns true when any hosted view carries the ID, found by a linear search over Views;
        /// which view is active plays no part.
        /// </summary>
        public override bool OnIsViewActivated(ViewID viewID)
        {
            foreach (IView view in this.Views)
            {
                if (view.ViewID == viewID)
                {
                    return true;
                }
            }

            return false;
        }

        public override void OnActivate(IView view)
        {
            // Requires the controller to implement IViewInformable, since the result of the cast
            // is used directly.
            IViewInformable controller = Builder.Controller as IViewInformable;

            view.ShowView(controller.GetViewInfo<IViewInfo>(view.ViewID));
        }

        public override void OnApplyViewInfo(IView view, IViewInfo viewInfo)
        {
            // The info must belong to the selected section, because only those two infos have an
            // entry in m_viewBounds; any other key makes the indexer throw KeyNotFoundException.
            FrameSectionViewInfo frameTabViewInfo = (FrameSectionViewInfo)viewInfo;

            SetViewControlBounds(view, m_viewBounds[frameTabViewInfo]);
        }

        public override void OnClose(IView view)
        {
            // The control is detached from this workspace before DestroyView runs on the view.
            this.Controls.Remove(view.GetControl());
            view.DestroyView();
        }

        public override void OnHide(IView view)
        {
            view.HideView();
        }

        public override void OnShow(IView view, IViewInfo viewInfo)
        {
            Control control = view.GetControl();

            // Depends on a section being selected. SelectFrameSection sets the selection before
            // creating views, so each new view takes the colour of its own section. Setting Parent
            // adds the control to this workspace's Controls.
            control.BackColor = m_currentlySelectedFrameSectionDescriptor.BackColor;
            control.Parent = this;
        }

        public override void OnShowAndActivateViewID(ViewID viewID)
        {
        }

        public override void OnAddViewID(ViewID viewID)
        {
            // While the workspace is hidden, added view IDs are ignored. Otherwise the view is
            // created in its zone, which needs an entry for its info in m_viewBounds.
            if (Visible)
            {
                IViewInformable controller = Builder.Controller as IViewInformable;

                if (controller != null)
                {
                    FrameViewerWorkspaceBuilder frameTabWorkspaceBuilder = (FrameViewerWorkspaceBuilder)Builder;
                    IViewBuilder viewBuilder = frameTabWorkspaceBuilder.Controller.GetViewBuilder(viewID);
                    FrameSectionViewInfo frameTabViewInfo = controller.GetViewInfo<FrameSectionViewInfo>(viewID);
                    IView view = this.CreateViewInZone(viewBuilder, frameTabViewInfo);
                    Activate(view);
                }
            }
        }

        public override void OnRemoveViewID(ViewID viewID)
        {
            IView viewAlreadyCreated;
            // IDs with no created view are ignored.
            bool viewExists = IsRequestedViewAlreadyCreated(viewID, out viewAlreadyCreated);

            if (viewExists)
            {
                Close(viewAlreadyCreated);
            }
        }

        public override ViewInfo ConvertFrom(IViewInfo source)
        {
            return ViewInfo.ConvertTo<ViewInfo>(source);
        }

        public override void OnCreateView(ViewID ID, object tag)
        {
            this.CreateVisualLayout();
            // Buttons are built before subscribing, and both happen before the base class creates
            // the view; DestroyView undoes these steps in reverse order.
            m_frameViewerWorkspaceBuilder.LayoutChanged += new EventHandler(m_frameTabWorkspaceBuilder_LayoutChanged);

            base.OnCreateView(ID, tag);
        }

        public override void DestroyView()
        {
            // A new delegate on the same method and instance removes the earlier subscription,
            // because delegates compare equal by target and method.
            m_frameViewerWorkspaceBuilder.LayoutChanged -= new EventHandler(m_frameTabWorkspaceBuilder_LayoutChanged);

            ReadOnlyCollection<object> views = this.Views;
            for (int i = 0; i < views.Count; i++)
            {
                Close(views[i]);
            }

            // Views are closed before the layout is destroyed. DestroyVisualLayout also saves the
            // current selection so a later OnCreateView can restore it.
            this.DestroyVisualLayout();

            base.DestroyView();
        }

        public override void ShowView(IViewInfo displayInfo)
        {
            // Takes the parent's background so the area around the views matches the surrounding
            // window.
            if (Parent != null && BackColor != Parent.BackColor)
            {
                BackColor = Parent.BackColor;
            }

            // Show still runs when there is no view to show.
            IViewBuilder viewBuilder = this.GetViewToShowBuilder();
            if (viewBuilder != null)
            {
                this.SwitchToViewInternal(viewBuilder);
            }

            Show();
        }

        protected void SwitchToViewInternal(IViewBuilder viewBuilder)
        {
            IView view = ActiveView as IView;

            if (view != null)
            {
                // Asking for the view that is already active does nothing, so that view is neither
                // hidden nor re-created.
                if (viewBuilder.ViewID.Equals(view.ViewID))
                {
                    return;
                }

                HideOrCloseView(view);
            }

            this.ShowViewInternal(viewBuilder);
        }

        private void ShowViewInternal(IViewBuilder viewBuilder)
        {
            IView viewAlreadyCreated;
            bool viewExists = IsRequestedViewAlreadyCreated(viewBuilder.ViewID, out viewAlreadyCreated);

            // An existing view is reactivated rather than created a second time.
            if (viewExists)
            {
                Activate(viewAlreadyCreated);
                return;
            }

            this.CreateAndActivateInternal(viewBuilder);
        }

        private void CreateAndActivateInternal(IViewBuilder viewToShowBuilder)
        {
            IViewInformable controller = Builder.Controller as IViewInformable;
            if (controller != null)
            {
                // Nothing is created directly here: selecting the section that owns the view
                // creates both its summary and detailed views. If the info is not a
                // FrameSectionViewInfo, or the controller lacks IViewInformable, the request has
                // no effect.
                FrameSectionViewInfo viewInfo = controller.GetViewInfo<IViewInfo>(viewToShowBuilder.ViewID) as FrameSectionViewInfo;
                if (viewInfo != null)
                {
                    this.SelectFrameSection(viewInfo.FrameSectionDescriptor);
                }
            }
        }

        private IViewBuilder GetViewToShowBuilder()
        {
            // Falls back from the controller's selected view to the first registered one. For
            // registered views [A, B] and no selection, A is used, and with none registered null
            // is returned.
            ViewID selectedView = Builder.Controller.SelectedView;

            if (selectedView != null)
            {
                return Builder.Controller.GetViewBuilder(selectedView);
            }

            IList<ViewID> registeredViews = Builder.Controller.GetRegisteredViews();
            if (registeredViews.Count > 0)
            {
                return Builder.Controller.GetViewBuilder(registeredViews[0]);
            }

            return null;
        }

        public override void HideView()
        {
            // Every hosted view goes through HideOrCloseView before the workspace itself hides.
            ReadOnlyCollection<object> views = this.Views;
            for (int i = 0; i < views.Count; i++)
            {
                IView view = (IView)views[i];

                HideOrCloseView(view);
            }

            Hide();
        }

        protected override void OnResize(EventArgs e)
        {
            IViewInformable controller = Builder.Controller as IViewInformable;
            if (controller != null)
            {
                // Bounds are only recomputed while a section is selected.
                if (m_currentlySelectedFrameSectionDescriptor != null)
                {
                    UpdateViewsAndButtonsBounds();
                }

                FrameViewerWorkspaceBuilder frameTabWorkspaceBuilder = (FrameViewerWorkspaceBuilder)Builder;
                IList<ViewID> registeredViews = frameTabWorkspaceBuilder.Controller.GetRegisteredViews();
                for (int i = 0; i < registeredViews.Count; i++)
                {
                    IView viewAlreadyCreated;
                    // Each created view is moved to its recomputed rectangle. This relies on the
                    // created views being the selected section's pair, because other infos have no
                    // bounds entry.
                    if (IsRequestedViewAlreadyCreated(registeredViews[i], out viewAlreadyCreated))
                    {
                        FrameSectionViewInfo frameTabViewInfo = controller.GetViewInfo<FrameSectionViewInfo>(registeredViews[i]);

                        Rectangle bounds = m_viewBounds[frameTabViewInfo];

                        SetViewControlBounds(viewAlreadyCreated, bounds);
                    }
                }

                // Repaints so that the border drawn in OnPaint follows the new positions.
                Invalidate();
            }

            base.OnResize(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            IViewInformable controller = Builder.Controller as IViewInformable;

            // Nothing is drawn without a selection. Otherwise a frame goes around the detailed
            // view's rectangle and a vertical line along the summary view's left edge, and the
            // using block disposes the Pen.
            if (controller != null && m_currentlySelectedFrameSectionDescriptor != null)
            {
                FrameSectionViewInfo detailedViewInfo = controller.GetViewInfo<FrameSectionViewInfo>(m_currentlySelectedFrameSectionDescriptor.DetailedViewId);
                FrameSectionViewInfo summaryViewInfo = controller.GetViewInfo<FrameSectionViewInfo>(m_currentlySelectedFrameSectionDescriptor.SummaryViewId);

                Rectangle detailedBounds = m_viewBounds[detailedViewInfo];
                Rectangle summaryBounds = m_viewBounds[summaryViewInfo];

                using (Pen pen = new Pen(RalsanexColors.WorkspaceBorderColor))
                {
                    e.Graphics.DrawRectangle(pen, detailedBounds);
                    e.Graphics.DrawLine(pen, summaryBounds.Left, summaryBounds.Top, summaryBounds.Left, summaryBounds.Bottom);
                }
            }

            base.OnPaint(e);
        }

        #region Visual Layout

        private void CreateVisualLayout()
        {
            // The selection is cleared first and restored only if the descriptor saved by
            // DestroyVisualLayout is again in the layout; otherwise no section is selected after a
            // rebuild.
            m_currentlySelectedFrameSectionDescriptor = null;

            foreach (FrameSectionDescriptor ftd in m_frameViewerWorkspaceBuilder.Layout)
            {
                XButton ftdButton = new XButton();
                ftdButton.Text = ftd.ButtonText;

                this.Controls.Add(ftdButton);
                ftdButton.Click += new EventHandler(ftdButton_Click);

                // Dictionary.Add throws ArgumentException if the layout lists the same descriptor
                // twice.
                m_frameTabDescriptorToButtonMap.Add(ftd, ftdButton);
                m_buttonToFrameTabDescriptorMap.Add(ftdButton, ftd);

                // Recreate the previous state of the frame tabs (if visible when destroyed)
                if (m_lastSelectedFrameSectionDescriptor != null && m_lastSelectedFrameSectionDescriptor == ftd)
                {
                    m_currentlySelectedFrameSectionDescriptor = ftd;
                }
            }

            UpdateViewsAndButtonsBounds();
        }

        private void DestroyVisualLayout()
        {
            foreach (XButton button in m_frameTabDescriptorToButtonMap.Values)
            {
                button.Click -= new EventHandler(ftdButton_Click);

                this.Controls.Remove(button);
                button.Dispose();
            }

            m_frameTabDescriptorToButtonMap.Clear();
            m_buttonToFrameTabDescriptorMap.Clear();
            // The selection is kept in m_lastSelectedFrameSectionDescriptor so CreateVisualLayout
            // can restore it after a reload.
            m_lastSelectedFrameSectionDescriptor = m_currentlySelectedFrameSectionDescriptor;
            m_currentlySelectedFrameSectionDescriptor = null;
        }

        private void ReloadLayout()
        {
            // The order matters: destroying first empties both maps, which CreateVisualLayout then
            // refills with Add.
            this.DestroyVisualLayout();
            this.CreateVisualLayout();
        }

        private void ftdButton_Click(object sender, System.EventArgs e)
        {
            // Hidden or disabled buttons do not raise Click from the user, so neither the selected
            // section (its button is hidden) nor a read-only section can be chosen here.
            SelectFrameSection(m_buttonToFrameTabDescriptorMap[sender as XButton]);
        }

        private void UpdateViewsAndButtonsBounds()
        {
            // Buttons are stacked from y = 18 at x = 8, and each unselected button moves the
            // cursor down by its own height. For example, two 24-pixel buttons land at 18 and 42.
            const int top = 18;
            int top_2 = top;

            // The table is rebuilt from scratch and afterwards holds entries for the selected
            // section's two views only.
            m_viewBounds.Clear();

            FrameViewerLayout layout = m_frameViewerWorkspaceBuilder.Layout;
            foreach (FrameSectionDescriptor ftd in layout)
            {
                // Every descriptor needs a button, so this runs only after CreateVisualLayout has
                // handled the current layout.
                XButton ftdButton = m_frameTabDescriptorToButtonMap[ftd];

                ftdButton.Left = 8;
                ftdButton.Top = top_2;
                ftdButton.BackColor = ftd.BackColor;

                bool isSelected = (m_currentlySelectedFrameSectionDescriptor == ftd);
                ftdButton.Visible = !isSelected;

                // Any other state keeps the button's previous size and enabled flag.
                switch (ftd.State)
                {
                    case FrameSectionState.ReadOnly:
                        ftdButton.Size = layout.ReadonlyTabSize;
                        ftdButton.Enabled = false;
                        break;

                    case FrameSectionState.Expandable:
                        ftdButton.Size = layout.ClickableTabSize;
                        ftdButton.Enabled = true;
                        break;
                }

                if (isSelected)
                {
                    IViewInformable controller = Builder.Controller as IViewInformable;
                    if (controller != null)
                    {
                        FrameSectionViewInfo frameTabViewInfo1 = controller.GetViewInfo<FrameSectionViewInfo>(ftd.SummaryViewId);
                        FrameSectionViewInfo frameTabViewInfo2 = controller.GetViewInfo<FrameSectionViewInfo>(ftd.DetailedViewId);

                        // The summary view takes the hidden button's place, offset one pixel right
                        // and one up, and is two pixels taller than its fixed height. The cursor
                        // then moves down by that fixed height, so later buttons sit below it. The
                        // detailed view starts just right of the button column, 8 pixels from the
                        // top. With a 600x400 workspace and a 100-pixel-wide button, its rectangle
                        // is (107, 8, 484, 382).
                        m_viewBounds.Add(frameTabViewInfo1, new Rectangle(ftdButton.Left + 1, top_2 - 1, ftdButton.Width, frameTabViewInfo1.FixedSize.Height + 2));
                        m_viewBounds.Add(frameTabViewInfo2, new Rectangle(ftdButton.Width + ftdButton.Left - 1, 8, this.Width - ftdButton.Width - ftdButton.Left - 8, this.Height - 18));
                        top_2 += frameTabViewInfo1.FixedSize.Height;
                    }
                }
                else
                {
                    top_2 += ftdButton.Height;
                }
            }
        }

        private void SelectFrameSection(FrameSectionDescriptor ftd)
        {
            // Destroy previously selected frame tab views
            if (m_currentlySelectedFrameSectionDescriptor != null)
            {
                // The old pair is removed while m_currentlySelectedFrameSectionDescriptor still
                // names the old section.
                RemoveViewID(m_currentlySelectedFrameSectionDescriptor.SummaryViewId);
                RemoveViewID(m_currentlySelectedFrameSectionDescriptor.DetailedViewId);
            }

            IViewInformable controller = Builder.Controller as IViewInformable;
            if (controller != null)
            {
                FrameViewerWorkspaceBuilder frameTabWorkspaceBuilder = (FrameViewerWorkspaceBuilder)Builder;

                // Show summary view
                IViewBuilder summaryViewBuilder = frameTabWorkspaceBuilder.Controller.GetViewBuilder(ftd.SummaryViewId);
                FrameSectionViewInfo summaryViewInfo = controller.GetViewInfo<FrameSectionViewInfo>(ftd.SummaryViewId);

                // Show detailed view
                IViewBuilder detailedViewBuilder = frameTabWorkspaceBuilder.Controller.GetViewBuilder(ftd.DetailedViewId);
                FrameSectionViewInfo detailedViewInfo = controller.GetViewInfo<FrameSectionViewInfo>(ftd.DetailedViewId);

                // Set the current selection
                m_currentlySelectedFrameSectionDescriptor = ftd;
                // The selection and bounds must be updated before CreateViewInZone, which looks up
                // each info in m_viewBounds, and before Show, which colours each view from the
                // selected descriptor.
                UpdateViewsAndButtonsBounds();

                CreateViewInZone(summaryViewBuilder, summaryViewInfo);
                CreateViewInZone(detailedViewBuilder, detailedViewInfo);

                // Set the ActiveView
                Builder.Controller.SelectedView = summaryViewBuilder.ViewID;

                Invalidate();
            }
        }

        private IView CreateViewInZone(IViewBuilder builder, FrameSectionViewInfo info)
        {
            IView view = builder.CreateView<IView>();

            Rectangle controlBounds = m_viewBounds[info];

            // Each view sits one pixel inside its zone, away from the edge where OnPaint draws;
            // (107, 8, 484, 382) becomes (108, 9, 483, 381).
            Rectangle viewBounds = new Rectangle(controlBounds.Left + 1, controlBounds.Top + 1, controlBounds.Width - 1, controlBounds.Height - 1);

            SetViewControlBounds(view, viewBounds);

            Show(view, info);
            Activate(view);

            return view;
        }

        private static void SetViewControlBounds(IView view, Rectangle viewBounds)
        {
            Control control = view.GetControl();
            control.Bounds = viewBounds;
        }

        #endregion

        #region Event Handlers

        private void m_frameTabWorkspaceBuilder_LayoutChanged(object sender, EventArgs e)
        {
            this.ReloadLayout();
        }

        #endregion

        #region Members

        private FrameViewerWorkspaceBuilder m_frameViewerWorkspaceBuilder;

        #region Visual Layout

        private Dictionary<XButton, FrameSectionDescriptor> m_buttonToFrameTabDescriptorMap;
        private Dictionary<FrameSectionDescriptor, XButton> m_frameTabDescriptorToButtonMap;

        #endregion

        #region Computed Members

        /// <summary>
        /// Keys are the infos returned by the controller, compared with their Equals and
        /// GetHashCode, so every lookup depends on the controller returning a matching info for a
        /// view ID.
        /// </summary>
        private Dictionary<FrameSectionViewInfo, Rectangle> m_viewBounds;
        private FrameSectionDescriptor m_currentlySelectedFrameSectionDescriptor;
        /// <summary>
        /// Written when the layout is destroyed and read only when it is rebuilt.
        /// </summary>
        private FrameSectionDescriptor m_lastSelectedFrameSectionDescriptor;

        #endregion
        #endregion
    }
}
