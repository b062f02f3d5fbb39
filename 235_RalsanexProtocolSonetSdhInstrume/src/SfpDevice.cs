using System;
using System.Collections;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{	

	#region SfpDevice

	/// <summary>
	/// Immutable, serializable snapshot of one plug-in transceiver. All strings are copied at
	/// construction, so the instance stays usable after the COM object is released.
	/// </summary>
	[Serializable]
	public class SfpDevice: ICloneable,ISfpDevice
	{
		#region Fields

		private readonly string hostingModuleShortName;
		private readonly string portNumber;
		private readonly string vendor;
		private readonly string partNumber;
		private readonly string serialNumber;
		private readonly string revision;
		private readonly string connectorType;
		private readonly string speed;
		private readonly string reachType;
		private readonly string wavelength;
		private readonly string fiberMode;

		#endregion

		#region Object Constructors

		/// <summary>
		/// Creates a new SDK wrapper from a COM object that will
		/// be release when this object is created.
		/// </summary>
		public SfpDevice(ISfpDevice objectToCopy)
			 : this(objectToCopy, true)
		{
		}

		/// <summary>
		/// Called to wrap a raw COM object in the SDK wrapper
		/// object that supports automation.  If the argument
		/// releaseComObject is set to true, the object will be released
		/// </summary>
		public SfpDevice(ISfpDevice objectToCopy, bool releaseComObject)
		{
			// Every field must be read before the release below. After the release, the COM object
			// can no longer be used through this reference.
			hostingModuleShortName = objectToCopy.HostingModuleShortName;
			portNumber = objectToCopy.PortNumber;
			vendor = objectToCopy.Vendor;
			partNumber = objectToCopy.PartNumber;
			serialNumber = objectToCopy.SerialNumber;
			revision = objectToCopy.Revision;
			connectorType = objectToCopy.ConnectorType;
			speed = objectToCopy.Speed;
			reachType = objectToCopy.ReachType;
			wavelength = objectToCopy.Wavelength;
			fiberMode = objectToCopy.FiberMode;
			
			if (releaseComObject)
			{	//Release the underlying COM object
				// ReleaseComObject returns the remaining wrapper reference count, so looping until
				// 0 frees the COM object fully. Any other managed reference to the same COM object
				// becomes unusable as well.
				while (Marshal.ReleaseComObject(objectToCopy) != 0){}
			}
		}

		#endregion

		#region Inherited Members

		/// <summary>
		/// Passes false because this object is not a COM object. ReleaseComObject throws
		/// ArgumentException for such an argument.
		/// </summary>
		public object Clone()
		{	//The parameters to this constructor was designed with the
			//Clone operation in mind.
			return new SfpDevice(this, false);
		}

		#endregion

		#region ISfpDevice Members

        public string HostingModuleShortName
        {
            get { return hostingModuleShortName; }
        }
        public string PortNumber
        {
            get { return portNumber; }
        }
        public string Vendor
        {
            get { return vendor; }
        }
        public string PartNumber
        {
            get { return partNumber; }
        }
        public string SerialNumber
        {
            get { return serialNumber; }
        }
        public string Revision
        {
            get { return revision; }
        }
        public string ConnectorType
        {
            get { return connectorType; }
        }
        public string Speed
        {
            get { return speed; }
        }
        public string ReachType
        {
            get { return reachType; }
        }
        public string Wavelength
        {
            get { return wavelength; }
        }
        public string FiberMode
        {
            get { return fiberMode; }
        }

		#endregion
	}

	#endregion

	#region SfpDeviceList

	/// <summary>
	/// Serializable copy of a COM device list. Once constructed, it holds no COM references.
	/// </summary>
	[Serializable]
	public class SfpDeviceList : ICloneable,IDeviceList
	{
		#region Fields

		private readonly SfpDevice[] data;

		#endregion

		#region Object Constructor

		/// <summary>
		/// Slots start as null; Clone fills them in.
		/// </summary>
		private SfpDeviceList(int count)
		{	//This constructor should be called only from
			//the clone operation.
			data = new SfpDevice[count];
		}

		/// <summary>
		/// Builds an SDK list wrapper object around a COM list object.
		/// </summary>
		public SfpDeviceList(IDeviceList listToCopy)
		{//An SDK list wrapper just wraps a standard
		 //list object and makes it automation enabled
			data = new SfpDevice[listToCopy.Count];
			// The COM list is indexed from 1. For example, Count 3 maps items 1, 2 and 3 to
			// data[0], data[1] and data[2]. Each item is released by the SfpDevice constructor.
			for (int i = 1; i <= listToCopy.Count; i++)
			{
				data[i-1] = new SfpDevice((ISfpDevice)listToCopy[i]);
			}
			
			//Release the underlying COM object
			while (Marshal.ReleaseComObject(listToCopy) != 0){}
		}

		#endregion

		#region Inherited Members

		public object Clone()
		{	//Copy the list data
			SfpDeviceList newList = new SfpDeviceList(data.Length);
			for (int i=0; i<data.Length; i++)
			{
				ICloneable cloneableItem = data[i];
				// Each device is cloned so the copy shares no instances with this list. Null slots
				// are copied as null.
				if (cloneableItem != null)
				{
					newList.data[i] = (SfpDevice)cloneableItem.Clone();
				}
				else
				{
					newList.data[i] = data[i];
				}
			}
			
			return newList;
		}
		
		public IEnumerator GetEnumerator()
		{ //Leverage the array enumerator
			return data.GetEnumerator();
		}

		#endregion

		#region IDeviceList Members

        public int Count
        {
            get { return data.Length; }
        }

        object IDeviceList.this[int index]
        {
            get { return data[index - 1]; }
        }

        /// <summary>
        /// Zero-based, unlike the COM list. An index out of range throws IndexOutOfRangeException.
        /// </summary>
        public SfpDevice this[int index]
        {
            get { return data[index]; }
        }

		#endregion
	}

	#endregion
}
