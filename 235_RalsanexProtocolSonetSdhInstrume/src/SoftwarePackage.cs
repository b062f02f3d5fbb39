using System;
using System.Collections;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
		
	#region SoftwarePackage

	/// <summary>
	/// Serializable snapshot of a package name and version. It stays valid after the COM object is
	/// released.
	/// </summary>
	[Serializable]
	public class SoftwarePackage: ICloneable,ComSoftwarePackage
	{
		#region Fields

		private readonly string name;
		private readonly string version;

		#endregion

		#region Object Constructors

		/// <summary>
		/// Creates a new SDK wrapper from a COM object that will
		/// be release when this object is created.
		/// </summary>
		public SoftwarePackage(ISoftwarePackage objectToCopy)
			 : this(objectToCopy, true)
		{
		}

		/// <summary>
		/// Called to wrap a raw COM object in the SDK wrapper
		/// object that supports automation.  If the argument
		/// releaseComObject is set to true, the object will be released
		/// </summary>
		public SoftwarePackage(ISoftwarePackage objectToCopy, bool releaseComObject)
		{
			// Both values must be copied before the release below.
			name = objectToCopy.Name;
			version = objectToCopy.Version;
			
			if (releaseComObject)
			{	//Release the underlying COM object
				// Loop until the reference count is 0 so the COM object is freed fully. Other
				// managed references to it become unusable.
				while (Marshal.ReleaseComObject(objectToCopy) != 0){}
			}
		}

		#endregion

		#region Inherited Members

		/// <summary>
		/// false is required because this object is not a COM object, and ReleaseComObject would
		/// throw ArgumentException.
		/// </summary>
		public object Clone()
		{	//The parameters to this constructor was designed with the
			//Clone operation in mind.
			return new SoftwarePackage(this, false);
		}

		#endregion
		#region ISoftwarePackage Members

        public string Name
        {
            get { return name; }
        }
        public string Version
        {
            get { return version; }
        }

		#endregion
	}

	#endregion

	#region SoftwarePackageList

	[Serializable]
	public class SoftwarePackageList : ICloneable,ComSoftwarePackageList
	{
		#region Fields

		private readonly SoftwarePackage[] data;

		#endregion

		#region Object Constructor

		private SoftwarePackageList(int count)
		{	//This constructor should be called only from
			//the clone operation.
			data = new SoftwarePackage[count];
		}

		/// <summary>
		/// Builds an SDK list wrapper object around a COM list object.
		/// </summary>
		public SoftwarePackageList(ISoftwarePackageList listToCopy)
		{//An SDK list wrapper just wraps a standard
		 //list object and makes it automation enabled
			data = new SoftwarePackage[listToCopy.Count];
			// The COM list is indexed from 1. For example, Count 2 fills data[0] and data[1]. Each
			// package releases its own COM item, and the list is released after the loop.
			for (int i = 1; i <= listToCopy.Count; i++)
			{
				data[i-1] = new SoftwarePackage((ISoftwarePackage)listToCopy[i]);
			}
			
			//Release the underlying COM object
			while (Marshal.ReleaseComObject(listToCopy) != 0){}
		}

		#endregion

		#region Inherited Members

		public object Clone()
		{	//Copy the list data
			SoftwarePackageList newList = new SoftwarePackageList(data.Length);
			for (int i=0; i<data.Length; i++)
			{
				ICloneable cloneableItem = data[i];
				// Packages are cloned, so the copy shares no instances. Null slots are copied as
				// null.
				if (cloneableItem != null)
				{
					newList.data[i] = (SoftwarePackage)cloneableItem.Clone();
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

		#region ISoftwarePackageList Members

        public int Count
        {
            get { return data.Length; }
        }

        object ISoftwarePackageList.this[int index]
        {
            get { return data[index - 1]; }
        }

        /// <summary>
        /// Zero-based. An index out of range throws IndexOutOfRangeException.
        /// </summary>
        public SoftwarePackage this[int index]
        {
            get { return data[index]; }
        }

		#endregion
	}

	#endregion
}
