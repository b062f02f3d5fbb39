#region

using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.Core.Properties;

#endregion

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    ///   Define the manner by which the overlay is managed.
    /// </summary>
    public class ZoomInBoxWorkspace : SingleViewWorkspace
    {
        /// <summary> The border margins. </summary>
        private const int BorderMargins = 4;

        /// <summary> The header margins. </summary>
        private const int HeaderMargins = 28;

        /// <summary> Flag indicating whether it is pressed. </summary>
        private bool m_isPressed;

        /// <summary> Flag indicating whether mouse is down. </summary>
        private bool m_isMouseDown;

        /// <summary> The main form. </summary>
        private Form m_mainForm;

        /// <summary> Flag indicating whether registered to main form key down. </summary>
        private bool m_isRegisteredToMainFormKeyDown;

        /// <summary>
        ///   This workspace is responsible of creating the overlay UI.
        /// </summary>
        /// 
        /// <param name="workspaceBuilder">
        ///   The builder responsible of generating this workspace.
        /// </param>
        public ZoomInBoxWorkspace(UserControlWorkspaceBuilder workspaceBuilder)
            : base(workspaceBuilder)
        {
            // Font and colour are set before anything else so the header text is measured and
            // painted with them on the first paint.
            Initialize();
            var workbb = Builder as ZoomInBoxWorkspaceBuilder;

            // Every cast of Builder to ZoomInBoxWorkspaceBuilder later in this class relies on
            // this check having passed at construction.
            if (workbb == null)
            {
                /* We are not supposed to fail here. */
                Guard.Throw(new ArgumentException(
                    "This workspace expects a builder of type ZoomInBoxWorkspaceBuilder!",
                    "workspaceBuilder"));
            }

            // Bounds depend on the current Width and Height, so they are computed here once and
            // again on every resize.
            EstablishViewBounds(workbb);
        }

        /// <summary>
        ///   Initialize this instance.
        /// </summary>
        private void Initialize()
        {
            Font = new Font("Tahoma", 9.25f, FontStyle.Regular);
            ForeColor = RalsanexColors.HightlightText;
        }

        /// <summary>
        ///   Establish the view bounds.
        /// </summary>
        private void EstablishViewBounds(ZoomInBoxWorkspaceBuilder workspaceBuilder)
        {
            // The view sits below the header and inside a 4 pixel border. With a 400 by 300
            // control it becomes X 4, Y 32, width 392, height 264.
            m_viewBounds = new Rectangle(
                BorderMargins,
                HeaderMargins + BorderMargins,
                Width - (BorderMargins * 2),
                Height - HeaderMargins - (BorderMargins * 2));
            // The header band is one pixel narrower than the view, so with a width of 400 it is
            // 391 wide and 28 high, starting at (4, 4).
            m_headerBounds = new Rectangle(
                BorderMargins,
                BorderMargins,
                Width - (BorderMargins * 2) - 1,
                HeaderMargins);
        }

        /// <summary>
        ///   Gets the view bounds.
        /// </summary>
        /// <returns> </returns>
        protected override Rectangle GetViewBounds()
        {
            return m_viewBounds;
        }

        /// <summary>
        ///   Overlay.OnResize - re-calculate the view bounds based
        ///   on the view layout in self.
        /// </summary>
        /// <param name="e">
        /// </param>
        protected override void OnResize(EventArgs e)
        {
            // Bounds are recalculated before the base resize runs, so any layout the base performs
            // reads the new view rectangle rather than the old one.
            EstablishViewBounds((ZoomInBoxWorkspaceBuilder)Builder);
            base.OnResize(e);
        }

        /// <summary>
        ///   Render the control.
        /// </summary>
        /// 
        /// <param name="e">
        ///   The paint event args.
        /// </param>
        [CoverageExcludeAttribute]
        protected override void OnPaint(PaintEventArgs e)
        {
            // The gradient runs vertically from the top edge down to the bottom of the header,
            // which is 32 pixels with the current margins.
            var firstGradientPos = new Point(Width / 2, 0);
            var secondGradientPos = new Point(Width / 2, HeaderMargins + BorderMargins);

            // GraphicsHelper2D wraps the same Graphics object, so the smoothing mode set next also
            // applies to its rounded shapes.
            var g = new GraphicsHelper2D(e.Graphics);

            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

            using (var pen = new Pen(RalsanexColors.PanelBackColor))
            {
                using (
                    Brush headerGradBrush = new LinearGradientBrush(
                        firstGradientPos,
                        secondGradientPos,
                        Color.FromArgb(111, 151, 197),
                        RalsanexColors.PanelBackColor))
                {
                    using (var textBrush = new SolidBrush(ForeColor))
                    {
                        // Only the top corners are rounded with a radius of 7, so the header joins
                        // the square body below it.
                        g.FillHalfRoundRectangle(
                            headerGradBrush,
                            BorderMargins,
                            BorderMargins,
                            Width - BorderMargins - 5,
                            HeaderMargins,
                            7,
                            RoundedEdgePosition.Top);
                        g.DrawHalfRoundRectangle(
                            pen,
                            BorderMargins,
                            BorderMargins,
                            Width - BorderMargins - 5,
                            Height - BorderMargins - 5,
                            7,
                            RoundedEdgePosition.Top);

                        // Zoom out image
                        e.Graphics.DrawImage(
                            Resources.ZoomOut24x24,
                            Width - HeaderMargins - BorderMargins,
                            6,
                            24,
                            24);

                        // The title is centred using its measured size. With a width of 400 and
                        // text 100 wide, xPos is (401 - 100) / 2 = 150.5.
                        SizeF projectedFontSize = e.Graphics.MeasureString(Text, Font);
                        float xPos = (Width + 1 - projectedFontSize.Width) / 2;
                        float yPos = (HeaderMargins - 1 - projectedFontSize.Height) / 2;

                        e.Graphics.DrawString(
                            Text,
                            Font,
                            textBrush,
                            xPos,
                            BorderMargins + yPos);
                    }
                }
            }
            // Anti-aliasing is switched back off before the base paints, so the base draws with
            // the default smoothing mode.
            e.Graphics.SmoothingMode = SmoothingMode.Default;

            base.OnPaint(e);
        }

        /// <summary>
        ///   On activate method which is called by the control itself by the control when framework calls it.
        /// </summary>
        public override void OnActivate(IView view)
        {
            base.OnActivate(view);

            var viewInfoService =
                ((WorkspaceBuilder)Builder).Controller.WorkContext.Services.GetService
                    <IViewInfoService>();
            // The title comes from the view info registered for the activated view's ID.
            var info = viewInfoService.GetViewInfo<ViewInfo>(view.ViewID);

            Text = info.Title;

            // Get main form, so that the Escape key pressed on it leaves the zoomed view.
            m_mainForm = GetMainForm(Parent);

            // Escape is also hooked on the main form, because key events raised while focus is
            // outside this control never reach it.
            if (m_mainForm != null)
            {
                m_mainForm.KeyDown += m_mainForm_KeyDown;
                // The flag lets OnHide detach exactly once and skip the detach when no form was
                // found.
                m_isRegisteredToMainFormKeyDown = true;
            }
        }

        /// <summary>
        ///   On hide method which is called by the framework when this view is hidden.
        /// </summary>
        public override void OnHide(IView view)
        {
            // Unregister from main form's key down event.
            if (m_mainForm != null &&
                m_isRegisteredToMainFormKeyDown)
            {
                // Detaching on hide stops a hidden workspace from still reacting to Escape and
                // keeps the form from holding a reference to it.
                m_mainForm.KeyDown -= m_mainForm_KeyDown;
                m_isRegisteredToMainFormKeyDown = false;
            }

            base.OnHide(view);
        }

        /// <summary>
        ///   Specific handling for mouse down events.
        ///   Marks the header as pressed.
        /// </summary>
        /// 
        /// <param name="e">
        ///   The event arguments.
        /// </param>
        [CoverageExcludeAttribute]
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Only a left-button press inside the header band arms the click. Presses elsewhere
            // fall through to the base handler.
            if (e.Button == MouseButtons.Left &&
                m_headerBounds.Contains(e.X, e.Y))
            {
                m_isMouseDown = true;
                m_isPressed = true;
            }

            base.OnMouseDown(e);
        }

        /// <summary>
        ///   Specific handling for mouse up events.
        ///   Loads the zoom-in page when the header was pressed.
        /// </summary>
        /// 
        /// <param name="e">
        ///   The event arguments.
        /// </param>
        [CoverageExcludeAttribute]
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // The zoom-in page loads only when both the press and the release happened here. Any
            // other release clears both flags so a stale press cannot trigger later.
            if (m_isMouseDown &&
                m_isPressed &&
                m_headerBounds.Contains(e.X, e.Y))
            {
                m_isPressed = false;
                m_isMouseDown = false;

                var viewActivationService =
                    ((WorkspaceBuilder)Builder).Controller.WorkContext.Services.GetService
                        <IViewActivationService>();

                // Leaving the zoomed view means loading the builder's ZoomInPageID, the same
                // target the Escape handlers use.
                viewActivationService.LoadView(((ZoomInBoxWorkspaceBuilder)Builder).ZoomInPageID);
            }
            else
            {
                m_isMouseDown = false;
                m_isPressed = false;
            }

            base.OnMouseUp(e);
        }

        /// <summary>
        ///   Retrieves the main form that is currently opened
        ///   by backtracing the Parent property of each control.
        /// </summary>
        /// <param name="control"> The control to start the trace on. </param>
        /// <returns> <see cref="Form" /> or null if not found. </returns>
        private Form GetMainForm(Control control)
        {
            // The recursion ends at the first Form ancestor, or returns null once a control has no
            // parent.
            if (control == null)
            {
                return null;
            }
            var form = control as Form;
            if (form != null)
            {
                return form;
            }
            return GetMainForm(control.Parent);
        }

        /// <summary>
        ///   Processes a dialog key.
        /// </summary>
        /// 
        /// <param name="keyData">
        ///   The key data.
        /// </param>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            /* deal with the ESCAPE key */
            if (keyData == Keys.Escape)
            {
                var viewActivator =
                    ((WorkspaceBuilder)Builder).Controller.WorkContext.Services.GetService
                        <IViewActivationService>();
                viewActivator.LoadView(((ZoomInBoxWorkspaceBuilder)Builder).ZoomInPageID);

                // Returning true marks Escape as handled, so it is not processed again further up
                // the chain.
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        ///   Called when key down, check for escape and triggr activation if needed.
        /// </summary>
        /// <param name="e"> </param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
            {
                var viewActivator =
                    ((WorkspaceBuilder)Builder).Controller.WorkContext.Services.GetService
                        <IViewActivationService>();
                viewActivator.LoadView(((ZoomInBoxWorkspaceBuilder)Builder).ZoomInPageID);
            }
            else
            {
                // Escape is not passed on to the base, so KeyDown subscribers never see it.
                base.OnKeyDown(e);
            }
        }

        /// <summary>
        ///   Handles key pressed of main form.
        /// </summary>
        /// <param name="sender"> Ignored. </param>
        /// <param name="e"> Key event argument. </param>
        private void m_mainForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
            {
                var viewActivator =
                    ((WorkspaceBuilder)Builder).Controller.WorkContext.Services.GetService
                        <IViewActivationService>();
                viewActivator.LoadView(((ZoomInBoxWorkspaceBuilder)Builder).ZoomInPageID);
            }
        }

        /// <summary>
        ///   Converts from <paramref name="source" />.
        /// </summary>
        /// 
        /// <param name="source">
        ///   Source for the.
        /// </param>
        public override ViewInfo ConvertFrom(IViewInfo source)
        {
            return ViewInfo.ConvertTo<ViewInfo>(source);
        }

        /// <summary> The view bounds. </summary>
        private Rectangle m_viewBounds;

        /// <summary> The header bounds. </summary>
        private Rectangle m_headerBounds;

        /// <summary> The context switch delegate. </summary>
        private delegate void ContextSwitchDelegate();
    }
}
