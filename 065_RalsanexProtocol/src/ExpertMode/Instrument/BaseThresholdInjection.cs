using System;
using Ralsanex;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.ExpertMode.Instrument
{
    /// <summary>
    /// The (marshalable) class that is used to manage all of the BaseThresholdInjection tests.
    /// This object is a wrapper for the COM object of the same name (BaseThresholdInjectionClass). 
    /// 
    /// Note: In general, COM wrapper objects should not be returned from the interop interface factory. 
    /// The object factories should be used instead in order to create the wrapper objects.
    /// </summary>
    public abstract class BaseThresholdInjection : BaseObject, IBaseThresholdInjection
    {
        /// <summary>
        /// Casts to IBaseThresholdInjection, throwing InvalidCastException when the object does not
        /// implement it. The same reference goes to BaseObject and to the field.
        /// </summary>
        internal BaseThresholdInjection(Object comObject) : base((IBaseThresholdInjection) comObject)
        {
            this.comObject = (IBaseThresholdInjection) comObject;
        }

        internal BaseThresholdInjection(IBaseThresholdInjection comObject) : base(comObject)
        {
            this.comObject = comObject;
        }

        /// <summary>
        /// Sets the threshold unit of the given member of this object.
        /// </summary>
        /// <param name="memberName">the name of the member for this object</param>
        /// <param name="unit">the threshold unit</param>
        public virtual void SetThresholdUnit(string memberName, EThresholdUnit unit)
        {
            // All threshold accessors forward directly to the COM object; member names are not
            // checked here.
            comObject.SetThresholdUnit(memberName, unit);
        }

        public virtual void SetThresholdValue(string memberName, double value)
        {
            comObject.SetThresholdValue(memberName, value);
        }

        public virtual EThresholdUnit GetThresholdUnit(string memberName)
        {
            return comObject.GetThresholdUnit(memberName);

        }

        public virtual double GetThresholdValue(string memberName)
        {
            return comObject.GetThresholdValue(memberName);
        }
        
        /// <summary>
        /// Typed copy of the same reference held by the base class.
        /// </summary>
        private readonly IBaseThresholdInjection comObject;
    }
}
