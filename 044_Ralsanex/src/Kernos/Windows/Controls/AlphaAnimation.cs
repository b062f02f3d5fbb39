namespace Ralsanex.Kernos.Windows.Controls
{
   using System;
   using System.Collections.Generic;
   using System.Windows.Forms;

   /// <summary>
   /// Animates a control with the way of manipulating its alpha
   /// value over a period of time.
   /// </summary>
   public class AlphaAnimation : IDisposable
   {
      #region Private

      private List<int> m_frames;
      private Timer m_animationTimer;
      /// <summary>
      /// Used when the parameterless constructor leaves the interval unset.
      /// </summary>
      private int m_animationInterval = 200;
      private int m_animationFrame;
      private bool m_isRunning = false;
      #endregion

      /// <summary>
      /// Initializes a new instance of the AlphaAnimation class
      /// with the specified frames defining the alpha levels.
      /// </summary>
      /// <param name="frames">The frames defining the alpha level.</param>
      /// <param name="interval">The interval in milliseconds</param>
      public AlphaAnimation(List<int> frames, int interval)
         : this()
      {
         this.Frames = frames;
         this.AnimationInterval = interval;
      }

      /// <summary>
      /// Initializes a new instance of the AlphaAnimation class
      /// </summary>
      public AlphaAnimation()
      {
         m_animationTimer = new System.Windows.Forms.Timer();
         m_animationTimer.Tick += new EventHandler(m_animationTimer_Tick);
      }

      /// <summary>
      /// Gets the current alpha level of the animation
      /// </summary>
      public int AlphaLevel
      {
         get
         {
            // With no valid current frame, this reports 255.
            if (m_frames.Count > 0 && m_animationFrame >= 0 && m_animationFrame < m_frames.Count)
            {
               return this.m_frames[m_animationFrame];
            }
            return 255;
         }
      }

      /// <summary>
      /// Gets the list of alpha levels to be animated.
      /// </summary>
      public List<int> Frames
      {
         get { return this.m_frames; }
         set
         {
            // Stops before swapping lists so a pending tick never indexes the new list with a
            // frame number from the old one.
            if (this.m_isRunning)
               this.StopAnimation();
            this.m_frames = value;
         }
      }

      /// <summary>
      /// Gets or sets the animation interval in milliseconds
      /// </summary>
      public int AnimationInterval
      {
         get { return this.m_animationInterval; }
         set { this.m_animationInterval = value; }
      }

      /// <summary>
      /// Animates to the last alpha level.
      /// </summary>
      public void AnimateToLastFrame()
      {
         this.m_animationFrame = this.m_frames.Count - 1;
         if (this.ProcessFrame != null)
            this.ProcessFrame(this, new AlphaAnimationEventArgs(this.m_frames[this.m_animationFrame]));
      }

      /// <summary>
      /// Starts the animation.
      /// </summary>
      public void Animate()
      {
         if (this.Frames != null && this.Frames.Count > 0)
         {
             // Stopping first restarts the countdown, so a repeated call never ticks early.
             m_animationTimer.Stop();
             // The interval is read only here. Setting AnimationInterval during a run takes effect
             // on the next Animate.
             m_animationTimer.Interval = this.AnimationInterval;
             this.m_animationFrame = 0;
             // Frame 0 is raised at once. With 3 frames at 200 ms, frames 1 and 2 follow at 200
             // and 400 ms.
             if (this.ProcessFrame != null)
                 this.ProcessFrame(this, new AlphaAnimationEventArgs(this.m_frames[this.m_animationFrame]));
             this.m_isRunning = true;

             m_animationTimer.Start();
             m_animationTimer.Enabled = true;
         }
      }
      
      /// <summary>
      /// Stops the animation
      /// </summary>
      public void StopAnimation()
      {
          m_animationTimer.Stop();
          m_animationTimer.Enabled = false;
          // After a stop, AlphaLevel reports the first frame again.
          this.m_animationFrame = 0;
          this.m_isRunning = false;
      }

      /// <summary>
      /// Windows Forms timer, so this and ProcessFrame handlers run on the UI thread.
      /// </summary>
      private void m_animationTimer_Tick(object sender, EventArgs e)
      {
         // On the tick after the last frame (600 ms in the 3-frame case), the timer stops and the
         // last frame is raised a second time.
         if (m_animationFrame + 1 == this.m_frames.Count)
         {
            this.m_animationTimer.Enabled = false;
            this.m_animationFrame = this.m_frames.Count - 1;
            this.m_animationTimer.Stop();
            this.m_isRunning = false;
         }
         else
            this.m_animationFrame++;
         if (ProcessFrame != null)
            this.ProcessFrame(this, new AlphaAnimationEventArgs(this.m_frames[this.m_animationFrame]));
      }

      /// <summary>
      /// Represents the method that handles the ProcessFrame notification.
      /// </summary>
      public event AlphaAnimationEventHandler ProcessFrame;


      #region IDisposable Members

      /// <summary>
      /// Releases the resource used by this component.
      /// </summary>
      public void Dispose()
      {
         if (m_animationTimer != null)
         {
            m_animationTimer.Stop();
            m_animationTimer.Dispose();
            m_animationTimer = null;
         }
      }

      #endregion
   }
}
