// <summary>
// The UseCount class is a wrapper class used in collection that represent usage of
// something.
// </summary>

namespace Ralsanex.Protocol.Services.Script.Recorder
{
	/// <summary>
	/// The use count class represent a usage counter of an object in a collection
	/// using wrapper class that allow a value type to be a member of a reference type
	/// only.
	/// </summary>		 
	internal class UseCount
	{
		#region Fields
		private int count;
		#endregion
		#region Construcors

		/// <summary>
		/// Construct a new <see cref="UseCount"/>. 
		/// </summary>
		internal UseCount():this(0)
		{
		}

		/// <summary>
		/// Construct a new <see cref="UseCount"/>. 
		/// </summary>
		/// <param name="count">The count to initialize this instance in an initial state.</param>
		internal UseCount(int count)
		{
			this.count = count;
		}
		#endregion
		#region Properties
		
		/// <summary>
		/// Access the count value.
		/// </summary>
		internal int Count
		{
			get
			{				
				return count;
			}
			set
			{
				count = value;
			}
		}
		#endregion
	}
}
