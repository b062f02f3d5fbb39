#region Using Directives

using System;
using System.Runtime.InteropServices;
using Interop = Ralsanex.Protocol.Instrument.Interop;

#endregion

namespace Ralsanex.Protocol.Rsc.Instrument
{
	/// <summary>
    /// Holds the list of IPv4 addresses for a bound platform.
	/// </summary>
    public class Ipv4AddressList : System.ICloneable, Interop.ComIpv4AddressList, Interop.IIpv4AddressList, System.Collections.IEnumerable
	{
		#region Public methods

		/// <summary>
		/// Number of objects in the list.
		/// </summary>
		public int Count { get { return data.Length; } }

        /// <summary>
        /// The IIpv4Address at the given index.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public Ipv4Address this[int index] { get { return data[index]; } }

		/// <summary>
        /// The IIpv4Address at the given index.
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
        object Interop.IIpv4AddressList.this[int index] { get { return data[index]; } }

		/// <summary>
		/// Copy one instance of this class into another.
		/// </summary>
		/// <returns></returns>
		public object Clone()
		{
            Ipv4AddressList newObj = new Ipv4AddressList(data.Length);
			for (int i = 0; i < data.Length; i++)
			{
				ICloneable tempObj =  data[i] as ICloneable;
				if(tempObj!=null)
				{
                    newObj.data[i] = (Ipv4Address)((ICloneable)tempObj).Clone();
				}
				else
				{
                    newObj.data[i] = (Ipv4Address)data[i];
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

		private Ipv4AddressList(long count)
		{
			this.data = new Ipv4Address[count];
		}

        public Ipv4AddressList(Interop.IIpv4AddressList listToCopy)
		{
			this.data = new Ipv4Address[listToCopy.Count];
			for (int i = 1; i <= listToCopy.Count; i++)
			{
                this.data[i - 1] = new Ipv4Address((Interop.IIpv4Address)listToCopy[i]);
			}
			while(Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy) != 0)
			{}
		}

		#endregion

		#region Private members

        private readonly Ipv4Address[] data;

		#endregion

	}
}
