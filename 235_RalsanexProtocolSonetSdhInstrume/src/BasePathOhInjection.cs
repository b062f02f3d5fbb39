namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    using Ralsanex.Protocol.Services.Script.Recorder;

    /// <summary>
    /// Base wrapper for path overhead byte injection of the COM object.
    /// </summary>
    public abstract class BasePathOhInjection : BaseObject, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBasePathOhInjection
    {
        #region Fields

		/// <summary>
		/// Wrapped COM object.
		/// </summary>
		private readonly Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBasePathOhInjection comObject;

		#endregion

		#region Construction/destruction

		/// <summary>
		/// Initializes a new instance of the <see cref="BasePathOhInjection"/> class.
		/// Internal constructor: This class should not be created by a user.
		/// </summary>
		/// <param name="comObject">The COM object.</param>
		internal BasePathOhInjection(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBasePathOhInjection comObject) : base(comObject) 
		{
			// Also derives directly from BaseObject and is independent of the path injection
			// hierarchy.
			this.comObject = comObject;
		}

		#endregion

		#region Properties

		public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPathSignalLabelSdh PathSignalLabel
		{
			get 
			{
				// Retrieve COM interface value, convert to .NET and return.
				return comObject.PathSignalLabel;
			}

			set
			{
				// Convert .NET value to COM and store in COM interface.
				comObject.PathSignalLabel = value;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Non-recordable query; the byte value comes back as an int, and any range check is left
		/// to COM.
		/// </summary>
		[RecordableAttribute(false)]
		public int GetOhByte(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPathOhByte ohByte)
		{
 			// Obtain value from COM, convert and return.
			return comObject.GetOhByte(ohByte);
		}

		/// <summary>
		/// Recordable; the value is passed through with no masking to a byte range.
		/// </summary>
		public void SetOhByte(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPathOhByte ohByte, int ohByteValue)
		{
 			// Convert and pass value to COM.
			comObject.SetOhByte(ohByte, ohByteValue);
		}

		/// <summary>
		/// Recordable, so a replayed script also resets the bytes to their defaults.
		/// </summary>
		public void RestoreDefaultOhBytes()
		{
			comObject.RestoreDefaultOhBytes();
		}

		[RecordableAttribute(false)]
		public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComPathSignalLabelList GetAvailablePathSignalLabels()
		{
 			// Obtain value from COM, convert and return.
			return new PathSignalLabelList(comObject.GetAvailablePathSignalLabels());
		}

		#endregion
	}
}
