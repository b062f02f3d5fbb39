namespace Ralsanex.Kernos.Windows.Controls {
	using System;
	using System.Drawing;
    using System.Windows.Forms;

	/// <summary>
    /// Creates an animation to gradually interpolate from one color to another.
	/// </summary>
	public class ColorMorphingAnimation {

        private Timer m_animationTimer;
        /// <summary>
        /// Zero-based frame index; frame n shows the colour after n+1 steps from the start colour.
        /// </summary>
        private int m_animationFrame;
        private int m_numberOfFrames;
        private Color m_startColor;
        private Color m_endColor;
        private Color m_currentColor;
        /// <summary>
        /// Timer interval in milliseconds, used by the Windows Forms timer that ticks on the UI
        /// thread.
        /// </summary>
        private int m_animationInterval = 200;

        /// <summary>
        /// Occurs to process a single frame in the animation.
        /// </summary>
        public event ColorMorphingAnimationEventHandler ProcessFrame;

        /// <summary>
        /// Constructor.
        /// </summary>
        public ColorMorphingAnimation(int numberOfFrames, int interval, Color startColor, Color endColor)
            : this() {
            this.NumberOfFrames = numberOfFrames;
            this.StartColor = startColor;
            this.EndColor = endColor;
            this.AnimationInterval = interval;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public ColorMorphingAnimation() {
            m_animationTimer = new Timer();
            m_animationTimer.Tick += m_animationTimer_Tick;
        }

        #region Properties
        
        /// <summary>
        /// Gets or sets the time interval between each animation frame.
        /// </summary>
		public int AnimationInterval {
			get {
                return m_animationInterval;
			} 
			set {
                m_animationInterval = value;
			} 
		}
        
        /// <summary>
        /// Gets or sets the number of frames in the animation.
        /// </summary>
        public int NumberOfFrames {
            get {
                return m_numberOfFrames;
            }
            set {
                m_numberOfFrames = value;
            }
        }

        /// <summary>
        /// Gets or sets the color to start the animation from.
        /// </summary>
		public Color StartColor {
			get {
                return m_startColor;
			} 
			set {
                m_startColor = value;
			} 
		}
        
        /// <summary>
        /// Gets or sets the color to end the animation at.
        /// </summary>
        public Color EndColor {
            get {
                return m_endColor;
            }
            set {
                m_endColor = value;
            }
        }

        /// <summary>
        /// Gets the current color of the animation.
        /// </summary>
        public Color CurrentColor {
            get {
                return m_currentColor;
            }
        }

        #endregion // Properties

        /// <summary>
        /// Animates to the last frame only.  Useful for animating immediatly from start color to end color.
        /// </summary>
        public void AnimateToLastFrame() {
            // Sets the frame so GetFrameColor returns the end colour; the running timer is not
            // stopped.
            m_animationFrame = m_numberOfFrames - 1;
            m_currentColor = m_endColor;
            if (this.ProcessFrame != null) {
                this.ProcessFrame(this, new ColorMorphingAnimationEventArgs(m_endColor));
            }
        }

        /// <summary>
        /// Animate the frames.
        /// </summary>
        public void Animate() {
            // With zero frames nothing happens, which also keeps GetColorComponent from dividing
            // by zero.
            if (m_numberOfFrames > 0) {
                m_animationTimer.Stop();
                m_animationTimer.Interval = AnimationInterval;
                m_animationFrame = 0;
                if (this.ProcessFrame != null) {
                    // The start colour is reported at once, then each tick advances one frame.
                    this.ProcessFrame(this, new ColorMorphingAnimationEventArgs(m_startColor));
                }
                m_animationTimer.Start();
                m_animationTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Gets the color at the current frame of NumberOfFrames
        /// between startColor and endColor. This is useful for animated color transitions.
        /// </summary>
        public Color GetFrameColor(Color startColor, Color endColor) {
            // Uses the current frame of this animation; alpha is dropped, so the result is always
            // opaque.
            return Color.FromArgb(
                (int)GetColorComponent(startColor.R, endColor.R),
                (int)GetColorComponent(startColor.G, endColor.G),
                (int)GetColorComponent(startColor.B, endColor.B));
        }
        
        /// <summary>
        /// Recalculates the current color on each frame and calls any subscriber
        /// to process the current frame.
        /// </summary>
        private void m_animationTimer_Tick(object sender, EventArgs e) {
            // On the last frame the timer stops and the frame stays at numberOfFrames-1, so the
            // final colour equals the end colour.
            if ((m_animationFrame + 1) == m_numberOfFrames) {
                m_animationTimer.Enabled = false;
                m_animationFrame = m_numberOfFrames - 1;
                m_animationTimer.Stop();
            }
            else {
                m_animationFrame++;
            }
            // interpolate to get color
            m_currentColor = Color.FromArgb((int)GetColorComponent(m_startColor.R, m_endColor.R),
                                            (int)GetColorComponent(m_startColor.G, m_endColor.G),
                                            (int)GetColorComponent(m_startColor.B, m_endColor.B));
            if (this.ProcessFrame != null) {
                this.ProcessFrame(this, new ColorMorphingAnimationEventArgs(m_currentColor));
            }
        }

        /// <summary>
        /// Gets the value at the current frame of NumberOfFrames
        /// between val1 and val2.
        /// </summary>
        private double GetColorComponent(double val1, double val2) {
            double amtToMove;
            double newValue;
            double start = val1;
            double end = val2;
            if (start == end)
                return start;
            // Linear step per frame, e.g. 0 to 200 over 4 frames moves 50 per frame: frame 0 gives
            // 50, frame 3 gives 200.
            if (start > end) {
                amtToMove = (start - end) / (double)m_numberOfFrames;
                newValue = amtToMove * (double)(m_animationFrame + 1);
                return start - newValue;
            }
            else {
                amtToMove = (end - start) / (double)m_numberOfFrames;
                newValue = amtToMove * (double)(m_animationFrame + 1);
                return start + newValue;
            }
        }
    }
}
