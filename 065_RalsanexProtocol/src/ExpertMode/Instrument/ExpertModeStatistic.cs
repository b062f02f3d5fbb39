/*
 * Wraps an instrument-side expert mode statistic behind IExpertModeStatistic. Both constructors
 * keep a typed reference to the underlying object and hand it to BaseObject. Each member reads
 * through that reference on every call, with nothing cached. GetInstance asks the provider's
 * interface factory for the statistic, optionally filtered by test number, and passes it with the
 * factory's Instrument to WrapBaseObjectInEventProxy.
 */
using System;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.ExpertMode.Instrument
{

    public class ExpertModeStatistic : BaseObject, IExpertModeStatistic
    {
        private readonly IExpertModeStatistic comObject;

        /// <summary>
        /// The cast to IExpertModeStatistic happens in the base call, so an object lacking that
        /// interface throws InvalidCastException before BaseObject runs.
        /// </summary>
        internal ExpertModeStatistic(Object comObject)
            : base((IBaseObject)(IExpertModeStatistic)comObject)
        {
            this.comObject = (IExpertModeStatistic)comObject;
        }
    
        internal ExpertModeStatistic(IExpertModeStatistic comObject)
            : base(comObject)
        {
            this.comObject = comObject;
        }
    
        public static ExpertModeStatistic GetInstance(IInterfaceFactoryProvider factoryProvider)
        {
            // If the factory returns some other type, the as cast gives null instead of throwing,
            // and that null is what gets wrapped.
            ExpertModeStatistic baseObject = factoryProvider.InterfaceFactory.GetExpertModeStatistic() as ExpertModeStatistic;
            return WrapBaseObjectInEventProxy<ExpertModeStatistic>(baseObject, factoryProvider.InterfaceFactory.Instrument);
        }

        public static ExpertModeStatistic GetInstance(
            FilterTestNumber testNumber,
            IInterfaceFactoryProvider factoryProvider)
        {
            ExpertModeStatistic baseObject = factoryProvider.InterfaceFactory.GetExpertModeStatistic(testNumber) as ExpertModeStatistic;
            return WrapBaseObjectInEventProxy<ExpertModeStatistic>(baseObject, factoryProvider.InterfaceFactory.Instrument);
        }

        #region IExpertModeStatistic Members

        public EVerdict GlobalVerdict
        {
            get
            {
                return this.comObject.GlobalVerdict;
            }
        }
    
        public EVerdict GetCriteriaVerdict(string memberName)
        {
            return this.comObject.GetCriteriaVerdict(memberName);
        }

        #endregion

    } // End of ExpertModeStatistic Class
} // End of Ralsanex.Protocol.ExpertMode.Instrument Namespace
