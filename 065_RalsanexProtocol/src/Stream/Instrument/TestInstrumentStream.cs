namespace Ralsanex.Protocol.Stream.Instrument
{
    /// <summary>
    /// Managed wrapper for the summary statistics of a single traffic stream. The values come from
    /// the COM object on each read.
    /// </summary>
    public class TrafficStreamSummaryStatistic : Ralsanex.Protocol.Design.Instrument.BaseObject, Ralsanex.Protocol.Instrument.Interop.ITrafficStreamSummaryStatistic
    {
        private readonly Ralsanex.Protocol.Instrument.Interop.ITrafficStreamSummaryStatistic comObject;
        
        internal TrafficStreamSummaryStatistic(object comObject) : base((Ralsanex.Protocol.Instrument.Interop.ITrafficStreamSummaryStatistic)comObject)
        {
            this.comObject = (Ralsanex.Protocol.Instrument.Interop.ITrafficStreamSummaryStatistic)comObject;
        }

        internal TrafficStreamSummaryStatistic(TrafficStreamSummaryStatistic comObject) : base(comObject)
        {
            this.comObject = comObject;
        }


        /// <summary>
        /// Return a reference to a TrafficStreamSummaryStatistic object
        /// </summary>
        public static TrafficStreamSummaryStatistic GetInstance(Ralsanex.Protocol.Design.Instrument.FilterPortNumber portNumber, Ralsanex.Protocol.Design.Instrument.FilterStreamNumber streamNumber, Ralsanex.Protocol.Design.Instrument.IInterfaceFactoryProvider factoryProvider)
        {
            // The as cast yields null when the factory returns some other type.
            TrafficStreamSummaryStatistic returnObject = factoryProvider.InterfaceFactory.GetTrafficStreamSummaryStatistic(portNumber, streamNumber) as TrafficStreamSummaryStatistic;

            return Ralsanex.Protocol.Design.Instrument.BaseObject.WrapBaseObjectInEventProxy<TrafficStreamSummaryStatistic>(returnObject, factoryProvider.InterfaceFactory.Instrument);
        }


        /// <summary>
        /// Return a reference to a TrafficStreamSummaryStatistic object (virtual port number will be used).
        /// </summary>
        public static TrafficStreamSummaryStatistic GetInstance(Ralsanex.Protocol.Design.Instrument.FilterStreamNumber streamNumber, Ralsanex.Protocol.Design.Instrument.IInterfaceFactoryProvider factoryProvider)
        {
            // No port number is given, so the factory uses the virtual port.
            TrafficStreamSummaryStatistic returnObject = factoryProvider.InterfaceFactory.GetTrafficStreamSummaryStatistic(streamNumber) as TrafficStreamSummaryStatistic;

            return Ralsanex.Protocol.Design.Instrument.BaseObject.WrapBaseObjectInEventProxy<TrafficStreamSummaryStatistic>(returnObject, factoryProvider.InterfaceFactory.Instrument);
        }


        /// <summary>
        /// Return a reference to a TrafficStreamSummaryStatistic object
        /// </summary>
        public static TrafficStreamSummaryStatistic GetInstance(Ralsanex.Protocol.Design.Instrument.FilterTestNumber testNumber, Ralsanex.Protocol.Design.Instrument.IInterfaceFactoryProvider factoryProvider)
        {
            // This overload selects the statistics by test number only.
            TrafficStreamSummaryStatistic returnObject = factoryProvider.InterfaceFactory.GetTrafficStreamSummaryStatistic(testNumber) as TrafficStreamSummaryStatistic;

            return Ralsanex.Protocol.Design.Instrument.BaseObject.WrapBaseObjectInEventProxy<TrafficStreamSummaryStatistic>(returnObject, factoryProvider.InterfaceFactory.Instrument);
        }


        /// <summary>
        /// Return a reference to a TrafficStreamSummaryStatistic object (virtual port number will be used).
        /// </summary>
        public static TrafficStreamSummaryStatistic GetInstance(Ralsanex.Protocol.Design.Instrument.FilterTestNumber testNumber, Ralsanex.Protocol.Design.Instrument.FilterStreamNumber streamNumber, Ralsanex.Protocol.Design.Instrument.IInterfaceFactoryProvider factoryProvider)
        {
            // This overload selects the statistics by both test number and stream number.
            TrafficStreamSummaryStatistic returnObject = factoryProvider.InterfaceFactory.GetTrafficStreamSummaryStatistic(testNumber, streamNumber) as TrafficStreamSummaryStatistic;

            return Ralsanex.Protocol.Design.Instrument.BaseObject.WrapBaseObjectInEventProxy<TrafficStreamSummaryStatistic>(returnObject, factoryProvider.InterfaceFactory.Instrument);
        }


        /// <summary>
        /// Get the current delay of the traffic stream in ns.
        /// </summary>
        public double CurrentDelay
        {
            get
            {
                return comObject.CurrentDelay;
            }
        }


        /// <summary>
        /// Get the utilization of the traffic stream in % of the combined utilization of all traffic streams transmitted on the associated TX optical output port. The value of this PM needs the traffic streams to be transmitted on the same TX board and TX port. Note: In case the combined utilization from all traffic streams on the same port is greater than the bandwidth limit on the IXIA E-Series board, then it is scaled down by the board to adhere to the bandwidth limit, which may result in different traffic stream utilization values.
        /// </summary>
        public double Utilization
        {
            get
            {
                // The percentage is relative to all streams on the same transmit port, so the
                // value changes whenever other streams change.
                return comObject.Utilization;
            }
        }


        /// <summary>
        /// This function returns the TrafficStreamSummaryStatisticsError object corresponding to the error type.
        /// </summary>
        public Ralsanex.Protocol.Instrument.Interop.ComError GetError(Ralsanex.Protocol.Instrument.Interop.EErrorType errorType)
        {
            // A new Error wrapper is created on every call.
            return new Ralsanex.Protocol.Design.Instrument.Error(comObject.GetError(errorType));
        }


        /// <summary>
        /// Same as Utilization PM but in bps instead of in percentage.
        /// </summary>
        public double UtilizationInBps
        {
            get
            {
                // This is the same measurement as Utilization, expressed in bits per second.
                return comObject.UtilizationInBps;
            }
        }

        #region Properties added by Automation team

        public bool CurrentLatencyValidity
        {
            get
            {
                // Check this flag before relying on CurrentLatencyValue.
                return comObject.CurrentLatencyValidity;
            }
        }


        public double CurrentThroughputValue
        {
            get
            {
                return comObject.CurrentThroughputValue;
            }
        }


        public double CurrentLatencyValue
        {
            get
            {
                return comObject.CurrentLatencyValue;
            }
        }


        public double TotalEnabledBandwidthValue
        {
            get
            {
                return comObject.TotalEnabledBandwidthValue;
            }
        }


        public ulong FrameCountRx
        {
            get
            {
                // Frame counts are unsigned 64-bit values, so take care when subtracting Rx from
                // Tx, because the result can wrap around.
                return comObject.FrameCountRx;
            }
        }


        public ulong FrameCountTx
        {
            get
            {
                return comObject.FrameCountTx;
            }
        }

        #endregion
    }


    /// <summary>
    /// Read-only copy of a COM list of resolved destination address states.
    /// </summary>
    public class TrafficStreamMacResolvedDestAddrStateList : Ralsanex.Protocol.Design.Instrument.IntList, Ralsanex.Protocol.Instrument.Interop.ComTrafficStreamMacResolvedDestAddrStateList
    {
        /// <summary>
        /// TrafficStreamMacResolvedDestAddrStateList
        /// </summary>
        /// <remarks>This class is immutable.</remarks>
        public TrafficStreamMacResolvedDestAddrStateList(Ralsanex.Protocol.Instrument.Interop.ITrafficStreamMacResolvedDestAddrStateList listToCopy) : base(listToCopy.Count)
        {
            // COM item i (counted from 1) goes to managed slot i - 1. The COM list is then
            // released repeatedly until its reference count reaches zero, so the caller must not
            // use it afterwards.
            for (int i = 1; i <= listToCopy.Count; ++i)
                SetValue(i - 1, listToCopy[i]);

            while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy) != 0); 
        }
    }
}
