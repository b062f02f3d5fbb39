/*
 * Arrow control layer that repeats hit tests while the mouse is held down. MouseDown records the
 * point, hit-tests once and starts a one-shot timer for 500 ms. Each timer callback hit-tests the
 * stored point again and re-arms the timer for 100 ms. MouseUp and Dispose both dispose the timer
 * to stop the repeats.
 */
using System;
using System.Drawing;
using System.Threading;
using Ralsanex.Renderer.Interfaces;

namespace Ralsanex.Renderer.Layers
{
    public class ControlLayer : Layer
    {
        private ControlDirection controlDirection;
        private Timer mouseDownTimer;
        private Point lastMousePoint;

        public ControlLayer(ControlDirection controlDirection, IControlRenderer controlRenderer)
            : base(controlRenderer)
        {
            this.controlDirection = controlDirection;
        }

        #region Properties

        public ControlDirection ControlDirection
        {
            get { return controlDirection; }
        }

        private IControlRenderer ControlRenderer
        {
            get { return Renderer as IControlRenderer; }
        }

        #endregion

        /// <summary>
        /// Timer cleanup and base.Dispose happen only when disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    if (mouseDownTimer != null)
                    {
                        mouseDownTimer.Dispose();
                        mouseDownTimer = null;
                    }

                    base.Dispose(true);
                }
            }
        }

        public override void Render(bool force)
        {
            ControlRenderer.Render(ref canvas, controlDirection);

            base.Render(force);
        }

        public void MouseDown(Point point)
        {
            lastMousePoint = point;
            HitTest(lastMousePoint, false);

            // The timer fires once after 500 ms; repetition comes from the callback calling Change
            // rather than from a period.
            mouseDownTimer = new Timer((x) =>
            {
                MouseDownTimerCallback();
            }, null, 500, Timeout.Infinite);
        }

        public void MouseUp(Point point)
        {
            // (-1,-1) marks the layer as having no active press.
            lastMousePoint = new Point(-1, -1);
            if (mouseDownTimer != null)
            {
                mouseDownTimer.Dispose();
                mouseDownTimer = null;
            }
        }

        private void MouseDownTimerCallback()
        {
            HitTest(lastMousePoint, false);

            // The field is read into a local because MouseUp can set it to null meanwhile. The
            // catch covers a timer disposed between this check and Change.
            Timer timer = mouseDownTimer;
            if (timer != null)
            {
                try { timer.Change(100, Timeout.Infinite); }
                catch (ObjectDisposedException) { }
            }
        }
    }
}
