/*
 * Wraps an interop SdtInjectionRx object and exposes its MeasurementStatus flag by reading and
 * writing straight through to it. Updates reach OnNotifyUpdate, which passes a new
 * SdtInjectionRxEventArgs to OnBaseNotifyUpdate.
 */
using System;
using Ralsanex.Protocol.Services.Script.Recorder;

namespace   Ralsanex.Protocol.SonetSdh.Instrument8100
{
    public class SdtInjectionRx : BaseObject, Interop.ISdtInjectionRx
    {
        /// <summary>
        /// Same object given to the base constructor, kept typed so MeasurementStatus can forward
        /// to it.
        /// </summary>
        private readonly Interop.ISdtInjectionRx comObject;
    
        internal SdtInjectionRx(Interop.ISdtInjectionRx comObject): base(comObject)
        {
            this.comObject = comObject;
        }
	
        protected override void OnNotifyUpdate(String updatedObjectXml)
        {
            SdtInjectionRxEventArgs eventArgs = new SdtInjectionRxEventArgs();
            
            OnBaseNotifyUpdate( eventArgs );
        }

        /// <summary>
        /// No local copy is kept: each get and set goes to the interop object.
        /// </summary>
        public bool MeasurementStatus
        {
            get { return comObject.MeasurementStatus; }
            set { comObject.MeasurementStatus = value; }
        }
    }
    [Serializable]
    public class SdtInjectionRxEventArgs : BaseObjectEventArgs, Interop.ISdtInjectionRx
    {
        public SdtInjectionRxEventArgs()
        { }
        
        public bool MeasurementStatus
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }
    }
}
