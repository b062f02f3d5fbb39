/*
 * Wraps a COM receive statistic for an SDT in a managed proxy derived from BaseObject. Each timing
 * and count value is passed through Utility.ConvertComCurrencyToInt64 and exposed as a long. Every
 * getter queries the held COM object again, so nothing is cached between reads. Each value has two
 * members: the explicit ISdtStatisticRx one returns object and delegates to the public one
 * returning long. Update notifications are turned into SdtStatisticRxEventArgs and handed to the
 * base class.
 */
using System;
using Ralsanex.Protocol.Services.Script.Recorder;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{	
    [RecordableAttribute(false)] 
    public class SdtStatisticRx : BaseObject, ISdtStatisticRx
    {
        /// <summary>
        /// Kept for the wrapper's lifetime and queried by every member; the same object is also
        /// passed to the base constructor.
        /// </summary>
        private readonly ISdtStatisticRx comObject;

        #region Object Constructor and Internal Members

		/// <summary> 
        /// Interoperability constructor
        /// </summary>
        internal SdtStatisticRx(ISdtStatisticRx comObject) : base(comObject)
		{
			this.comObject = comObject;
        }

        /// <summary>
        /// Called to indicate to the proxy that it should raise the NotifyUpdate event
        /// </summary>
        protected override void OnNotifyUpdate(string updatedObjectXml)
        {
            // A fresh args object is made with its default constructor on each notification;
            // updatedObjectXml is not read here, so OnBaseNotifyUpdate receives only this object.
            SdtStatisticRxEventArgs arguements = new SdtStatisticRxEventArgs();
            OnBaseNotifyUpdate(arguements);
        }

        #endregion
		
        /// <summary>
        /// Forwards straight to the COM object; the returned ComAlarm goes back to the caller as
        /// is, with no wrapping or conversion.
        /// </summary>
        public ComAlarm GetAlarm(ESdtAlarmType sdtAlarm)
		{
            return comObject.GetAlarm(sdtAlarm);
		}

        /// <summary>
        /// Callers using the interface get the converted long boxed as object, not the raw COM
        /// value, because this delegates to the public property; the five pairs below follow the
        /// same pattern.
        /// </summary>
        object ISdtStatisticRx.AverageTime
        {
            get { return AverageTime; }
        }
        public long AverageTime
		{
			// Each read crosses into COM and converts the result, so reading AverageTime twice
			// makes two COM calls and may see two different values.
			get { return Utility.ConvertComCurrencyToInt64(comObject.AverageTime); }
		}

        object ISdtStatisticRx.LastTime
        {
            get { return LastTime; }
        }
        public long LastTime
		{
			get { return Utility.ConvertComCurrencyToInt64(comObject.LastTime); }
		}

        object ISdtStatisticRx.LongestTime
        {
            get { return LongestTime; }
        }
        public long LongestTime
		{
			get { return Utility.ConvertComCurrencyToInt64(comObject.LongestTime); }
		}

        object ISdtStatisticRx.ShortestTime
        {
            get { return ShortestTime; }
        }
        public long ShortestTime
		{
			get { return Utility.ConvertComCurrencyToInt64(comObject.ShortestTime); }
		}

        object ISdtStatisticRx.TotalCount
        {
            get { return TotalCount; }
        }
        public long TotalCount
		{
			get { return Utility.ConvertComCurrencyToInt64(comObject.TotalCount); }
		}

        object ISdtStatisticRx.TotalTime
        {
            get { return TotalTime; }
        }
        public long TotalTime
		{
			get { return Utility.ConvertComCurrencyToInt64(comObject.TotalTime); }
        }
    }


    /// <summary>
    /// Serializable argument type for update notifications; it implements ISdtStatisticRx so it has
    /// the same shape as the proxy, and it declares no fields of its own.
    /// </summary>
    [Serializable]
    public class SdtStatisticRxEventArgs : BaseObjectEventArgs, ISdtStatisticRx
    {
        public SdtStatisticRxEventArgs()
        {}

        public ComAlarm GetAlarm(ESdtAlarmType sdtAlarm)
        {
            throw new NotImplementedException();
        }

        object ISdtStatisticRx.AverageTime
        {
            get { return AverageTime; }
        }
        public long AverageTime
        {
            get { throw new NotImplementedException(); } 
        }

        object ISdtStatisticRx.LastTime
        {
            get { return LastTime; }
        }
        public long LastTime
        {
            get { throw new NotImplementedException(); } 
        }

        object ISdtStatisticRx.LongestTime
        {
            get { return LongestTime; }
        }
        public long LongestTime
        {
            get { throw new NotImplementedException(); } 
        }

        object ISdtStatisticRx.ShortestTime
        {
            get { return ShortestTime; }
        }
        public long ShortestTime
        {
            get { throw new NotImplementedException(); } 
        }

        object ISdtStatisticRx.TotalCount
        {
            get { return TotalCount; }
        }
        public long TotalCount
        {
            get { throw new NotImplementedException(); } 
        }

        object ISdtStatisticRx.TotalTime
        {
            get { return TotalTime;}
        }
        public long TotalTime
        {
            get { throw new NotImplementedException(); } 
        }
    }
}
