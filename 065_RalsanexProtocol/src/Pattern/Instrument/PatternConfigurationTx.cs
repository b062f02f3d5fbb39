namespace Ralsanex.Protocol.Pattern.Instrument
{
    /// <summary>
    /// Managed wrapper for the transmit pattern settings. Every property get and set is forwarded
    /// directly to the COM object.
    /// </summary>
    public class PatternConfigurationTx : Ralsanex.Protocol.Design.Instrument.BaseConfiguration, Ralsanex.Protocol.Instrument.Interop.IPatternConfigurationTx
    {
        private readonly Ralsanex.Protocol.Instrument.Interop.IPatternConfigurationTx comObject;
        
        /// <summary>
        /// The cast throws InvalidCastException if the object does not implement
        /// IPatternConfigurationTx.
        /// </summary>
        internal PatternConfigurationTx(object comObject) : base(comObject)
        {
            this.comObject = (Ralsanex.Protocol.Instrument.Interop.IPatternConfigurationTx)comObject;
        }

        internal PatternConfigurationTx(Ralsanex.Protocol.Instrument.Interop.IPatternConfigurationTx comObject) : base(comObject)
        {
            this.comObject = comObject;
        }


        /// <summary>
        /// Return a reference to a PatternConfigurationTx object
        /// </summary>
        [System.Obsolete("Should use GetInstance(FilterPortNumber portNumber, IInterfaceFactoryProvider factoryProvider) instead.")]
        public static PatternConfigurationTx GetInstance(uint portNumber, Ralsanex.Protocol.Design.Instrument.IInterfaceFactoryProvider factoryProvider)
        {
            // The raw number is wrapped as given, with no +1 conversion, so it must already be
            // one-based.
            return GetInstance(new Ralsanex.Protocol.Design.Instrument.FilterPortNumber(portNumber), factoryProvider);
        }


        /// <summary>
        /// Return a reference to a PatternConfigurationTx object
        /// </summary>
        public static PatternConfigurationTx GetInstance(Ralsanex.Protocol.Design.Instrument.FilterPortNumber portNumber, Ralsanex.Protocol.Design.Instrument.IInterfaceFactoryProvider factoryProvider)
        {
            // The as cast yields null when the factory returns some other type, and that null is
            // then handed to the proxy wrapper.
            PatternConfigurationTx returnObject = factoryProvider.InterfaceFactory.GetPatternConfigurationTx(portNumber) as PatternConfigurationTx;

            // The caller receives the event proxy built around this wrapper, tied to the factory's
            // instrument, rather than the bare wrapper.
            return Ralsanex.Protocol.Design.Instrument.BaseObject.WrapBaseObjectInEventProxy<PatternConfigurationTx>(returnObject, factoryProvider.InterfaceFactory.Instrument);
        }


        /// <summary>
        /// Return a reference to a PatternConfigurationTx object
        /// </summary>
        public static PatternConfigurationTx GetInstance(Ralsanex.Protocol.Design.Instrument.IInterfaceFactoryProvider factoryProvider)
        {
            // Without a port number, the factory decides which configuration is returned.
            PatternConfigurationTx returnObject = factoryProvider.InterfaceFactory.GetPatternConfigurationTx() as PatternConfigurationTx;

            return Ralsanex.Protocol.Design.Instrument.BaseObject.WrapBaseObjectInEventProxy<PatternConfigurationTx>(returnObject, factoryProvider.InterfaceFactory.Instrument);
        }


        /// <summary>
        /// Dictates whether the selected pattern should be inverted (e.g. 1's become 0's and vice versa).
        /// </summary>
        public bool InvertedPatternStatus
        {
			get
            {
                return comObject.InvertedPatternStatus;
            }

			set
            {
				comObject.InvertedPatternStatus = value;
            }
        }


        /// <summary>
        /// Dictates whether the pattern occurs between frames or not.
        /// </summary>
        public bool CoupledStatus
        {
			get
            {
                return comObject.CoupledStatus;
            }

			set
            {
				comObject.CoupledStatus = value;
            }
        }


        /// <summary>
        /// Dictates whether the pattern shall be overwritten by the generated stream packet or not.
        /// </summary>
        public bool OverwriteStatus
        {
			get
            {
                return comObject.OverwriteStatus;
            }

			set
            {
				comObject.OverwriteStatus = value;
            }
        }


        /// <summary>
        /// Determine which EPattern type is currently being used.
        /// </summary>
        public Ralsanex.Protocol.Instrument.Interop.EPattern Pattern
        {
			get
            {
                return comObject.Pattern;
            }

			set
            {
				comObject.Pattern = value;
            }
        }


        /// <summary>
        /// Get a list of available patterns.
        /// </summary>
        public Ralsanex.Protocol.Instrument.Interop.ComPatternList GetAvailablePatterns()
        {
            // A new PatternList wrapper is built on each call.
            return new PatternList(comObject.GetAvailablePatterns());
        }


        /// <summary>
        /// Gets or sets the custom pattern selection.
        /// </summary>
        public int CurrentUserPatternIndex
        {
				// The index is passed through without any range check, so the instrument decides
				// which values are accepted.
				get
				{
                    return comObject.CurrentUserPatternIndex;
				}
		
				set
				{
                    comObject.CurrentUserPatternIndex = value;
				}
		}
    }
}
