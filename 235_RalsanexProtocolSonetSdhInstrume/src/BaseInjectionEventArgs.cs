/*
 * Serializable event-argument type that pairs the base event-argument members with the injection
 * interface, so handlers can be typed against that interface. Its members match the interface by
 * signature only: each method and both accessors of every property throw NotImplementedException.
 * A handler that reads or writes injection settings through these arguments therefore gets an
 * exception, not a value.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    /// <summary>
    /// Arguments for events of type <see cref="BaseInjection"/>.
    /// </summary>
    /// <remarks>See each event for the content of the <c>sender</c> parameter.</remarks>
    [System.Serializable]
    public class BaseInjectionEventArgs : BaseObjectEventArgs, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseInjection
    {
        #region Construction/destruction

		/// <summary>
		/// Initializes a new instance of the <see cref="BaseInjectionEventArgs"/> class.
		/// </summary>
		public BaseInjectionEventArgs() {}

		#endregion

		#region Methods

		/// <summary>
		/// Nothing reaches an instrument here, unlike the forwarding version in the injection
		/// wrapper; the call ends in an exception.
		/// </summary>
		public void SendManualError()
		{
			throw new System.NotImplementedException();
		}

		#endregion

		#region Properties

		public bool AlarmGenerationStatus
		{
			get
			{
				throw new System.NotImplementedException();
			}

			set
			{
				throw new System.NotImplementedException();
			}
		}

		public bool AutomatedErrorGenerationStatus
		{
			get
			{
				throw new System.NotImplementedException();
			}

			set
			{
				throw new System.NotImplementedException();
			}
		}

		public bool AutomatedErrorContinuousModeStatus
		{
			get
			{
				throw new System.NotImplementedException();
			}

			set
			{
				throw new System.NotImplementedException();
			}
		}

		public int AmountOfManualErrors
		{
			get
			{
				throw new System.NotImplementedException();
			}

			set
			{
				throw new System.NotImplementedException();
			}
		}

		public System.Double AutomatedErrorRate
		{
			get
			{
				throw new System.NotImplementedException();
			}

			set
			{
				throw new System.NotImplementedException();
			}
		}

		#endregion
	}
}
