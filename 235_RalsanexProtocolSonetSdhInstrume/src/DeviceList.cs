/*
 * Copies a COM device list into a managed Device array, then fully releases the COM object. Clones
 * the list element by element and enumerates the array directly.
 */
using System;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	/// <summary>
	/// Summary description for DeviceList.
	/// </summary>
    [Serializable]
    public class DeviceList : Interop.IDeviceList, ICloneable	
    {
    	#region Constructors and Destructor

    	private DeviceList(int count)
		{
			this.data = new Device[count];
		}
		public DeviceList(Interop.IDeviceList listToCopy)
		{
			this.data = new Device[listToCopy.Count];
			for (int i = 1; i <= listToCopy.Count; i++)
			{
				this.data[i - 1] = new Device ((Interop.IDevice) listToCopy[i]);
			}
            // ReleaseComObject returns the remaining reference count, so the loop drops every
            // reference. The passed list must not be used afterwards.
            while (System.Runtime.InteropServices.Marshal.ReleaseComObject(listToCopy) != 0) {}
		}

		#endregion

    	#region IDeviceList Members

        public int Count
		{
			get
			{
				return this.data.Length;
			}
		}

        /// <summary>
        /// The COM-facing indexer is 1-based, so index 1 maps to data[0]. The public indexer below
        /// is 0-based.
        /// </summary>
        object Interop.IDeviceList.this[int index]
        {
            get
            {
                return this.data[index - 1];
            }
        }
		public Device this[int index]
		{
			get
			{
				return this.data[index];
			}
		}

		#endregion

    	#region IClonable Implementation
    	
    	/// <summary>
    	/// Clones each element that implements ICloneable and shares the reference of any that does
    	/// not.
    	/// </summary>
    	public object Clone()
		{
			DeviceList newList = new DeviceList(this.data.Length);
			for(int i=0;i<this.data.Length;i++)
			{
				ICloneable cloneTarget = this.data[i] as ICloneable;
				if(cloneTarget != null)
				{
					newList.data[i] = (Device)cloneTarget.Clone();
				}
				else
				{
					newList.data[i] = this.data[i];
				}
			}
			return newList;	
		}
		
		#endregion
		
    	#region IEnumerable Members
    	
    	public System.Collections.IEnumerator GetEnumerator()
		{
			return this.data.GetEnumerator();
		}
		
		#endregion
    	
    	#region Data Members

    	private readonly Device[] data;
    
    	#endregion

    }
}
