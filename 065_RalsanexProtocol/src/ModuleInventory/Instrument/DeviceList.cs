#region Using Directives

using System;

using Ralsanex.Protocol.Instrument.Interop;

#endregion

namespace Ralsanex.Protocol.ModuleInventory.Instrument
{
	/// <summary>
	/// Specifies a list of the communication objects available for connecting to a sever platform.
	/// </summary>
    public class DeviceList : System.ICloneable, IDeviceList, System.Collections.IEnumerable
	{
		#region Public methods

		/// <summary>
		/// Number of objects in the list.
		/// </summary>
		public int Count { get { return data.Length; } }

		/// <summary>
		/// Object at the given index.
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		object Ralsanex.Protocol.Instrument.Interop.IDeviceList.this[int index] { get { return data[index]; } }

		/// <summary>
		/// Object at the given index.
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public Device this[int index] { get { return data[index]; } }

		/// <summary>
		/// Copy one instance of this class into another.
		/// </summary>
		/// <returns></returns>
		public object Clone()
		{
            DeviceList newObj = new DeviceList(data.Length);
			for (int i = 0; i < data.Length; i++)
			{
				object tempObj =  data[i];
				if(tempObj!=null)
				{
					newObj.data[i] = (Device)((ICloneable)tempObj).Clone();
				}
				else
				{
					newObj.data[i] = data[i];
				}
			}

			return newObj;
		}

        /// <summary>
        /// Enumerator to allow parsing in foreach loops
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            return data.GetEnumerator();
        }

		#endregion

		#region Constructor / Destructor

		private DeviceList(int count)
		{
			data = new Device[count];
		}

		public DeviceList(IDeviceList listToCopy)
		{
			data = new Device[listToCopy.Count];
			for (int i = 1; i <= listToCopy.Count; i++)
			{
				data[i - 1] = new Device((IDevice)listToCopy[i]);
			}
			while(Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy) != 0)
			{}
		}

		#endregion

		#region Private members

		readonly Device[] data;

		#endregion

	}
}
