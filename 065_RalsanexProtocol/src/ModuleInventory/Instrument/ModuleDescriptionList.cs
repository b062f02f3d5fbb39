using System;
using System.Collections;

using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.ModuleInventory.Instrument
{
	/// <summary>Conversion class for converting COM objects to CLR objects should not be used directly.</summary>
	public class ModuleDescriptionList :
		System.ICloneable, ComModuleDescriptionList
	{
		private readonly ModuleDescription[] data;

		private ModuleDescriptionList(int count)
		{
			data = new ModuleDescription[count];
		}

		/// <summary>
		/// Constructs an instance of the type <tt>ModuleDescriptionList</tt> by copying the <tt>IModuleDescriptionList</tt> object.
		/// </summary>
		/// <param name="listToCopy">The IModuleDescriptionList object to copy.</param>
		/// <remarks>When constructing lists by copying, remember to release the original <tt>IModuleDescriptionList</tt> object.</remarks>
		public ModuleDescriptionList(IModuleDescriptionList listToCopy)
		{
			data = new ModuleDescription[listToCopy.Count];
			// COM indices run from 1 to Count inclusive; element i lands at data[i-1].
			for (int i = 1; i <= listToCopy.Count; ++i)
			{
				// Each ModuleDescription releases its own COM element, since the one-argument
				// constructor passes true.
				data[i-1] = new ModuleDescription((IModuleDescription)listToCopy[i]);
			}
			// Loops until the reference count reaches zero so no wrapper reference to the COM list
			// remains.
			while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy) != 0)
				;
		}

		/// <summary>
		/// Gets the number of IModuleDescription in the list.
		/// </summary>
		public int Count
		{
			get
			{
				return data.Length;
			}
		}
		object IModuleDescriptionList.this[int index]
		{
			get
			{
				return data[index];
			}
		}

		/// <summary>The IModuleDescription at the specified index.</summary>
		public ModuleDescription this[int index]
		{
			get
			{
				return data[index];
			}
		}

		/// <summary>
		/// Performs a deep copy of the list.
		/// </summary>
		/// <returns>A new list containing copies of the original IModuleDescription objects.</returns>
		public object Clone()
		{
			var clone = new ModuleDescriptionList(data.Length);
			for (int i = 0; i < data.Length; ++i)
			{
				// Non-cloneable entries are shared by reference in the copy.
				if (data[i] is ICloneable clonable)
				{
					clone.data[i] = (ModuleDescription)clonable.Clone();
				}
				else
				{
					clone.data[i] = data[i];
				}
			}
			return clone;
		}

		/// <summary>Gets an object to enumerate IModuleDescription objects in the list.</summary>
		public IEnumerator GetEnumerator()
		{	
			return data.GetEnumerator();
		}
	}
}
