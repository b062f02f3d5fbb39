using System;
using System.Collections;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	/// <summary>
	/// An indexed list of automation enabled simple wrappers around software option objects
	/// </summary>
	[Serializable]
	public class SoftwareOptionList : ICloneable,ComSoftwareOptionList
	{	
		#region Fields

		private readonly SoftwareOption[] data;

		#endregion

		#region Object Constructor

		private SoftwareOptionList(int count)
		{	//This constructor should be called only from
			//the clone operation.
			data = new SoftwareOption[count];
		}

		/// <summary>
		/// Builds an SDK list wrapper object around a COM list object.
		/// </summary>
		public SoftwareOptionList(ISoftwareOptionList listToCopy)
		{//An SDK list wrapper just wraps a standard
		 //list object and makes it automation enabled
			data = new SoftwareOption[listToCopy.Count];
			// The COM list is indexed from 1, so item i lands in data[i-1]. The options keep live
			// COM references and are not released here; only the list object is.
			for (int i = 1; i <= listToCopy.Count; i++)
			{
				data[i-1] = SoftwareOption.GetWrapper((ISoftwareOption)listToCopy[i]);
			}
			//Release the underlying COM object
			while (Marshal.ReleaseComObject(listToCopy) != 0){}
		}

		#endregion

		#region Inherited Members

		public object Clone()
		{	//Copy the list data
			SoftwareOptionList newList = new SoftwareOptionList(data.Length);
			for (int i=0; i<data.Length; i++)
			{
				// Items that are not ICloneable are shared by reference between this list and the
				// clone.
				ICloneable cloneableItem = data[i] as ICloneable;
				if (cloneableItem != null)
				{
					newList.data[i] = (SoftwareOption)cloneableItem.Clone();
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

		#region ISoftwareOptionList Members

        public int Count
        {
            get { return data.Length; }
        }

        object ISoftwareOptionList.this[int index]
        {
            get { return data[index]; }
        }

        /// <summary>
        /// Zero-based. An index out of range throws IndexOutOfRangeException.
        /// </summary>
        public SoftwareOption this[int index]
        {
            get { return data[index]; }
		}
		#endregion
	}
}
