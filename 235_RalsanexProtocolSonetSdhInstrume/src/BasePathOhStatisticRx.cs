namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    using Ralsanex.Protocol.Services.Script.Recorder;

    #region Attributes

    // The attribute at class level marks the whole statistics type as non-recordable, since it
    // only reads values.
    [RecordableAttribute(false)]
    #endregion

    /// <summary>
    /// Base wrapper for received path overhead bytes of the COM object.
    /// </summary>
    public abstract class BasePathOhStatisticRx : BaseObject, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBasePathOhStatisticRx
    {
        #region Fields

		/// <summary>
		/// Wrapped COM object.
		/// </summary>
		private readonly Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBasePathOhStatisticRx comObject;

		#endregion

		#region Construction/destruction

		/// <summary>
		/// Initializes a new instance of the <see cref="BasePathOhStatisticRx"/> class.
		/// Internal constructor: This class should not be created by a user.
		/// </summary>
		/// <param name="comObject">The COM object.</param>
		internal BasePathOhStatisticRx(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBasePathOhStatisticRx comObject) : base(comObject) 
		{
			this.comObject = comObject;
		}

		#endregion

		#region Methods

		/// <summary>
		/// The method is also marked explicitly; the COM value is returned unchanged.
		/// </summary>
		[RecordableAttribute(false)]
		public int GetOhByte(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPathOhByte ohByte)
		{
 			// Obtain value from COM, convert and return.
			return comObject.GetOhByte(ohByte);
		}

		#endregion
	}
}
