/*
 * Draws, in the designer's adorner window, one focus rectangle around the panel and a second
 * rectangle grown outward by the panel's margins. The glyph listens for component changes and
 * invalidates its adorner when the panel's margins change, so the outer rectangle follows edits.
 * Its behavior passes drag and feedback events straight to the base behavior, and its hit test
 * never claims a point.
 */
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.Design.Behavior;
using System.Drawing;
using System.ComponentModel.Design;

namespace Ralsanex.Kernos.UI.Framework.Controls
{
    public class ToolBarPanelMarginsGlyph : Glyph
    {
        private BehaviorService m_behaviorService;
        private IComponentChangeService m_changeService;
        private ISelectionService m_selectionService;
        private IDesigner m_relatedDesigner;
        private Adorner m_marginsAdorner;
        /// <summary>
        /// This is the adorned panel, taken from the designer's component; Bounds and MarginsBounds
        /// cast it to ToolBarPanel.
        /// </summary>
        private Control m_relatedControl;

        public ToolBarPanelMarginsGlyph(BehaviorService behaviorService, IComponentChangeService changeService, ISelectionService selectionService, IDesigner relatedDesigner, Adorner marginsAdorner)
            : base(new ToolBarPanelMarginsBehavior())
        {
            m_behaviorService = behaviorService;
            m_changeService = changeService;
            m_selectionService = selectionService;
            m_relatedDesigner = relatedDesigner;
            m_marginsAdorner = marginsAdorner;
            m_relatedControl = m_relatedDesigner.Component as Control;

            // This subscription lets the glyph repaint its own adorner when the panel changes,
            // separately from the designer's handler, which invalidates the control.
            m_changeService.ComponentChanged += new ComponentChangedEventHandler(changeService_ComponentChanged);
            return;
        }

        private void changeService_ComponentChanged(object sender, ComponentChangedEventArgs e)
        {
            if (object.ReferenceEquals(e.Component, m_relatedControl))
            {
                // A change that names no member may include the margins, so it also triggers a
                // repaint.
                if (e.Member == null || e.Member.Name == "Margins")
                {
                    m_marginsAdorner.Invalidate();
                }
            }
            return;
        }

        #region GetHitTest
        /// <summary>
        /// Returning null means the glyph reports no hit at any point, so mouse input over the
        /// panel is not routed to this glyph's behavior.
        /// </summary>
        public override Cursor GetHitTest(Point p)
        {
            return null;
        }
        #endregion

        #region Paint
        public override void Paint(PaintEventArgs e)
        {
            // The inner rectangle is the panel itself and the outer one the area grown by its
            // margins, both in adorner window coordinates.
            ControlPaint.DrawFocusRectangle(e.Graphics, this.Bounds);
            ControlPaint.DrawFocusRectangle(e.Graphics, this.MarginsBounds);
            return;
        }
        #endregion

        #region Bounds
        public override Rectangle Bounds
        {
            get
            {
                ToolBarPanel dataBar = (ToolBarPanel)m_relatedControl;
                // ControlRectInAdornerWindow converts the panel's rectangle into the adorner
                // window's coordinates, which is where Paint draws.
                Rectangle bounds = m_behaviorService.ControlRectInAdornerWindow(m_relatedControl);
                return bounds;
            }
        }
        #endregion

        #region MarginsBounds
        /// <summary>
        /// Grows the control rectangle outward by the margins. The width adds Left+Right and the
        /// height adds Top+Bottom, so each side grows by its own margin. For example, bounds (10,10,100,50) with
        /// all margins 5 give (5,5,110,60).
        /// </summary>
        public Rectangle MarginsBounds
        {
            get
            {
                ToolBarPanel dataBar = (ToolBarPanel)m_relatedControl;
                Rectangle bounds = m_behaviorService.ControlRectInAdornerWindow(m_relatedControl);
                Rectangle marginsBounds = new Rectangle(bounds.Left - dataBar.Margins.Left,
                                                        bounds.Top - dataBar.Margins.Top,
                                                        bounds.Width + dataBar.Margins.Left + dataBar.Margins.Right,
                                                        bounds.Height + dataBar.Margins.Top + dataBar.Margins.Bottom);
                return marginsBounds;
            }
        }
        #endregion

        /// <summary>
        /// Each override only calls the base behavior, so drags over the glyph get the default
        /// handling.
        /// </summary>
        internal class ToolBarPanelMarginsBehavior : Behavior
        {
            #region OnDragDrop
            public override void OnDragDrop(Glyph g, DragEventArgs e)
            {
                base.OnDragDrop(g, e);
            }
            #endregion

            #region OnDragEnter
            public override void OnDragEnter(Glyph g, DragEventArgs e)
            {
                base.OnDragEnter(g, e);
            }
            #endregion

            #region OnGiveFeedback
            public override void OnGiveFeedback(Glyph g, GiveFeedbackEventArgs e)
            {
                base.OnGiveFeedback(g, e);
            }
            #endregion
        }
    }
}
