using System;
using System.Collections.Generic;
using System.Drawing;

using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;


namespace Ralsanex.Protocol.Application.UIActivityIndicator
{
	/// <summary>
	/// A simple progress bar activity indicator.
	/// </summary>
	public class ProgressUIActivityIndicator :
		UIActivityIndicator<WaitProgressMessageBoxForm>,
		IProgressUIActivityIndicator
	{
		#region Members

		private Timer m_progressRefreshTimer;

		#endregion


		#region Constructors

		/// <summary>
		/// Cretaes a synchronous instance of <see cref="ProgressUIActivityIndicator"/>.
		/// </summary>
		public ProgressUIActivityIndicator()
		{		
		}


		/// <summary>
		/// Cretaes an instance of <see cref="ProgressUIActivityIndicator"/>.
		/// </summary>
		/// <param name="performAsycOperation">If true the operation starts the indicator on a new thread.</param>
		public ProgressUIActivityIndicator(bool performAsycOperation)
			: base(performAsycOperation)
		{
		}

		#endregion


		#region Base Overrides

		#region CreateIndicatorForm

		protected sealed override WaitProgressMessageBoxForm CreateIndicatorForm()
		{
			// A new form starts with a 0 to 100 range and a value of 0. These settings hold until
			// the Min, Max and Value setters override them.
			return new WaitProgressMessageBoxForm()
			{
				Min = 0,
				Max = 100,
				Value = 0,
			};
		}

		#endregion


		#region OnUpdateActivity

		protected sealed override void OnUpdateActivity(SizeF indicationMessageSize)
		{
			// A message narrower than MinMessageWidth gets exactly MinMessageWidth with no
			// padding. A wider one gets 30 extra pixels, so a width of 250 becomes 280.
			float width = indicationMessageSize.Width < MinMessageWidth ? MinMessageWidth : indicationMessageSize.Width + 30;
			// A message shorter than MinMessageHeight gets MinMessageHeight plus 10. A taller one
			// gets 40 extra pixels, so a height of 20 becomes 60, leaving room for the progress
			// bar below the text.
			float height = indicationMessageSize.Height < MinMessageHeight ? MinMessageHeight + 10 : indicationMessageSize.Height + 40;

			// The float sizes are truncated toward zero when cast to int.
			this.IndicatorForm.ClientSize = new Size((int)width, (int)height);
			// The message is also shown as the window caption.
			this.IndicatorForm.Text = Message;
		}

		#endregion

		#endregion


		#region Static Interface

		/// <summary>
		/// Scope the indication around an operation so in can indicate the operation progress.
		/// The progress indication is syncronous, e.g. the operation already started.
		/// </summary>
		/// <param name="message">The message will be displayed while the operation continues.</param>
		/// <param name="owner">The parent window, will be used to get the thread context environment.</param>
		/// <returns>The newly created unsafe indication object.</returns>
		public static IProgressUIActivityIndicator ScopeIndication(string message , IWin32Window owner)
		{
			// The caller owns the returned indicator and is responsible for stopping and disposing
			// it. The default range is 0 to 100, starting at 0.
			IProgressUIActivityIndicator indicator = new ProgressUIActivityIndicator()
			{
				Min = 0,
				Max = 100,
				Value = 0,
			};

			((IUIActivityIndicator)indicator).StartActivityIndicator(message, owner);
			return indicator;
		}


		/// <summary>
		/// Scope the indication around an operation so in can indicate the operation progress.
		/// </summary>
		/// <param name="message">The message will be displayed while the operation continues.</param>
		/// <param name="owner">The parent window, will be used to get the thread context environment.</param>
		/// <param name="performAsycOperation">If true the operation starts the indicator on a new thread.</param>
		/// <returns>The newly created unsafe indication object.</returns>
		public static IProgressUIActivityIndicator ScopeIndication(string message, IWin32Window owner, bool performAsycOperation)
		{
			IProgressUIActivityIndicator indicator = new ProgressUIActivityIndicator(performAsycOperation)
			{
				Min = 0,
				Max = 100,
				Value = 0,
			};

			((IUIActivityIndicator)indicator).StartActivityIndicator(message, owner);
			return indicator;
		}


		/// <summary>
		/// Scope the indication around an operation so in can indicate the operation progress.
		/// The progress indication is syncronous, e.g. the operation already started.
		/// </summary>
		/// <param name="message">The message will be displayed while the operation continues.</param>
		/// <param name="owner">The parent window, will be used to get the thread context environment.</param>
		/// <param name="minValue">The minimum value of the progress bar.</param>
		/// <param name="maxValue">The maximum value of the progress bar.</param>
		/// <param name="currentValue">The current value of the progress bar.</param>
		/// <returns>The newly created unsafe indication object.</returns>
		public static IProgressUIActivityIndicator ScopeIndication(string message, IWin32Window owner, int minValue, int maxValue, int currentValue)
		{
			// The range and value are passed to the form unchanged. Any checks on min, max and
			// current value are left to the form.
			IProgressUIActivityIndicator indicator = new ProgressUIActivityIndicator()
			{
				Min = minValue,
				Max = maxValue,
				Value = currentValue,
			};

			((IUIActivityIndicator)indicator).StartActivityIndicator(message, owner);
			return indicator;
		}


		/// <summary>
		/// Scope the indication around an operation so in can indicate the operation progress.
		/// </summary>
		/// <param name="message">The message will be displayed while the operation continues.</param>
		/// <param name="owner">The parent window, will be used to get the thread context environment.</param>
		/// <param name="performAsycOperation">If true the operation starts the indicator on a new thread.</param>
		/// <param name="minValue">The minimum value of the progress bar.</param>
		/// <param name="maxValue">The maximum value of the progress bar.</param>
		/// <param name="currentValue">The current value of the progress bar.</param>
		/// <returns>The newly created unsafe indication object.</returns>
		public static IProgressUIActivityIndicator ScopeIndication(string message, IWin32Window owner, bool performAsycOperation, int minValue, int maxValue, int currentValue)
		{
			IProgressUIActivityIndicator indicator = new ProgressUIActivityIndicator(performAsycOperation)
			{
				Min = minValue,
				Max = maxValue,
				Value = currentValue,
			};

			((IUIActivityIndicator)indicator).StartActivityIndicator(message, owner);
			return indicator;
		}

		#endregion


		#region IProgressUIActivityIndicator Implementation

		/// <summary>
		/// Starts the activity indicator, e.g. the message box.
		/// The starting function will return only when the activity indicator stopped, or the operation context aborted.
		/// </summary>
		/// <param name="message">The message will be displayed while the operation continues.</param>
		/// <param name="owner">The parent window, will be used to get the thread context environment.</param>
		/// <param name="minValue">The minimum value of the progress bar.</param>
		/// <param name="maxValue">The maximum value of the progress bar.</param>
		/// <param name="currentValue">The current value of the progress bar.</param>
		public void StartActivityIndicator(string message, IWin32Window owner, int minValue, int maxValue, int currentValue)
		{
			// Range and value are applied before starting, because starting may not return until
			// the indicator stops.
			Min = minValue;
			Max = maxValue;
			Value = currentValue;
			
			StartActivityIndicator(message , owner);
		}


		#region OnDispose

		protected sealed override void OnDispose()
		{
			// Disposing more than once is harmless, because the timer is cleared after the first
			// call.
			if (m_progressRefreshTimer != null)
			{
				// The timer is disabled before disposal so that no further Tick reaches an
				// indicator that is being torn down.
				m_progressRefreshTimer.Enabled = false;
				m_progressRefreshTimer.Dispose();

				// Clearing the field lets a later Marquee style create a fresh timer.
				m_progressRefreshTimer = null;
			}
		}

		#endregion


		/// <summary>
		/// The progress bar style.
		/// </summary>
		public ProgressBarStyle ProgressIndicatorStyle
		{
			set
			{
				// If no form exists, the style is dropped rather than stored, and no timer is
				// started.
				if (IndicatorForm != null)
				{
					IndicatorForm.Style = value;

					if (value == ProgressBarStyle.Marquee)
					{
						// Only one timer exists per indicator. Switching back to Marquee
						// re-enables it instead of attaching a second Tick handler.
						if (m_progressRefreshTimer == null)
						{
							// The Windows Forms Timer raises Tick on the message loop of the
							// creating thread. This redraws the form every 100 ms so the marquee
							// keeps animating.
							m_progressRefreshTimer = new Timer()
							{
								Interval = 100,
							};

							m_progressRefreshTimer.Tick += m_progressRefreshTimer_Tick;

							m_progressRefreshTimer.Enabled = true;
						}
						else
						{
							m_progressRefreshTimer.Enabled = true;
						}
					}
					else
					{
						// Other styles only pause the timer. It stays allocated until OnDispose.
						if (m_progressRefreshTimer != null)
						{
							m_progressRefreshTimer.Enabled = false;
						}
					}
				}
			}
		}

		/// <summary>
		/// The handler only invalidates the form, so it does no work when the style is not Marquee
		/// and the timer is disabled.
		/// </summary>
		private void m_progressRefreshTimer_Tick(object sender, EventArgs e)
		{
			// Ticks can still arrive after the form has gone, so a missing form is ignored.
			if (IndicatorForm == null)
			{
				return;
			}

			IndicatorForm.Invalidate();
		}

		public int MarqueeAnimationSpeed
		{
			set
			{
				if (IndicatorForm == null)
				{
					return;
				}

				IndicatorForm.MarqueeAnimationSpeed = value;
			}
		}


		/// <summary>
		/// The max value of the progress bar.
		/// </summary>
		public int Max
		{
			set
			{
				// Like Min and Value, this setter does nothing while no form exists. The value is
				// not kept for a form created later.
				if (IndicatorForm == null)
				{
					return;
				}

				IndicatorForm.Max = value;
			}
		}

		/// <summary>
		/// The min value of the progress bar.
		/// </summary>
		public int Min
		{
			set
			{
				if (IndicatorForm == null)
				{
					return;
				}

				IndicatorForm.Min = value;
			}
		}

		/// <summary>
		/// The value of the progress bar.
		/// </summary>
		public int Value
		{
			set
			{
				if (IndicatorForm == null)
				{
					return;
				}

				IndicatorForm.Value = value;
			}
		}

		#endregion


		#region IUIActivityIndicator Implementation

		/// <summary>
		/// Stops all open <see cref="ProgressUIActivityIndicator"/> instances.
		/// </summary>
		public static void StopAllIndicator()
		{
			// This affects every open indicator, not just the ones created by this type's
			// ScopeIndication.
			StopAllIndicatorInternal();
		}


		/// <summary>
		/// Enumerates all open <see cref="ProgressUIActivityIndicator"/> instances.
		/// </summary>
		public static List<IUIActivityIndicator> OpenActivityIndicators
		{
			get
			{
				return OpenActivityIndicatorsInternal;
			}
		}

		#endregion
	}
}
