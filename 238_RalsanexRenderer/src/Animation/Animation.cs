namespace Ralsanex.Renderer.Animation
{
    using System;

    /// <summary>
    /// A change of one or more layers spread over a number of frames. Each Animate call draws one frame; the
    /// call that draws the last frame raises Completed and returns true, after which the layer drops it.
    /// </summary>
    public abstract class Animation
    {
        public event EventHandler Completed;

        private bool stopped;

        /// <summary>
        /// Ends the animation where it is: the next Animate applies no frame and ends it.
        /// </summary>
        public void Stop()
        {
            this.stopped = true;
        }

        /// <summary>
        /// Applies the next frame; returns true when the animation has ended.
        /// </summary>
        public bool Animate()
        {
            if (this.stopped || this.AnimateFrame())
            {
                if (this.Completed != null)
                {
                    this.Completed(this, System.EventArgs.Empty);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Applies one frame; returns true when it was the last one.
        /// </summary>
        protected abstract bool AnimateFrame();
    }
}
