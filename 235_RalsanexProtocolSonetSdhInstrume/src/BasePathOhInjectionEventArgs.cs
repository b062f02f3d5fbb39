namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    /// <summary>
    /// Arguments for events of type <see cref="BasePathOhInjection"/>.
    /// </summary>
    /// <remarks>See each event for the content of the <c>sender</c> parameter.</remarks>
    [System.Serializable]
    public class BasePathOhInjectionEventArgs : BaseObjectEventArgs, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBasePathOhInjection
    {
        #region Construction/destruction

		/// <summary>
		/// Initializes a new instance of the <see cref="BasePathOhInjectionEventArgs"/> class.
		/// </summary>
		public BasePathOhInjectionEventArgs() {}

		#endregion

		#region Methods

		/// <summary>
		/// Stub; every member throws NotImplementedException.
		/// </summary>
		public int GetOhByte(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPathOhByte ohByte)
		{
			throw new System.NotImplementedException();
		}

		public void SetOhByte(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPathOhByte ohByte, int ohByteValue)
		{
			throw new System.NotImplementedException();
		}

		public void RestoreDefaultOhBytes()
		{
			throw new System.NotImplementedException();
		}

		public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComPathSignalLabelList GetAvailablePathSignalLabels()
		{
			throw new System.NotImplementedException();
		}

		#endregion

		#region Properties

		public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPathSignalLabelSdh PathSignalLabel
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
