/*
 * Wraps a COM software-option statistic in a BaseObject proxy. Its one property turns the COM
 * option list into a managed SoftwareOptionList. Update notifications become
 * SoftwareOptionStatisticEventArgs passed to the base class.
 */
using System;
using Ralsanex.Protocol.Services.Script.Recorder;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{	
    [RecordableAttribute(false)] 
    public class SoftwareOptionStatistic : BaseObject, ISoftwareOptionStatistic
    {
        private readonly ISoftwareOptionStatistic comObject;

        #region Object Constructor and Internal Members

		/// <summary> 
        /// Interoperability constructor
        /// </summary>
        internal SoftwareOptionStatistic(ISoftwareOptionStatistic comObject) : base(comObject)
		{
			this.comObject = comObject;
        }

        /// <summary>
        /// Called to indicate to the proxy that it should raise the NotifyUpdate event
        /// </summary>
        protected override void OnNotifyUpdate(string updatedObjectXml)
        {
            // A new args object is built per notification and the XML argument is not read.
            SoftwareOptionStatisticEventArgs arguements = new SoftwareOptionStatisticEventArgs();
            OnBaseNotifyUpdate(arguements);
        }

        #endregion

		
        public ComSoftwareOptionList SoftwareOptionList
		{
			get
			{
				// Each read asks COM for the list again and builds a new SoftwareOptionList. Its
				// constructor copies entries 1..Count into a zero-based array of SoftwareOption
				// wrappers, then releases the COM list until its count reaches zero. Every read is
				// therefore a separate snapshot, and the cast throws InvalidCastException if the
				// COM value is not an ISoftwareOptionList.
				return new SoftwareOptionList((ISoftwareOptionList)comObject.SoftwareOptionList);
			}
        }
    }


    [Serializable]
    public class SoftwareOptionStatisticEventArgs : BaseObjectEventArgs, ISoftwareOptionStatistic
    {
        public SoftwareOptionStatisticEventArgs()
        {}

        public ComSoftwareOptionList SoftwareOptionList
        {
            get { throw new NotImplementedException(); }
        }
    }
}
