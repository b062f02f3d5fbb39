/*
 * Wraps an interop SdtConfigurationRx object so callers can read and set its layer, trigger,
 * no-defect time and test period, list the layers and triggers on offer, and read its active data
 * path. Each property and Get method forwards straight to the held interop object, which keeps the
 * state. The constructor gives the same interop object to BaseObject and also keeps a typed
 * reference for these forwarding calls. Updates reach OnNotifyUpdate, which passes a new
 * SdtConfigurationRxEventArgs to OnBaseNotifyUpdate.
 */
using System;
using Ralsanex.Protocol.Services.Script.Recorder;

namespace   Ralsanex.Protocol.SonetSdh.Instrument8100
{
    public class SdtConfigurationRx : BaseObject, Interop.IBaseObject
    {
        /// <summary>
        /// Typed reference to the same object passed to the base constructor; every member below
        /// reads or writes through it, so no value is cached in this class.
        /// </summary>
        private readonly Interop.ISdtConfigurationRx comObject;
    
        internal SdtConfigurationRx(Interop.ISdtConfigurationRx comObject): base(comObject)
        {
            this.comObject = comObject;
        }
	
        /// <summary>
        /// Overrides the base update hook; the event args handed on are freshly built, not read
        /// from the wrapped object.
        /// </summary>
        protected override void OnNotifyUpdate(String updatedObjectXml)
        {
            SdtConfigurationRxEventArgs eventArgs = new SdtConfigurationRxEventArgs();
            
            OnBaseNotifyUpdate( eventArgs );
        }
        
        /// <summary>
        /// Marked not recordable, unlike the properties below, which carry no recorder attribute.
        /// </summary>
        [RecordableAttribute(false)]
        public Interop.ComSdtLayerList GetAvailableLayers()
        {
            return comObject.GetAvailableLayers();
        }
        [RecordableAttribute(false)]
        public Interop.ComSdtTriggerList GetAvailableTriggers()
        {
            return comObject.GetAvailableTriggers();
        }
        /// <summary>
        /// A set goes to the interop object at once, and a get reads it back from there.
        /// </summary>
        public Interop.ESdtLayer Layer
        {
            get { return comObject.Layer; }
            set { comObject.Layer = value; }
        }
        public int NoDefectTime
        {
            get { return comObject.NoDefectTime; }
            set { comObject.NoDefectTime = value; }
        }
        public int TestPeriod
        {
            get { return comObject.TestPeriod; }
            set { comObject.TestPeriod = value; }
        }
        public Interop.ESdtTrigger Trigger
        {
            get { return comObject.Trigger; }
            set { comObject.Trigger = value; }
        }
        /// <summary>
        /// Read-only, with no setter, so only the interop side can change the path.
        /// </summary>
        public String ActiveDataPath
        {
            get { return comObject.ActiveDataPath; }
        }
    }
    [Serializable]
    public class SdtConfigurationRxEventArgs : BaseObjectEventArgs, Interop.ISdtConfigurationRx
    {
        public SdtConfigurationRxEventArgs()
        { }
        

        public Interop.ComSdtLayerList GetAvailableLayers()
        {
            throw new NotImplementedException();
        }
        public Interop.ComSdtTriggerList GetAvailableTriggers()
        {
            throw new NotImplementedException();
        }
        public Interop.ESdtLayer Layer
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }
        public int NoDefectTime
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }
        public int TestPeriod
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }
        public Interop.ESdtTrigger Trigger
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }
        public String ActiveDataPath
        {
            get { throw new NotImplementedException(); }
        }
    }
}
