/*
 * Copies four string properties from an interop device into readonly fields, so the values stay
 * readable after the COM object is released. Clone reuses the copying constructor on this
 * instance.
 */
using System;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	[Serializable]
	public class Device : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComDevice, ICloneable
	{
		private readonly string hostingModuleShortName;
		private readonly string partNumber;
		private readonly string serialNumber;
		private readonly string revision;

		/// <summary>
		/// Defaults to releasing the source COM object once its values are copied.
		/// </summary>
		public Device(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IDevice objectToCopy)
            :this(objectToCopy, true)
        {
        }

        public Device(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IDevice objectToCopy, bool releaseComObject)
        {
            hostingModuleShortName = objectToCopy.HostingModuleShortName;
            partNumber = objectToCopy.PartNumber;
            serialNumber = objectToCopy.SerialNumber;
            revision = objectToCopy.Revision;
            // Loops until ReleaseComObject returns zero, dropping every wrapper reference. The
            // properties must be read first, because the object is unusable afterward.
            if(releaseComObject) while(System.Runtime.InteropServices.Marshal.ReleaseComObject(objectToCopy) != 0);
        }

		public string HostingModuleShortName { get { return hostingModuleShortName; } }
		public string PartNumber { get { return partNumber; } }
		public string SerialNumber { get { return serialNumber; } }
		public string Revision { get { return revision; } }

		#region ICloneable Members

        public object Clone()
        {
            // Passes false so copying from this managed instance skips COM release.
            return new Device(this, false);
        }

        #endregion
    }
}
