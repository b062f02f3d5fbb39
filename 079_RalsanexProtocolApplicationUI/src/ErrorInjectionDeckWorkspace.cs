/*
 * Hosts error injection deck views, stacks them vertically, and keeps its own size and its parent
 * form's client area matched to their combined size. Each shown view is parented to the workspace,
 * and its Resize event re-runs the same sizing, so the form follows later changes in a view's
 * size.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.UI
{
    public sealed class ErrorInjectionDeckWorkspace : ZoneWorkspace
    {
        private Form m_parentForm = null;

        #region Constructor
        public ErrorInjectionDeckWorkspace(UserControlWorkspaceBuilder workspaceBuilder)
            : base(workspaceBuilder)
        {
            ErrorInjectionDeckWorkspaceBuilder myBuilder = base.Builder as ErrorInjectionDeckWorkspaceBuilder;
            // Only this specific builder type is accepted, and any other builder makes
            // construction fail with an ArgumentException.
            Guard.ThrowIfTrue(myBuilder == null, new ArgumentException("This workspace expects a builder of type " + typeof(ErrorInjectionDeckWorkspaceBuilder).Name + "!", "workspaceBuilder"));
        }
        #endregion

        #region Override from ZoneWorkspace
        public override ViewInfo ConvertFrom(IViewInfo source)
        {
            return ViewInfo.ConvertTo<ViewInfo>(source);
        }
        #endregion Override from ZoneWorkspace

        #region Override from UserControlWorkspace
        /// <summary>
        /// Empty and without a base call, so any resize handling in the base classes is skipped;
        /// the size here comes only from SetSize.
        /// </summary>
        protected override void OnResize(System.EventArgs e)
        {
        }

        public override void OnShow(IView view, IViewInfo viewInfo)
        {
            Control viewControl = view.GetControl();

            // Removing the handler before adding it keeps a view that is shown more than once from
            // getting a second handler and resizing twice per change.
            viewControl.Resize -= new EventHandler(InnerPage_Resize);
            viewControl.Resize += new EventHandler(InnerPage_Resize);

            // now we will resize the current form, after setting the page
            m_parentForm = this.FindForm();

            viewControl.Parent = this;

            this.SetSize();

            this.SetParentFormSize();
        }
        #endregion

        private void InnerPage_Resize(object sender, EventArgs e)
        {
            Control viewControl = sender as Control;

            if (viewControl != null)
            {
                this.SetSize();

                this.SetParentFormSize();
            }
        }

        private void SetSize()
        {
            int width = 0;
            int height = 0;

            // Width is the widest view and height is the sum of all heights, so views of 200x50
            // and 300x40 make the workspace 300x90. Items that are not controls are skipped, and
            // no views give 0x0.
            foreach (object childView in this.Views)
            {
                if (childView is Control)
                {
                    Control childViewControl = childView as Control;

                    width = Math.Max(childViewControl.Width, width);
                    height += childViewControl.Height;
                }
            }

            this.Size = new Size(width, height);
        }

        private void SetParentFormSize()
        {
            // Does nothing when the workspace was not on a form at the last OnShow.
            if (m_parentForm != null)
                m_parentForm.ClientSize = this.Size;
        }
    }
}
