/*
 * Clickable box drawn as a rounded panel: a gradient header holds centered text and a zoom icon,
 * and the body shows the edit or selection state. An application-wide message filter is added in
 * the constructor and removed on disposal. A left button press over the box enters edit mode. The
 * release leaves edit mode, raises EndEditMode, runs the assigned Action and notifies the edition
 * observer. The box keeps its own list of child application controls, wrapped and unwrapped in the
 * same order as ApplicationControl.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Ralsanex.Kernos.UI.Automation;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Framework.Core.Control;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;


namespace Ralsanex.Protocol.Application.UI
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "m_navigableControl", Justification = "Ignore and Suppress message : CA2213 - This object is disposed via the parent Form component which is initialzed with Component constructor. See Designer.cs member InitializeComponent method.")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1013:OverrideOpAddShouldDefineOpRemove", Justification = "Ignore and Suppress message : CA1013 - Events are implemented in a standard way.")]
    [CoverageExcludeAttribute]
    [Designer(typeof(System.Windows.Forms.Design.ParentControlDesigner))]
    public class ZoomInBox : System.Windows.Forms.UserControl, IZoomInBoxControl, IZoomInBox, IApplicationControl, IApplicationViewItemContainer<IApplicationUIFactory>, IApplicationViewContent, IEditableControl, ISelectionPainter, IMessageFilter, IAvsButton, IAvsControl
    {
        /// <summary>
        /// Height of the header band in pixels. It is also the width reserved for the icon at the
        /// top right and the height the body starts below.
        /// </summary>
        private const int HeaderHeight = 22;
        public event EventHandler EndEditMode;
        private IAvsControlID m_controlID;
        readonly List<IApplicationControl> m_listOfChildAppControls = new List<IApplicationControl>();
        private System.ComponentModel.IContainer components;

        public ZoomInBox()
        {
            InitializeComponent();
            Size = new Size(100, 85);
            // With user painting, all painting done in WM_PAINT and double buffering, OnPaint
            // draws everything itself in one buffered pass.
            SetStyle( ControlStyles.AllPaintingInWmPaint, true );
            SetStyle( ControlStyles.UserPaint, true );
            SetStyle( ControlStyles.DoubleBuffer, true );
            m_navigableControl = new NavigableControl(this, this, this, null, null);
            // The filter stays registered for the life of the control. Dispose(true) removes it,
            // so until then PreFilterMessage is called for messages of this thread.
            System.Windows.Forms.Application.AddMessageFilter(this);
        }

        [CoverageExcludeAttribute]
        protected override void OnPaint(PaintEventArgs e)
        {
            // Fills and outlines the whole client area with BackColor first, so the corners
            // outside the rounded shape show the back color.
            using (Pen pen = new Pen(BackColor))
            using (Brush brush = new SolidBrush(BackColor))
            {
                e.Graphics.FillRectangle(brush, ClientRectangle);
                e.Graphics.DrawRectangle(pen, ClientRectangle);
            }
            DrawBox(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // The text is painted by DrawBox rather than by a child label, so a text change has to
            // trigger a repaint.
            Invalidate();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // The gradients, rounded shapes, icon position and text centering all depend on the
            // size, so a resize repaints.
            Invalidate();
        }

        [CoverageExcludeAttribute]
        private void DrawBox(PaintEventArgs e)
        {
            // The header gradient runs vertically through the top HeaderHeight pixels. The body
            // gradient runs diagonally from the header's bottom-left corner to the bottom-right
            // corner of the box.
            Point headerGradientStartPoint = new Point(Width / 2, 0);
            Point headerGradientEndPoint = new Point(Width / 2, HeaderHeight);
            Point bodyGradientStartPoint = new Point(0, HeaderHeight);
            Point bodyGradientEndPoint = new Point(Width - 1, Height - 1);
            Color textColor = ForeColor;
            if (!Enabled)
            {
                textColor = RalsanexColors.DisabledText;
            }

            // Edit mode takes precedence over selection, and selection takes precedence over the
            // default gradient. A box that is both editing and selected therefore paints as
            // editing.
            Brush bodyBrush;
            if (m_editing)
            {
                bodyBrush = new SolidBrush(RalsanexColors.PanelLightBackColor);
            }
            else if (m_paintSelection)
            {
                bodyBrush = new SolidBrush( RalsanexColors.FocusBackColor );
            }
            else
            {
                bodyBrush = new System.Drawing.Drawing2D.LinearGradientBrush(bodyGradientStartPoint, bodyGradientEndPoint, Color.FromArgb(180, 206, 231), Color.FromArgb(241, 246, 250));
            }

            GraphicsHelper2D graphics = new GraphicsHelper2D(e.Graphics);
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            using (Brush headerBrush = new System.Drawing.Drawing2D.LinearGradientBrush(headerGradientStartPoint, headerGradientEndPoint, Color.FromArgb(111, 151, 197), RalsanexColors.PanelLightBackColor))
            using (bodyBrush)
            using (Brush textBrush = new SolidBrush(textColor))
            using (Pen borderPen = new Pen(RalsanexColors.PanelBackColor))
            {
                // The header is drawn with rounded top corners and the body with rounded bottom
                // corners, both with radius 7. A single rounded border then spans both, so the
                // seam between them has no outline.
                graphics.FillHalfRoundRectangle(headerBrush, 0, 0, Width - 1, HeaderHeight, 7, RoundedEdgePosition.Top);
                graphics.FillHalfRoundRectangle(bodyBrush, 0, HeaderHeight, Width - 1, Height - 1 - HeaderHeight, 7, RoundedEdgePosition.Bottom);
                graphics.DrawRoundRectangle(borderPen, 0, 0, Width - 1, Height - 1, 7);
                // The icon is drawn HeaderHeight pixels in from the right edge and 2 pixels down.
                // For example, a width of 100 puts it at x 78.
                e.Graphics.DrawImage(Protocol.Application.UI.Properties.Resources.ZoomIn, Width - HeaderHeight, 2);
                SizeF textSize = e.Graphics.MeasureString(Text, Font);
                // Centers the text horizontally and draws it 3 pixels below the top, inside the
                // header. For example, a width of 100 and a measured text width of 40 give x =
                // 30.5.
                float x = (Width + 1 - textSize.Width) / 2;
                e.Graphics.DrawString(Text, Font, textBrush, x, 3);
            }
            // Restores the default smoothing mode on the paint event's Graphics after the
            // anti-aliased drawing.
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
        }

        private void ExecuteAction()
        {
            // Clicks on a box with no Action assigned still change the edit state and raise
            // EndEditMode, but run nothing.
            if (m_action != null)
            {
                m_action.Execute();
            }
        }

        #region IAvsButton Members

        void Kernos.UI.Automation.IAvsButton.Click()
        {
            // An automation click raises only the Click event. It does not enter or leave edit
            // mode and does not run the Action.
            OnClick(System.EventArgs.Empty);
        }

        string Kernos.UI.Automation.IAvsButton.Text
        {
            get { return Text; }
        }
        #endregion
            
        #region IZoomInBox Members

        Ralsanex.Kernos.Framework.Core.Action m_action;
        public Ralsanex.Kernos.Framework.Core.Action Action
        {
            get { return m_action; }
            set { m_action = value; }
        }
        #endregion
        #region IAvsControl Members

        Kernos.UI.Automation.IAvsControlID Kernos.UI.Automation.IAvsControl.ControlID
        {
            get
            {
                return m_controlID;
            }
            set
            {
                m_controlID = value;
            }
        }

        bool Kernos.UI.Automation.IAvsControl.Enabled
        {
            get { return Enabled; }
        }

        [CoverageExcludeAttribute]
        void Kernos.UI.Automation.IAvsControl.Flash()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        bool Kernos.UI.Automation.IAvsControl.Visible
        {
            get { return Visible; }
        }
        #endregion

        private NavigableControl m_navigableControl;
        private bool m_paintSelection = false;
        private bool m_editing = false;
        private IEditionObserver m_editionObserver;
        protected void OnEndEditMode()
        {
            if (EndEditMode != null)
            {
                EndEditMode( this, EventArgs.Empty );
            }
        }

        #region IEditableControl Members

        public void CancelEdition()
        {
        }

        public bool EnterEditModeOnKeyDown()
        {
            // Repaints only on the transition into edit mode, so repeated presses while editing do
            // not repaint. It returns true in both cases.
            if (!m_editing)
            {
                m_editing = true;
                Invalidate();
            }
            return true;
        }

        public bool EnterEditModeOnKeyUp()
        {
            // EndEditMode handlers run first, then the flag is cleared and a repaint is queued,
            // and the Action runs last. During the Action the box therefore already counts as not
            // editing.
            if (EndEditMode != null)
            {
                EndEditMode( this, EventArgs.Empty );
            }
            m_editing = false;
            Invalidate();
            ExecuteAction();
            return true;
        }

        public void SetEditionObserver(IEditionObserver editionObserver)
        {
            m_editionObserver = editionObserver;
        }

        #endregion

        #region ISelectionPainter Members

        public bool PaintSelection
        {
            set
            {
                // Repaints only when the value actually changes.
                if (m_paintSelection != value)
                {
                    m_paintSelection = value;
                    Invalidate();
                }
            }
            get
            {
                return m_paintSelection;
            }
        }

        #endregion

        #region IMessageFilter Members
        /// <summary>
        /// Reacts only while this control is enabled and visible, the message is for it or one of
        /// its child controls, the cursor is inside it and its form holds focus. It always returns
        /// false, so every message still reaches its target control.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            // Mono runs the filters in every thread's message loop (the power management pump's too): only the
            // messages of the thread that created the control count, as where filters are kept per thread.
            if (!IsHandleCreated || InvokeRequired)
            {
                return false;
            }
            if (!IsDisposed)
            {
                Rectangle clientRectangle = ClientRectangle;
                // Control.FromHandle gives null for a window that has no managed control. Contains
                // is then false, so such messages only count when they target this control's own
                // handle.
                if (Enabled && Visible && (m.HWnd == Handle || Contains(Control.FromHandle(m.HWnd))) && clientRectangle.Contains(PointToClient(Control.MousePosition)) && ParentForm != null && ParentForm.ContainsFocus)
                {
                    switch (m.Msg)
                    {
                        case 513: // WM_LBUTTONDOWN
                            EnterEditModeOnKeyDown();
                            return false;
                        case 514: // WM_LBUTTONUP
                            EnterEditModeOnKeyUp();
                            // The observer is told after EndEditMode and the Action, so it learns
                            // of the edit last.
                            if (m_editionObserver != null)
                            {
                                m_editionObserver.NotifyEnterEditMode(this);
                            }
                            return false;
                        default:
                            return false;
                    }
                }
            }
            if (!IsDisposed)
            {
                // Handles a release with the cursor outside the box while it is editing. It ends
                // edit mode through the same method as a release inside, so the box does not stay
                // painted in edit state. It runs regardless of enabled state, target window or
                // focus. The first branch only returns when the cursor is inside, so the two
                // branches never both handle the same release.
                if (!ClientRectangle.Contains(PointToClient(Control.MousePosition)) && m_editing)
                {
                    if (m.Msg == 514) // 514 == WM_LBUTTONUP
                    {
                        EnterEditModeOnKeyUp();
                    }
                }
            }
            return false;
        }
        #endregion  

        #region IApplicationControl Members

    #region IApplicationUIControl Members

        public Control Control
        {
            get { return this; }
        }

    #endregion

    #region IApplicationViewContent Members

        public void WrapControlsInViewItems(IApplicationUIFactory factory)
        {
            // Own hook first, then each registered child in registration order.
            OnWrapControlsInViewItems(factory);
            foreach (IApplicationControl appControl in m_listOfChildAppControls)
            {
                appControl.WrapControlsInViewItems(factory);
            }
        }

        public void UnwrapControlsFromViewItems()
        {
            // Children first, then the own hook, the reverse of wrapping.
            foreach (IApplicationControl appControl in m_listOfChildAppControls)
            {
                appControl.UnwrapControlsFromViewItems();
            }
            OnUnwrapControlsFromViewItems();
        }

        protected void RegisterApplicationControl(IApplicationControl control)
        {
            // Null is rejected by the guard. A control added twice is kept twice and visited
            // twice.
            Guard.ThrowIfParamNull(control, "control");
            m_listOfChildAppControls.Add(control);
        }

        protected virtual void OnWrapControlsInViewItems(IApplicationUIFactory factory)
        {
        }

        protected virtual void OnUnwrapControlsFromViewItems()
        {
        }
    #endregion

        protected override void Dispose(bool disposing) 
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            // Unregistering on disposal stops the application from calling PreFilterMessage on a
            // disposed control.
            if (disposing)
            {
                System.Windows.Forms.Application.RemoveMessageFilter(this);
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent() 
        {
            this.SuspendLayout();
            //
            // ZoomInBox
            //
            this.ForeColor = Color.White;
            this.Name = "ZoomInBox";
            this.ResumeLayout( false );
        }

        #endregion

        #region Implementation of IZoomInBox
        /// <summary>
        /// The explicit IZoomInBox members forward to the control's own Bounds, Enabled and
        /// Visible, so setting them through the interface moves, enables or shows the control
        /// itself.
        /// </summary>
        Rectangle IZoomInBox.Bounds
        {
            get { return Bounds; }
            set { Bounds = value; }
        }

        bool IZoomInBox.Enabled
        {
            get { return Enabled; }
            set { Enabled = value; }
        }

        bool IZoomInBox.Visible{
            get { return Visible; }
            set { Visible = value; }
        }
        #endregion
    }
}
