namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    using Ralsanex.Protocol.Services.Script.Recorder;

    #region Attributes

    // Marked non-recordable at class level, in line with the statistics wrapper.
    [RecordableAttribute(false)]
    #endregion

    /// <summary>
    /// Arguments for events of type <see cref="BasePathOhStatisticRx"/>.
    /// </summary>
    /// <remarks>See each event for the content of the <c>sender</c> parameter.</remarks>
    [System.Serializable]
    public class BasePathOhStatisticRxEventArgs : BaseObjectEventArgs, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBasePathOhStatisticRx
    {
        #region Construction/destruction

		/// <summary>
		/// Initializes a new instance of the <see cref="BasePathOhStatisticRxEventArgs"/> class.
		/// </summary>
		public BasePathOhStatisticRxEventArgs() {}

		#endregion

		#region Methods

		/// <summary>
		/// Throws; the received overhead bytes are not carried in the event arguments.
		/// </summary>
		public int GetOhByte(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPathOhByte ohByte)
		{
			throw new System.NotImplementedException();
		}

		#endregion
	}
}
