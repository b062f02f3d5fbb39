/*
 * Shows a small borderless, top-most indicator of established WinVNC connections on port 5900 that
 * fades in and out. A System.Timers.Timer polls every 3 seconds on a worker thread and marshals
 * image and visibility changes to the UI thread through stored delegates with Invoke. Becoming
 * visible fades in at once and starts a 5 second opacity timer whose tick, also on a worker
 * thread, fades the window down with BeginInvoke steps. Dragging the picture box moves the window,
 * and pressing it restores full opacity; the fade routines lock on the opacity timer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Timers;
using System.Diagnostics;
using System.Threading;

namespace Ralsanex.Kernos.MiniShell
{
	/// <summary>
	/// Permet de creer une floating window
	/// </summary>
	public partial class VncFloatingWindow : Form
	{
		#region Attributs
		private delegate void ActivateVisibilityDelegate(bool enabled);
		private delegate void ChangeVncStateDelegate(Bitmap newImage);
		private delegate void FadeOutDelegate();
		/// <summary>
		/// Shared placeholder shown when there is no connection; ChangeVncState never disposes it.
		/// </summary>
		private static Bitmap EMPTY_BITMAP = new Bitmap(1, 1);
		/// <summary>
		/// Fading out posts 0.01 every 50 ms, about 75 steps or 3.75 s from 1 to 0.25; fading in
		/// from 0 takes 13 steps of 0.08 at 25 ms, about 0.3 s.
		/// </summary>
		private const double MIN_OPACITY = 0.25;
		private const double MAX_OPACITY = 1;
		private const double FADE_IN_INCREMENT = 0.08;
		private const int FADE_IN_INCREMENT_TIMER = 25;
		private const double FADE_OUT_INCREMENT = 0.01;
		private const int FADE_OUT_INCREMENT_TIMER = 50;
		private const int WAIT_OPACITY_TIMER = 5000;

		private const string VNC_PROCESS = "WinVNC";
		private const int WAIT_VNC_TIMER = 3000;

		private System.Timers.Timer m_OpacityTimer;
		private System.Timers.Timer m_ConnectionTimer;

		private FadeOutDelegate m_FadeOutDelegate;
		private ChangeVncStateDelegate m_ChangeVncState;
		private ActivateVisibilityDelegate m_ActivateVisibility;

		private Point m_LastMouseLocation;
		private bool m_MouseDown;

		/// <summary>
		/// Set while ShowControl runs; HideControl's loop checks it between steps to stop fading
		/// out.
		/// </summary>
		private bool m_UserClicked;

		#endregion

		/// <summary>
		/// Constructeur.
		/// </summary>
		public VncFloatingWindow()
		{
			InitializeComponent();

			this.Location = new Point(460, 10);
			m_FadeOutDelegate = new FadeOutDelegate(FadeOutEffect);
			m_ActivateVisibility = new ActivateVisibilityDelegate(ActivateVisibility);
			m_ChangeVncState = new ChangeVncStateDelegate(ChangeVncState);

			m_UserClicked = false;

			this.Opacity = 0;
			m_OpacityTimer = new System.Timers.Timer();
			m_OpacityTimer.Elapsed += new ElapsedEventHandler(m_OpacityTimer_Tick);
			m_OpacityTimer.Interval = WAIT_OPACITY_TIMER;

			m_ConnectionTimer = new System.Timers.Timer();
			m_ConnectionTimer.Elapsed += new ElapsedEventHandler(m_ConnectionTimer_Elapsed);
			m_ConnectionTimer.Interval = WAIT_VNC_TIMER;
			// The first poll happens 3 seconds after construction.
			m_ConnectionTimer.Start();
		}

		private void HideControl()
		{
			// Stopped so no further tick starts another fade; only ShowControl or MouseUp restart
			// it.
			m_OpacityTimer.Stop();
			double opacity;
			System.Timers.Timer timer;

			Monitor.Enter(timer = m_OpacityTimer);
			try
			{
				// The loop counts from 1 on its own rather than reading Opacity, posting one
				// decrement per 50 ms.
				for (opacity = 1; opacity > MIN_OPACITY; opacity -= FADE_OUT_INCREMENT)
				{
					if (m_UserClicked)
					{
						break;
					}

					try
					{
						// Posted to the UI thread; exceptions once the form is disposed or has no
						// handle end the loop.
						this.BeginInvoke(m_FadeOutDelegate);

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
			finally
			{
				Monitor.Exit(timer);
			}
		}

		private void FadeOutEffect()
		{
			this.Opacity -= FADE_OUT_INCREMENT;
		}

		private void ShowControl()
		{
			m_OpacityTimer.Stop();
			// Set before taking the lock so a fade-out holding it sees the flag, exits and
			// releases it.
			m_UserClicked = true;
			System.Timers.Timer timer;

			Monitor.Enter(timer = m_OpacityTimer);
			try
			{
				if (this.Opacity != 1)
				{
					FadeInEffect();
				}

				m_UserClicked = false;
				m_OpacityTimer.Start();
			}
			finally
			{
				Monitor.Exit(timer);
			}
		}

		private void FadeInEffect()
		{
			// Runs on the UI thread; DoEvents keeps the form painting between 25 ms sleeps until
			// Opacity reaches 1.
			while (this.Opacity < 1)
			{
				Application.DoEvents();

				if (!this.Disposing)
				{
					System.Threading.Thread.Sleep(FADE_IN_INCREMENT_TIMER);
				}

				this.Opacity += FADE_IN_INCREMENT;
			}
		}

		#region Vnc methods

		private void ChangeVncState(Bitmap newImage)
		{
			Image oldImage = m_PctVnc.Image;
			m_PctVnc.Image = newImage;
			// The old image is disposed unless it is the shared placeholder or the same bitmap.
			if (oldImage != null && oldImage != EMPTY_BITMAP && oldImage != newImage)
			{
				oldImage.Dispose();
			}
		}

		private void ActivateVisibility(bool enabled)
		{
			// Showing only from fully hidden keeps repeated polls from restarting the fade; false
			// hides at once and stops the opacity timer.
			if (enabled && Opacity == 0)
			{
				ShowControl();
			}
			else
			{
				if (!enabled)
				{
					m_OpacityTimer.Stop();
					Opacity = 0;
				}
			}
		}

		#endregion

		#region Events

		private void m_ConnectionTimer_Elapsed(object sender, ElapsedEventArgs e)
		{
			// Restarted only at the end, so polls never overlap; an exception from Invoke after
			// disposal skips the restart and ends polling.
			m_ConnectionTimer.Stop();

			try
			{
				Process[] vncPocesses = System.Diagnostics.Process.GetProcessesByName(VNC_PROCESS);
				// With no WinVNC process or several, only the image is cleared and visibility is
				// left as it is.
				if (vncPocesses.Length == 1)
				{
					// Zero connections hide the window, one shows the single-user image and more
					// show the many-users image.
					string[] connections = EtatConnexionsVnc.Connections(EtatConnexionsVnc.State.Established, 5900);

					if (connections.Length == 0)
					{
						this.Invoke(m_ChangeVncState, new object[] { EMPTY_BITMAP });
						this.Invoke(m_ActivateVisibility, new object[] { false });
					}

					if (connections.Length == 1)
					{
						this.Invoke(m_ChangeVncState, new object[] { Properties.Resources.VncOneUser });
						this.Invoke(m_ActivateVisibility, new object[] { true });
					}
					else
						if (connections.Length > 1)
						{
							this.Invoke(m_ChangeVncState, new object[] { Properties.Resources.VncManyUsers });
							this.Invoke(m_ActivateVisibility, new object[] { true });
						}
				}
				else
				{
					this.Invoke(m_ChangeVncState, new object[] { EMPTY_BITMAP });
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
			this.HideControl();
		}

		private void m_PctVnc_MouseDown(object sender, MouseEventArgs e)
		{
			this.ShowControl();
			// ShowControl restarts the opacity timer, so it is stopped again to stay visible while
			// the button is held; MouseUp restarts it.
			m_OpacityTimer.Stop();
			m_MouseDown = true;
			m_LastMouseLocation = m_PctVnc.PointToScreen(e.Location);
		}

		private void m_PctVnc_MouseMove(object sender, MouseEventArgs e)
		{
			if (m_MouseDown)
			{
				// Screen coordinates are used because the picture box moves with the window; a
				// move from (100,50) to (104,47) shifts the window by (4,-3).
				Point currentMouseLocation = m_PctVnc.PointToScreen(e.Location);
				Point delta = new Point(currentMouseLocation.X - m_LastMouseLocation.X, currentMouseLocation.Y - m_LastMouseLocation.Y);

				m_LastMouseLocation = currentMouseLocation;

				this.Location = new Point(this.Location.X + delta.X, this.Location.Y + delta.Y);
			}
		}

		private void m_PctVnc_MouseUp(object sender, MouseEventArgs e)
		{
			m_MouseDown = false;
			m_OpacityTimer.Start();
		}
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
		#endregion
	}
}
