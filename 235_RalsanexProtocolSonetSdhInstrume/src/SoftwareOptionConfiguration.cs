/*
 * Exposes a COM software-option configuration through a BaseConfiguration-derived proxy. Its
 * single action, ApplySoftwareOptionKey, passes the key string straight to the COM object. Update
 * notifications become SoftwareOptionConfigurationEventArgs handed to OnBaseNotifyUpdate.
 */
using System;
using Ralsanex.Protocol.Services.Script.Recorder;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{	
    [RecordableAttribute(false)] 
    public class SoftwareOptionConfiguration : BaseConfiguration, ISoftwareOptionConfiguration
    {
        private readonly ISoftwareOptionConfiguration comObject;

        #region Object Constructor and Internal Members

		/// <summary> 
        /// Interoperability constructor
        /// </summary>
        internal SoftwareOptionConfiguration(ISoftwareOptionConfiguration comObject) : base(comObject)
		{
			this.comObject = comObject;
        }

        /// <summary>
        /// Called to indicate to the proxy that it should raise the NotifyUpdate event
        /// </summary>
        protected override void OnNotifyUpdate(string updatedObjectXml)
        {
            // A new args object is created on every notification; the XML argument is not read.
            SoftwareOptionConfigurationEventArgs arguements = new SoftwareOptionConfigurationEventArgs();
            OnBaseNotifyUpdate(arguements);
        }

        #endregion

        /// <summary>
        /// No checks happen here: the key, including null or empty, goes to COM unchanged, and any
        /// COM exception reaches the caller, since nothing catches it.
        /// </summary>
        public void ApplySoftwareOptionKey(string Key)
		{
			comObject.ApplySoftwareOptionKey(Key);
		}
    }


    [Serializable]
    public class SoftwareOptionConfigurationEventArgs : BaseConfigurationEventArgs, ISoftwareOptionConfiguration
    {
        public SoftwareOptionConfigurationEventArgs()
        {}

        public void ApplySoftwareOptionKey(string Key)
        {
            throw new NotImplementedException();
        }
    }
}
