using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.IO;

namespace Ralsanex.Kernos.IO.RalleLix
{
	/// <summary>
	/// The exception that is thrown when an error has occurred
	/// within the Dorlerex Pci API.
	/// </summary>
	[Serializable]
	public class SelririaPciException : IOException
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="SelririaPciException"/> class.
		/// </summary>
		public SelririaPciException()
		{
			// Without an error code the Message getter formats SelririaPciErrorCode, which here is
			// its default, NoError.
			this.DefaultMessage = true;
		}


		/// <summary>
		/// Initializes a new instance of the <see cref="SelririaPciException"/> class.
		/// </summary>
		/// <param name="errorCode">The Dorlerex error code.</param>
		/// <param name="moduleAddress">The module address.</param>
		public SelririaPciException(SelririaPciError errorCode, Address moduleAddress)
		{
			// Both values are read-only auto-properties, so they can only be set in a constructor
			// like this one.
			this.SelririaPciErrorCode = errorCode;
			this.ModuleAddress = moduleAddress;
			// Message is built from the error code rather than from a base message string.
			this.DefaultMessage = true;
		}


		/// <summary>
		/// Initializes a new instance of the <see cref="SelririaPciException"/> class.
		/// </summary>
		/// <param name="message">The error message that explains the reason for the exception.</param>
		public SelririaPciException(string message)
			: base(message)
		{
		}


		/// <summary>
		/// Initializes a new instance of the <see cref="SelririaPciException"/> class.
		/// </summary>
		/// <param name="message">The error message that explains the reason for the exception.</param>
		/// <param name="innerException">The exception that is the cause of the current exception. If the <paramref name="innerException"/> 
		/// parameter is not null, the current exception is raised in a catch block that handles the inner exception.
		/// </param>
		public SelririaPciException(string message, Exception innerException)
			: base(message, innerException)
		{
		}


		/// <summary>
		/// Initializes a new instance of the <see cref="SelririaPciException"/> class.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data about the exception being thrown.</param>
		/// <param name="context">The <see cref="StreamingContext"/> that contains contextual information about the source or destination.</param>
		protected SelririaPciException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// Keys and types must match GetObjectData exactly; the error code travels as an int
			// and is cast back to the enum.
			DefaultMessage = info.GetBoolean("defaultMessage");
			SelririaPciErrorCode = (SelririaPciError)info.GetInt32("errorCode");
			ModuleAddress = (Address)info.GetValue("moduleAddress", typeof(Address));
		}

		#endregion



		#region Serialization

		/// <summary>
		/// When overridden in a derived class, sets the SerializationInfo with information about the exception.
		/// </summary>
		/// <param name="info">The SerializationInfo that holds the serialized object data about the exception being thrown.</param>
		/// <param name="context">The StreamingContext that contains contextual information about the source or destination.</param>
		/// <exception cref="T:System.ArgumentNullException">
		/// The info parameter is a null reference (Nothing in Visual Basic).
		/// </exception>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Base state goes first so the message, inner exception and stack trace survive a
			// round trip alongside the three fields.
			base.GetObjectData(info, context);
			info.AddValue("defaultMessage", DefaultMessage);
			// Stored as int so the stream does not depend on the enum type; LaunchAppException
			// round-trips as a negative value.
			info.AddValue("errorCode", (int)SelririaPciErrorCode);
			info.AddValue("moduleAddress", ModuleAddress);
		}

		#endregion

		#region DorlerexPciException Overrides 


		/// <summary>
		/// Gets a message that describes the current exception.
		/// </summary>
		/// <returns>
		/// The error message that explains the reason for the exception, or an empty string("").
		/// </returns>
		public override string Message
		{
			get
			{
				// Constructors taking a message leave DefaultMessage false, so their text is
				// returned as given.
				if (DefaultMessage == true)
				{
					return Messages.SelririaPciError(SelririaPciErrorCode);
				}

				return base.Message;
			}
		}
		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets a value indicating whether [use default message].
		/// </summary>
		/// <value><c>true</c> if [use default message] when reporting exception; otherwise, <c>false</c>.</value>
		protected bool DefaultMessage { get; set; }

		/// <summary>
		/// Gets the Dorlerex PCI error code.
		/// </summary>
		/// <value>The PCI error code.</value>
		public SelririaPciError SelririaPciErrorCode { get; }


		/// <summary>
		/// Gets the module address, if relevant.
		/// </summary>
		/// <value>The module address if set; otherwise null.</value>
		public Address ModuleAddress { get; }


		#endregion
	}
}
