using System;

namespace Ralsanex.Kernos.AppModel
{
	/// <summary> Platform LED Service </summary>
	public class LedService : IDisposable
	{
		private Platform platform;
		/// <summary>
		/// Created on the first GetLed call, only when the platform has LEDs, and released by
		/// Dispose.
		/// </summary>
		private Kernos.Platform.Led platformLeds;

		internal LedService(Platform platform)
		{
			this.platform = platform;
		}

		/// <summary> Realeases the platform leds </summary>
		public void Dispose()
		{
			// Safe to call more than once because the field is cleared after disposal.
			if (platformLeds != null)
			{
				platformLeds.Dispose();
				platformLeds = null;
			}
		}

		/// <summary> Gets the led with the specified id, if supported, or <see
		/// cref="Led.Empty"/>
		/// </summary>
		/// <param name="ledId">Led Id as defined in <see cref="LedId"/></param>
		/// <returns><see cref="Led"/> if it exists for the specific platform, or <see
		/// cref="Led.Empty"/>
		/// </returns>
		public Led GetLed(LedId ledId)
		{
			if (platform.HasLeds)
			{
				if (platformLeds == null)
				{
					// Created lazily and shared by every Led handed out, so Dispose affects all of
					// them.
					platformLeds = new Kernos.Platform.Led();
				}

				// Any id not listed here, including Empty, falls through to Led.Empty.
				switch (ledId)
				{
					case LedId.A1Alarm:
						return new Led(ledId, platformLeds.A1Alarm);

					case LedId.A2Running:
						return new Led(ledId, platformLeds.A2Running);

					case LedId.A3Injection:
						return new Led(ledId, platformLeds.A3Injection);

					case LedId.Alarm:
						return new Led(ledId, platformLeds.Alarm);

					case LedId.History:
						return new Led(ledId, platformLeds.History);

					case LedId.PassFail:
						return new Led(ledId, platformLeds.PassFail);
				}
			}

			// Returned for platforms without LEDs and for unknown ids; callers never receive null.
			return Led.Empty;
		}
	}
}
