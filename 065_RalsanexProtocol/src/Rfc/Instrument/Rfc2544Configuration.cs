/*
 * Wraps an instrument-side RFC 2544 test configuration behind IRFC2544Configuration, on top of
 * BaseConfiguration. Constructors keep a typed reference to the underlying object. Every property
 * and method forwards to it on each call, with no caching or checks here. GetInstance fetches the
 * configuration from the provider's interface factory and wraps it in an event proxy tied to the
 * factory's Instrument. The two list getters hand the returned interop lists to new managed list
 * objects.
 */
using System;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Rfc.Instrument
{      
    public class Rfc2544Configuration : BaseConfiguration, IRFC2544Configuration
    {
        private readonly IRFC2544Configuration comObject;

        /// <summary>
        /// The untyped object goes to BaseConfiguration first, so a failing cast to
        /// IRFC2544Configuration throws InvalidCastException only after the base constructor has
        /// run.
        /// </summary>
        internal Rfc2544Configuration(Object comObject) : base(comObject)
        {                  
            this.comObject = (IRFC2544Configuration)comObject;
        }

        internal Rfc2544Configuration(IRFC2544Configuration comObject) : 
                    base(comObject)
        {
            this.comObject = comObject;
        }
        public static Rfc2544Configuration GetInstance(IInterfaceFactoryProvider factoryProvider)
        {
            // A factory result of another type becomes null through the as cast and is passed on
            // as is.
            Rfc2544Configuration baseObject = factoryProvider.InterfaceFactory.GetRfc2544Configuration() as Rfc2544Configuration;
            return WrapBaseObjectInEventProxy<Rfc2544Configuration>(baseObject, factoryProvider.InterfaceFactory.Instrument);
        }

        #region IRFC2544Configuration Members

        /// <summary>
        /// Frame sizes are kept per ERFC2544UserFrameSize slot, and the getter and setter each
        /// address one slot at a time.
        /// </summary>
        public int GetUserFrameSize(ERFC2544UserFrameSize userPktSize)
        {
            return this.comObject.GetUserFrameSize(userPktSize);
        }
    
        public void SetUserFrameSize(ERFC2544UserFrameSize userPktSize, int pktSize)
        {
            this.comObject.SetUserFrameSize(userPktSize, pktSize);
        }
    
        public ERFC2544FrameSizeDistribution FrameSizeDistribution
        {
            get
            {
                return this.comObject.FrameSizeDistribution;
            }
            set
            {
                this.comObject.FrameSizeDistribution = value;
            }
        }
    
        public bool CoupledStatus
        {
            get
            {
                return this.comObject.CoupledStatus;
            }
            set
            {
                this.comObject.CoupledStatus = value;
            }
        }
    
        public ERFC2544FlowDirection Flow
        {
            get
            {
                return this.comObject.Flow;
            }
            set
            {
                this.comObject.Flow = value;
            }
        }
    
        public int UserFrameSizeQuantity
        {
            get
            {
                return this.comObject.UserFrameSizeQuantity;
            }
            set
            {
                this.comObject.UserFrameSizeQuantity = value;
            }
        }
    
        /// <summary>
        /// Each call fetches the list from the underlying object again and builds a new wrapper, so
        /// repeated calls return distinct objects.
        /// </summary>
        public ComRFC2544FrameSizeDistributionList GetAvailableFrameSizeDistributions()
        {
            return new Rfc2544FrameSizeDistributionList(this.comObject.GetAvailableFrameSizeDistributions());
        }
    
        public ComRFC2544FlowList GetAvailableFlows()
        {
            return new Rfc2544FlowList(this.comObject.GetAvailableFlows());
        }
    
        /// <summary>
        /// A status flag is kept per ERFC2544TestType, and SetTestStatus writes the same flag that
        /// this reads.
        /// </summary>
        public bool GetTestStatus(ERFC2544TestType tstType)
        {
            return this.comObject.GetTestStatus(tstType);
        }
    
        public void SetTestStatus(ERFC2544TestType tstType, bool bTestStatus)
        {
            this.comObject.SetTestStatus(tstType, bTestStatus);
        }
    
        public void ResetConfiguration()
        {
            this.comObject.ResetConfiguration();
        }

        #endregion
    }
}
