using System;
using Ralsanex;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.ExpertMode.Instrument 
{
    /// <summary>
    /// The (marshalable) base class that is used to manage statistic thresholds.
    /// This object is a wrapper for the COM object of the same name (BaseThresholdStatisticClass). 
    /// 
    /// Note: In general, COM wrapper objects should not be returned from the interop interface factory. 
    /// The object factories should be used instead in order to create the wrapper objects.
    /// </summary>
	public abstract class BaseThresholdStatistic : BaseObject, IBaseThresholdStatistic
	{
		/// <summary>
		/// Casts to IBaseThresholdStatistic, throwing InvalidCastException when the object does not
		/// implement it. The same reference goes to BaseObject and to the field.
		/// </summary>
		internal BaseThresholdStatistic(Object comObject):base((IBaseThresholdStatistic) comObject)
		{
            this.comObject = (IBaseThresholdStatistic) comObject;
        }

        internal BaseThresholdStatistic(IBaseThresholdStatistic comObject) : base(comObject)
        {
            this.comObject = comObject;
        }


        /// <summary>
        /// The crossing information based on the this object's member name.
        /// </summary>
        /// <param name="memberName">the name of the member for this object</param>
        /// <returns>Whether or not this statistic's member crossed it's thresholds</returns>
        public virtual ECrossingIndication GetThresholdCrossingIndication(string memberName)
        {
            // Forwarded straight to the COM object; memberName is not checked here.
            return comObject.GetThresholdCrossingIndication(memberName);
        }

        /// <summary>
        /// Typed copy of the same reference held by the base class.
        /// </summary>
        private readonly IBaseThresholdStatistic comObject;
	}
}
