using Ralsanex.Kernos.Platform;

namespace Ralsanex.Kernos.AppModel
{
	/// <summary> LED class </summary>
	public class Led
	{
		/// <summary> An empty led </summary>
		public static readonly Led Empty = new Led(LedId.Empty, null);

		/// <summary>
		/// Null for Led.Empty and for any LED made without a platform LED behind it; every member
		/// checks for that.
		/// </summary>
		private readonly ApplicativeLed appLed;
		private readonly LedId ledId;

		internal Led(LedId ledId, ApplicativeLed appLed)
		{
			this.ledId = ledId;
			this.appLed = appLed;
		}

		/// <summary> Gets the Id of the led </summary>
		public LedId Id
		{
			// Stays fixed for the life of the object, even when nothing stands behind it.
			get { return ledId; }
		}

		/// <summary> Gets or sets the state of the Led (On / Off) </summary>
		public LedState State
		{
			get
			{
				// Without a platform LED the state always reads Off.
				return appLed != null
					? appLed.State
					: LedState.Off;
			}
			set
			{
				// Without a platform LED, setting the state does nothing.
				if (appLed != null)
				{
					appLed.State = value;
				}
			}
		}

		/// <summary> Gets or sets the color of the Led (Green / Red) </summary>
		public LedColor Color
		{
			get
			{
				// Without a platform LED the color always reads Green.
				return appLed != null
					? appLed.Color
					: LedColor.Green;
			}
			set
			{
				if (appLed != null)
				{
					appLed.Color = value;
				}
			}
		}

		/// <summary> Resets the led to Light Off state and Green color </summary>
		public void Reset()
		{
			// Without a platform LED, Reset does nothing.
			if (appLed != null)
			{
				appLed.Reset();
			}
		}
	}
}
