#region Using Directives

using System;
using System.Runtime.InteropServices;
using Interop = Ralsanex.Protocol.Instrument.Interop;

#endregion

namespace Ralsanex.Protocol.Rsc.Instrument
{
	/// <summary>
    /// Holds the list of IPv6 addresses for a bound platform.
	/// </summary>
    public class Ipv6AddressList : System.ICloneable, Interop.ComIpv6AddressList, Interop.IIpv6AddressList, System.Collections.IEnumerable
	{
		#region Public methods

		/// <summary>
		/// Number of objects in the list.
		/// </summary>
		public int Count { get { return data.Length; } }

        /// <summary>
        /// The IIpv6Address at the given index.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public Ipv6Address this[int index] { get { return data[index]; } }

		/// <summary>
        /// The IIpv6Address at the given index.
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
        object Interop.IIpv6AddressList.this[int index] { get { return data[index]; } }

		/// <summary>
		/// Copy one instance of this class into another.
		/// </summary>
		/// <returns></returns>
		public object Clone()
		{
            Ipv6AddressList newObj = new Ipv6AddressList(data.Length);
			for (int i = 0; i < data.Length; i++)
			{
				ICloneable tempObj =  data[i] as ICloneable;
				if(tempObj!=null)
				{
                    newObj.data[i] = (Ipv6Address)((ICloneable)tempObj).Clone();
				}
				else
				{
                    newObj.data[i] = (Ipv6Address)data[i];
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

		private Ipv6AddressList(long count)
		{
			this.data = new Ipv6Address[count];
		}

        public Ipv6AddressList(Interop.IIpv6AddressList listToCopy)
		{
			this.data = new Ipv6Address[listToCopy.Count];
			for (int i = 1; i <= listToCopy.Count; i++)
			{
                this.data[i - 1] = new Ipv6Address((Interop.IIpv6Address)listToCopy[i]);
			}
			while(Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy) != 0)
			{}
		}

		#endregion

		#region Private members

        readonly Ipv6Address[] data;

		#endregion

	}
}
