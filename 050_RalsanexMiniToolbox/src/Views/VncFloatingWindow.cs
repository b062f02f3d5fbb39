/*
 * A small borderless, topmost window whose picture shows whether VNC sessions are connected, and
 * which fades itself out of the way. A connection timer polls every 3 s on a timer thread. When
 * exactly one WinVNC process runs, it counts established connections on port 5900 and updates the
 * image and visibility through Invoke. Once shown, the window fades in fully and starts a 5 s
 * opacity timer. When that timer fires, HideControl fades it down step by step through
 * BeginInvoke. Pressing the picture drags the window and restores full opacity, and releasing it
 * restarts the countdown. Locking on the opacity timer keeps fade-in and fade-out from running at
 * the same time.
 */
namespace Ralsanex.MiniToolbox.Views
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Threading;
	
    using System.Windows.Forms;

    public class VncFloatingWindow : Form
    {
        /// <summary>
        /// Fade-out lowers opacity by 0.01 every 50 ms while above 0.25, about 75 steps or roughly
        /// 3.75 s; fade-in raises it by 0.08 every 25 ms, about 13 steps from 0.
        /// </summary>
        private const double MIN_OPACITY = 0.25;
        private const double MAX_OPACITY = 1.0;
        private const double FADE_IN_INCREMENT = 0.08;
        private const int FADE_IN_INCREMENT_TIMER = 25;
        private const double FADE_OUT_INCREMENT = 0.01;
        private const int FADE_OUT_INCREMENT_TIMER = 50;
        /// <summary>
        /// Delay in ms after the window is shown or released before the fade-out starts.
        /// </summary>
        private const int WAIT_OPACITY_TIMER = 5000;

        /// <summary>
        /// Also serves as the lock object that keeps fade-in and fade-out from overlapping.
        /// </summary>
        private System.Timers.Timer m_OpacityTimer;

        /// <summary>
        /// Process name matched by GetProcessesByName; exactly one must be running for connections
        /// to be counted.
        /// </summary>
        private const string VNC_PROCESS = @"WinVNC";
        private const int WAIT_VNC_TIMER = 3000;

        /// <summary>
        /// Shared blank image that clears the indicator when there are no connections or not
        /// exactly one VNC process.
        /// </summary>
        private static Bitmap EMPTY_BITMAP = new Bitmap(1, 1);

        private System.Timers.Timer m_ConnectionTimer;

        private delegate void FadeOutDelegate();
        private delegate void ChangeVncStateDelegate(Bitmap newImage);
        private delegate void ActivateVisibilityDelegate(bool enabled);

        private FadeOutDelegate m_FadeOutDelegate;
        private ChangeVncStateDelegate m_ChangeVncState;
        private ActivateVisibilityDelegate m_ActivateVisibility;

        private Point m_LastMouseLocation;
        private bool m_MouseDown;

        /// <summary>
        /// Set by ShowControl so a fade-out running on the timer thread stops at its next step and
        /// releases the lock.
        /// </summary>
        private bool m_UserClicked;
        
        public VncFloatingWindow()
        {
            InitializeComponent();

            // StartPosition is Manual, so this fixed location is used as given.
            Location = new Point(460, 10);

            m_FadeOutDelegate = new FadeOutDelegate(FadeOutEffect);
            m_ActivateVisibility = new ActivateVisibilityDelegate(ActivateVisibility);
            m_ChangeVncState = new ChangeVncStateDelegate(ChangeVncState);
            m_UserClicked = false;

            // Starts invisible; the first established connection brings it up through
            // ActivateVisibility.
            Opacity = 0;

            m_OpacityTimer = new System.Timers.Timer();
            m_OpacityTimer.Elapsed += new System.Timers.ElapsedEventHandler(m_OpacityTimer_Tick);
            m_OpacityTimer.Interval = WAIT_OPACITY_TIMER;
            
            m_ConnectionTimer = new System.Timers.Timer();
            m_ConnectionTimer.Elapsed += new System.Timers.ElapsedEventHandler(m_ConnectionTimer_Elapsed);
            m_ConnectionTimer.Interval = WAIT_VNC_TIMER;
            // Only the connection timer starts here; the opacity timer starts after the first
            // fade-in.
            m_ConnectionTimer.Start();
        }

        private void HideControl()
        {
            m_OpacityTimer.Stop();

            lock (m_OpacityTimer)
            {
                // The counter runs from full opacity regardless of the current value, so the loop
                // takes up to about 75 steps, each lowering the real Opacity by 0.01 on the UI
                // thread.
                for (double i = MAX_OPACITY; i > MIN_OPACITY; i -= FADE_OUT_INCREMENT)
                {
                    if (m_UserClicked)
                    {
                        break;
                    }

                    // The fade runs on a timer thread, so opacity is changed through BeginInvoke. When
                    // the form is closing, BeginInvoke throws and the fade simply ends.
                    try
                    {
                        BeginInvoke(m_FadeOutDelegate);
                        System.Threading.Thread.Sleep(FADE_OUT_INCREMENT_TIMER);
                    }
                    catch (ObjectDisposedException)
                    {
                        break;
                    }
                    catch (InvalidOperationException)
                    {
                        break;
                    }
                }
            }
        }

        private void FadeOutEffect()
        {
            Opacity -= FADE_OUT_INCREMENT;
        }

        private void ShowControl()
        {
            m_OpacityTimer.Stop();
            // Set before taking the lock so a running fade-out sees it, breaks and frees the lock;
            // otherwise this UI-thread call would wait for the whole fade.
            m_UserClicked = true;

            lock (m_OpacityTimer)
            {
                if (Opacity != MAX_OPACITY)
                {
                    FadeInEffect();
                }

                m_UserClicked = false;
                // Restarting the timer schedules the next fade-out 5 s later.
                m_OpacityTimer.Start();
            }
        }

        private void FadeInEffect()
        {
            while (Opacity < MAX_OPACITY)
            {
                // DoEvents keeps the form painting and responsive, because this loop runs on the
                // UI thread.
                Application.DoEvents();

                if (!Disposing)
                {
                    System.Threading.Thread.Sleep(FADE_IN_INCREMENT_TIMER);
                }
                
                // From 0.25 this takes 10 steps, since 0.25 + 10 × 0.08 = 1.05 is the first value
                // at or above 1.0.
                Opacity += FADE_IN_INCREMENT;
            }
        }

        private void ChangeVncState(Bitmap newImage)
        {
            m_PctVnc.Image = newImage;
        }

        private void ActivateVisibility(bool enabled)
        {
            // Only a fully hidden window fades in; after a fade-out it stays near 0.25, so later
            // polls with connections don't fade it in again.
            if (enabled && Opacity == 0)
            {
                ShowControl();
            }
            else if (!enabled)
            {
                // Hiding stops the countdown and drops opacity to 0, so the next connection fades
                // the window in again.
                m_OpacityTimer.Stop();
                Opacity = 0;
            }
        }

        private void m_ConnectionTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Stopped while polling and restarted at the end, so checks never overlap; if an
            // Invoke throws because the form is gone, the restart is skipped and polling ends.
            m_ConnectionTimer.Stop();

            try
            {
                Process[] processesByName = Process.GetProcessesByName(VNC_PROCESS);
                // Zero or several WinVNC processes only clear the image and leave visibility as it
                // is.
                if (processesByName.Length == 1)
                {
                    // Counts established connections on port 5900: 0 hides the window, 1 shows the
                    // one-user image, and more show the many-users image.
                    String[] connections = VncConnetionState.Connections(VncConnetionState.State.Established, 5900);
                    if (connections.Length == 0)
                    {
                        Invoke(m_ChangeVncState, new object[] { EMPTY_BITMAP });
                        Invoke(m_ActivateVisibility, new object[] { false });
                    }

                    if (connections.Length == 1)
                    {
                        Invoke(m_ChangeVncState, new object[] { Properties.Resources.VncOneUser });
                        Invoke(m_ActivateVisibility, new object[] { true });
                    }
                    else if (connections.Length > 1)
                    {
                        Invoke(m_ChangeVncState, new object[] { Properties.Resources.VncManyUsers });
                        Invoke(m_ActivateVisibility, new object[] { true });
                    }
                }
                else
                {
                    Invoke(m_ChangeVncState, new object[] { EMPTY_BITMAP });
                }

                m_ConnectionTimer.Start();
            }
            catch (ObjectDisposedException)
            {
            }
            catch (InvalidOperationException)
            {
            }
        }

        private void m_OpacityTimer_Tick(object sender, EventArgs e)
        {
            HideControl();
        }

        /// <summary>
        /// ShowControl restarts the opacity timer, so it is stopped again to keep the window from
        /// fading while the button is held.
        /// </summary>
        private void m_PctVnc_MouseDown(object sender, MouseEventArgs e)
        {
            ShowControl();
            m_OpacityTimer.Stop();

            m_MouseDown = true;
            // Screen coordinates are kept because the picture box moves with the form, which would
            // shift client coordinates during the drag.
            m_LastMouseLocation = m_PctVnc.PointToScreen(e.Location);
        }

        private void m_PctVnc_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_MouseDown)
            {
                Point mousePoint = m_PctVnc.PointToScreen(e.Location);
                // Example: a last point of (100, 50) and a new point of (105, 48) move the form's
                // location by (5, -2).
                Point increasePoint = new Point(mousePoint.X - m_LastMouseLocation.X, mousePoint.Y - m_LastMouseLocation.Y);
                m_LastMouseLocation = mousePoint;

                Location = new Point(Location.X + increasePoint.X, Location.Y + increasePoint.Y);
            }
        }

        private void m_PctVnc_MouseUp(object sender, MouseEventArgs e)
        {
            m_MouseDown = false;
            // Releasing starts the 5 s countdown to fade-out again.
            m_OpacityTimer.Start();
        }

        /// <summary>
        /// Both timers are stopped and closed so they stop raising Elapsed against the disposed
        /// form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                if (m_ConnectionTimer != null)
                {
                    m_ConnectionTimer.Stop();
                    m_ConnectionTimer.Close();
                }

                if (m_OpacityTimer != null)
                {
                    m_OpacityTimer.Stop();
                    m_OpacityTimer.Close();
                }
            }

            base.Dispose(disposing);
        }

		/// <summary>
		/// TransparencyKey makes pixels in the system control colour transparent, so only the
		/// picture's own content shows on this borderless, topmost window.
		/// </summary>
		private void InitializeComponent() {
			this.m_PctVnc = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.m_PctVnc)).BeginInit();
			this.SuspendLayout();
			// 
			// m_PctVnc
			// 
			this.m_PctVnc.Location = new System.Drawing.Point(0, 0);
			this.m_PctVnc.Name = "m_PctVnc";
			this.m_PctVnc.Size = new System.Drawing.Size(32, 16);
			this.m_PctVnc.TabIndex = 0;
			this.m_PctVnc.TabStop = false;
			this.m_PctVnc.MouseMove += new System.Windows.Forms.MouseEventHandler(this.m_PctVnc_MouseMove);
			this.m_PctVnc.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_PctVnc_MouseDown);
			this.m_PctVnc.MouseUp += new System.Windows.Forms.MouseEventHandler(this.m_PctVnc_MouseUp);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(32, 16);
			this.Controls.Add(this.m_PctVnc);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "MainForm";
			this.Opacity = 0;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "MiniToolbox";
			this.TopMost = true;
			this.TransparencyKey = System.Drawing.SystemColors.Control;
			((System.ComponentModel.ISupportInitialize)(this.m_PctVnc)).EndInit();
			this.ResumeLayout(false);
		}

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox m_PctVnc;
	}
}
