using System;
using System.Collections;

namespace Ralsanex.Protocol.Design.Sui
{
	/// <summary>
	/// Multiple Map class definition - the key will be the page Type and the return value will be the 
	/// arraylist of keySetttingElement class. So calling functions can specifice index and get the page
	/// with all of its keys or they can just pass the object and get all the keys for that page.
	/// </summary> 
	
	public class MultipleMap : IDisposable
	{
		// holds the keysetting for all page.
		private ArrayList m_arrayList;

		// holds the pageType Key for every page.
		private ArrayList m_KeyIndex;
				
		/// <summary>
		/// Constructor.
		/// Initializes the member values for the multiple map.
		/// </summary>
		public MultipleMap()
		{
			// The two lists are kept in step: the key at position i owns the value list at
			// position i. Entries are only ever appended or cleared together, never removed one by
			// one.
			m_arrayList = new ArrayList();
			m_KeyIndex = new ArrayList();
		}

		/// <summary>
		/// This returns the key count.
		/// </summary>
		public int KeyCount
		{
			get
			{
				return m_KeyIndex.Count;

			}
		}

		/// <summary>
		/// Indexer to retrieve value at a given index.
		/// </summary>
		public ArrayList this[int index]
		{
			get
			{
				// Bounds are checked against the key list, which always has the same count as the
				// value list; an out-of-range index returns null instead of throwing.
				if (index < 0 || index >= m_KeyIndex.Count )
				{
					return null;
				}
				else
				{
					return (ArrayList)m_arrayList[index];
				}
			}
		}

		/// <summary>
		/// Sends key to the calling program at a given index.
		/// Can be used to get the keys for the PageSetting classes
		/// </summary>
		public object GetKey(int index)
		{
			if (index < 0 || index >= m_KeyIndex.Count)
			{
				return null;
			}
			else
			{
				return m_KeyIndex[index];
			}
		}
		
		/// <summary>
		/// inserts the keys and 
		/// </summary>
		/// <param name="Key"></param>
		/// <param name="value"></param>  
		public void Insert(object Key, object value)
		{			 
			// keeps track of number of keys and useful when checking if key exists in the hashmap
			int keyIndex = m_KeyIndex.IndexOf(Key);
						
			// new key hence need to add this and also the value to the array list
			if(keyIndex < 0)
			{
				// The first value for a new key starts a fresh list. Later inserts append to it,
				// so duplicate values are kept and nothing is ever overwritten.
				ArrayList arrayList = new ArrayList();    // array list for storing the value  
				arrayList.Add(value);
				m_KeyIndex.Add(Key);   // add the key
				m_arrayList.Add(arrayList);   // add the array list
			}
			else        // key exists hence get the index and add the value to the else part of index
			{
				object dest  = m_arrayList[keyIndex]; // means not a new key hence just need to add the- keysetting element
				((ArrayList)dest).Add(value);
			}
		}

		/// <summary>
		/// Indexer to retrieve value at a given object (Key).
		/// </summary>
		public ArrayList this[object index]
		{
			get
			{
				int keyIndex = m_KeyIndex.IndexOf(index);
				if  (keyIndex < 0 )
				{
					return null;
				}
				else
				{
					return (ArrayList)m_arrayList[keyIndex];
				}				
			}
			// Assigning through the indexer appends rather than replaces: map["5"] = x adds x to
			// the existing list for "5".
			set
			{
				Insert(index, value);
			}			
		}
	
		// Dispose function specified due to cleanup of the arraylist and key index.
		public void Dispose()
		{
			// Dispose only empties both lists; the map stays usable afterwards and reports
			// KeyCount 0.
			m_KeyIndex.Clear();
			m_arrayList.Clear();
		}
	}
}
