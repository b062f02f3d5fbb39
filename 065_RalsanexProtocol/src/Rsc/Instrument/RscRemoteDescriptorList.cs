using System.Runtime.InteropServices;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument;
using Ralsanex.Protocol.Instrument.Interop;
using System;
using System.Collections;

namespace Ralsanex.Protocol.Rsc.Instrument
{
	///	<summary>
	///	The RscRemoteDescriptorList implements a simple list of
	///	RscRemoteDescriptor objects.
	///	</summary>
	///	
	///	<remarks>
	///	Use the <see cref="Ralsanex.Protocol.Common.Rsc.RSC40.List"/>
	///	method in the <see cref="Ralsanex.Protocol.Common.Rsc.RSC40"/> class
	///	to receive an instance of the list.
	///	</remarks>
	public class RscRemoteDescriptorList : ICloneable, ComRscRemoteDescriptorList
	{
		// The RscRemoteDescriptor data.
		private readonly RscRemoteDescriptor[] data;
		
		///	<summary>
		///	Builds a new RscRemoteDescriptorList object.
		///	</summary>
		///	
		///	<param name="count">
		///	The value of the Count property.
		///	</param>
		///	
		///	<remarks>
		///	This constructor is private to prevent users from creating this
		///	object with an empty descriptor array.
		///	</remarks>
		private RscRemoteDescriptorList(long count)
		{
			// Leaves every slot null; only Clone uses this constructor, and it fills every slot.
			data = new RscRemoteDescriptor[count];
		}

		///	<summary>
		///	Creates a list and populates it with the contents provided by the
		///	passed list.
		///	</summary>
		///	
		///	<param name="listToCopy"> List of RscRemoteDescriptor to copy. </param>
		///	
		///	<remarks>
		///	The order of the RscRemoteDescriptor remains unchanged.
		///	</remarks>
		public RscRemoteDescriptorList(IRscRemoteDescriptorList listToCopy)
		{
			// Source indexing is 1-based and is shifted to 0-based storage. The source list is
			// released after the copy and must not be used by the caller afterwards.
			data = new RscRemoteDescriptor[listToCopy.Count];
			for (int i = 1; i <= listToCopy.Count; ++i)
			{
				data[i - 1] = new RscRemoteDescriptor((IRscRemoteDescriptor)listToCopy[i]);
			}

			while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy) != 0);
		}

		#region Properties

		///	<summary>
		///	See <see cref="ComRscRemoteDescriptorList"/>
		///	</summary>
		public int Count
		{
			get { return data.Length; }
		}
		///	<summary>
		///	See <see cref="ComRscRemoteDescriptorList"/>
		///	</summary>
		object IRscRemoteDescriptorList.this[int index]
		{
			// Indexing here is 0-based, unlike the 1-based COM list it was copied from.
			get { return data[index]; }
		}
		///	<summary>
		///	See <see cref="ComRscRemoteDescriptorList"/>
		///	</summary>
		public RscRemoteDescriptor this[int index]
		{
			get { return data[index]; }
		}
		#endregion Properties

		#region ICloneable Members

		///	<summary>
		///	Clones this object.
		///	</summary>
		///	
		///	<returns>
		///	The clone object.
		///	</returns>
		public object Clone()
		{
			RscRemoteDescriptorList newInstance = new RscRemoteDescriptorList(data.Length);
			for (int i = 0; i < data.Length; ++i)
			{
				// Elements that are not cloneable are shared by reference between the original and
				// the clone.
				ICloneable clone = data[i] as ICloneable;
				if (clone != null)
					newInstance.data[i] = (RscRemoteDescriptor)clone.Clone();
				else
					newInstance.data[i] = data[i];
			} 

			return newInstance;
		}
		#endregion

		#region IEnumerable Members

		///	<summary>
		///	See ComRscRemoteDescriptorList
		///	</summary>
		public IEnumerator GetEnumerator()
		{
			return data.GetEnumerator();
		}
		#endregion

	}
}
