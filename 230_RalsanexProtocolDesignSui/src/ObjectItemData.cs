namespace Ralsanex.Protocol.Design.Sui
{
	/// <summary>
	/// Adapter class for any kind of item data. Helpful when trying to use it inside a list.
	/// </summary>
	/// 
	public class ObjectItemData
	{
		private object m_objItemData;
		private string m_stringDisplay;

		/// <summary>
		/// This function will change the way this object will appear on the list, but still
		/// will remember the key.
		/// </summary>
		public ObjectItemData(string strDisplay,object itemData)
		{
			// The display text and the kept value are independent; either may be null, and
			// ToString then returns null.
			m_objItemData	= itemData;
			m_stringDisplay	= strDisplay;
		}

		/// <summary>
		/// This function will return back the ItemData.
		/// </summary>
		public object ItemData
		{
			get
			{
				return m_objItemData;
			}
		}

		/// <summary>
		/// This function will change the way this object will appear on the list, but still
		/// will remember the key.
		/// </summary>
		public string StringDisplay
		{
			get
			{
				return m_stringDisplay;
			}
		}

		/// <summary>
		/// overriden toString function to return the string display value.
		/// </summary>
		/// <returns>
		/// Returns back the string to be displayed.
		/// </returns>
		public override string ToString()
		{
			// List controls show ToString, so the item appears as StringDisplay while ItemData
			// holds the real value.
			return m_stringDisplay;
		}	
	}
}
