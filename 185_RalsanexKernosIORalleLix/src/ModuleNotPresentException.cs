using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Ralsanex.Kernos.IO.RalleLix
{
	/// <summary>
	/// The Exception that is thrown when no module answers at an address.
	/// </summary>
	[Serializable]
	public class ModuleNotPresentException : Exception
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ModuleNotPresentException"></see> class with no message.
		/// </summary>
		public ModuleNotPresentException()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ModuleNotPresentException"></see> class for an address.
		/// </summary>
		public ModuleNotPresentException(Address address)
		{
			this.Address = address;
		}

		/// <summary>
		/// Initializes a new instance of the ModuleNotPresentException class with serialized data.
		/// </summary>
		protected ModuleNotPresentException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			this.Address = (Address) info.GetValue("address", typeof(Address));
		}

		/// <summary>
		/// Sets the <see cref="SerializationInfo"></see> with information about the exception.
		/// </summary>
		[SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("address", this.Address);
		}

		/// <summary>
		/// Gets the address where no module was found.
		/// </summary>
		public Address Address
		{
			get;
		}

		/// <summary>
		/// Message that describes the current exception.
		/// </summary>
		public override string Message
		{
			get
			{
				return Messages.ModuleNotPresent(this.Address);
			}
		}
	}
}
