/*
 * Pairs a MessageType with an optional MessageData payload, and carries failures across the wire
 * as a MessageDataException. MessageDataException flattens a caught exception into three fields: a
 * type code, the message text and a string array of type-specific parameters. On the receiving
 * side, GetException rebuilds an exception of the matching type from those fields. Payload classes
 * derive from MessageData. Its CreateSerializer hands out a MessageDataSerializer, which picks the
 * payload class by MessageType because every payload shares the root element name Data.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

using Ralsanex.Kernos.Licensing.IpServiceCommunication.Properties;


namespace Ralsanex.Kernos.Licensing.IpServiceCommunication
{
	/// <summary>
	/// The serializer picks the payload class from MessageType, so Data is expected to be an
	/// instance of the class registered for that type, or null for types that carry no payload.
	/// </summary>
	public class Message
	{
		public Message()
		{
		}

		/// <summary>
		/// Leaves Data null, for message types with no payload; for a type with no registered
		/// serializer, the receiving Deserialize returns null when the stream is empty.
		/// </summary>
		public Message(MessageType type)
		{
            MessageType = type;
        }

		public Message(MessageType type, MessageData data)
		{
            MessageType = type;
            Data = data;
		}

        /// <summary>
        /// Gets or sets the message type.
        /// </summary>
        public MessageType MessageType
        { get; set; }

        /// <summary>
        /// Gets or sets the message data.
        /// </summary>
        public MessageData Data
        { get; set; }
	}


	/// <summary>
	/// Base of every payload class. The protected constructor stops it being created on its own,
	/// while derived classes, which XmlSerializer builds through their public parameterless
	/// constructors, can still call it.
	/// </summary>
	public class MessageData
	{
		protected MessageData()
		{
		}


		/// <summary>
		/// Returns a new MessageDataSerializer on each call. Its XmlSerializer instances are built
		/// lazily and cached per instance, so keeping one serializer saves that work compared with
		/// calling this per message.
		/// </summary>
		public static MessageDataSerializer CreateSerializer()
		{
			return new MessageDataSerializer();
		}
	}


    /// <summary>
    /// The root element is Data, the same as every other payload class, so the XML alone does not
    /// say which class it holds; the MessageType sent alongside it decides.
    /// </summary>
    [System.Serializable]
    [XmlRoot("Data", ElementName = "Data")]
    public class MessageDataException : MessageData
    {
        /// <summary>
        /// Needed by XmlSerializer, which creates the object first and then fills its properties
        /// from the XML.
        /// </summary>
        public MessageDataException()
        {
        }


        /// <summary>
        /// Classifies the exception through a chain of type tests in which the first match wins, so
        /// a type must be tested before any base type it derives from; anything unmatched becomes
        /// Unknown. Only some cases fill Parameters, with the values GetException needs to call the
        /// matching constructor again; the rest leave it null.
        /// </summary>
        public MessageDataException(Exception exception)
        {
            if (exception is Ralsanex.Kernos.SoftwareOptions.InvalidKeyException)
            {
                ExceptionType = MessageDataExceptionType.SoftwareOptionsInvalidKey;
            }
            else if (exception is Ralsanex.Kernos.SoftwareOptions.InvalidSerialNumberException)
            {
                ExceptionType = MessageDataExceptionType.SoftwareOptionsInvalidSerialNumber;
                // The serial number travels as the only parameter and is read back as element 0.
                Parameters = new string[] { ((Ralsanex.Kernos.SoftwareOptions.InvalidSerialNumberException)exception).SerialNumber };
            }
            else if (exception is Ralsanex.Kernos.SoftwareOptions.UnknownOptionsException)
            {
                ExceptionType = MessageDataExceptionType.SoftwareOptionsUnknownOptions;
                // Sized to the number of unknown option names, then filled by CopyTo; for example,
                // two names give a two-element array.
                Parameters = new string[((Ralsanex.Kernos.SoftwareOptions.UnknownOptionsException)exception).UnknownOptionNames.Count];
                ((Ralsanex.Kernos.SoftwareOptions.UnknownOptionsException)exception).UnknownOptionNames.CopyTo((string[]) Parameters, 0);
            }
            else if (exception is DocumentCorruptedException)
            {
                ExceptionType = MessageDataExceptionType.LicensingDocumentCorrupted;
            }
            else if (exception is LicensingSystemVersionNotSupportedException)
            {
                ExceptionType = MessageDataExceptionType.LicensingSystemVersionNotSupported;
                // Written with the invariant culture so that Convert.ToInt32 in GetException
                // parses it the same way on any locale; for example, 2 becomes "2" and then 2
                // again.
                Parameters = new string[] { ((LicensingSystemVersionNotSupportedException)exception).LicensingSystemVersion.ToString(System.Globalization.CultureInfo.InvariantCulture) };
            }
            else if (exception is PlatformNotSupportedException)
            {
                ExceptionType = MessageDataExceptionType.LicensingPlatformNotSupported;
            }
            else if (exception is StorageException)
            {
                ExceptionType = MessageDataExceptionType.LicensingStorage;
            }
            else if (exception is UnknownDocumentTypeException)
            {
                ExceptionType = MessageDataExceptionType.LicensingUnknownDocumentType;
                Parameters = new string[] { ((UnknownDocumentTypeException)exception).DocumentType };
            }
            else if (exception is UnknownKeyException)
            {
                ExceptionType = MessageDataExceptionType.LicensingUnknownKey;
            }
            else if (exception is ExecutionUnauthorizedException)
            {
                ExceptionType = MessageDataExceptionType.LicensingExecutionUnauthorized;
            }
            else if (exception is Ralsanex.Kernos.Licensing.InvalidKeyException)
            {
                ExceptionType = MessageDataExceptionType.LicensingInvalidKey;
            }
            else if (exception is Ralsanex.Kernos.Licensing.InvalidSerialNumberException)
            {
                // Unlike the SoftwareOptions serial-number case, no serial number is carried here,
                // so only the message text survives the round trip.
                ExceptionType = MessageDataExceptionType.LicensingInvalidSerialNumber;
            }
            else if (exception is ArgumentException)
            {
                ExceptionType = MessageDataExceptionType.SystemArgumentException;
            }
            else if (exception is NotImplementedException)
            {
                ExceptionType = MessageDataExceptionType.SystemNotImplementedException;
            }
            else
            {
                ExceptionType = MessageDataExceptionType.Unknown;
            }

            // Set on every branch; GetException passes it to whichever exception it rebuilds.
            Message = exception.Message;
        }


        /// <summary>
        /// Gets or sets the type of the exception.
        /// </summary>
        public MessageDataExceptionType ExceptionType
        { get; set; }


        /// <summary>
        /// Gets or sets the message text.
        /// </summary>
        public string Message
        { get; set; }


        /// <summary>
        /// Gets or sets the exception specific parameters.
        /// </summary>

        [XmlElement("StringParameters", typeof(string[]))]
        public object Parameters
        { get; set; }


        /// <summary>
        /// Converts the message data to an exception.
        /// </summary>
        /// <returns>
        /// The created exception.
        /// </returns>
        public Exception GetException()
        {
            Exception returnValue = null;

            // Maps each known type code back to its exception. Codes that need a parameter first
            // check that the array is not empty, and raise a ProtocolException naming the type
            // when it is.
            switch (ExceptionType)
            {
                case MessageDataExceptionType.SoftwareOptionsInvalidKey:
                    returnValue = new Ralsanex.Kernos.SoftwareOptions.InvalidKeyException(Message);
                    break;
                
                case MessageDataExceptionType.SoftwareOptionsInvalidSerialNumber:
                    if (((string[])Parameters).Length == 0)
                    {
                        throw new ProtocolException(String.Format(
                            System.Globalization.CultureInfo.CurrentCulture, 
                            Resources.ProtocolExceptionCannotParseException, 
                            ExceptionType.ToString()));
                    }

                    returnValue = new Ralsanex.Kernos.SoftwareOptions.InvalidSerialNumberException(((string[])Parameters)[0], Message);
                    break;
                
                case MessageDataExceptionType.SoftwareOptionsUnknownOptions:
                    // string[] implements IList<string>, so the array read from XML can be passed
                    // on directly as the list of unknown option names.
                    returnValue = new Ralsanex.Kernos.SoftwareOptions.UnknownOptionsException((IList<string>)Parameters, Message);
                    break;
                
                case MessageDataExceptionType.LicensingDocumentCorrupted:
                    returnValue = new DocumentCorruptedException(Message);
                    break;
                
                case MessageDataExceptionType.LicensingSystemVersionNotSupported:
                    if (((string[])Parameters).Length == 0)
                    {
                        throw new ProtocolException(String.Format(
                            System.Globalization.CultureInfo.CurrentCulture, 
                            Resources.ProtocolExceptionCannotParseException, 
                            ExceptionType.ToString()));
                    }

                    // Parses the version text written by the constructor; text that is not a
                    // number makes Convert.ToInt32 throw a FormatException. No inner exception is
                    // carried over.
                    returnValue = new LicensingSystemVersionNotSupportedException(Convert.ToInt32(((string[])Parameters)[0], System.Globalization.CultureInfo.InvariantCulture), Message, null);

                    break;

                case MessageDataExceptionType.LicensingPlatformNotSupported:
                    returnValue = new PlatformNotSupportedException(Message);
                    break;
                
                case MessageDataExceptionType.LicensingStorage:
                    returnValue = new StorageException(Message);
                    break;
                
                case MessageDataExceptionType.LicensingUnknownDocumentType:
                    if (((string[])Parameters).Length == 0)
                    {
                        throw new ProtocolException(String.Format(
                            System.Globalization.CultureInfo.CurrentCulture, 
                            Resources.ProtocolExceptionCannotParseException,
                            ExceptionType.ToString()));
                    }

                    // The document type comes from element 0, and the message text is passed as
                    // the first argument here.
                    returnValue = new UnknownDocumentTypeException(Message, ((string[])Parameters)[0], null);
                    break;
                
                case MessageDataExceptionType.LicensingUnknownKey:
                    returnValue = new UnknownKeyException(Message);
                    break;
                
                case MessageDataExceptionType.LicensingExecutionUnauthorized:
                    returnValue = new ExecutionUnauthorizedException(Message);
                    break;

                case MessageDataExceptionType.LicensingInvalidKey:
                    returnValue = new Ralsanex.Kernos.Licensing.InvalidKeyException(Message);
                    break;

                case MessageDataExceptionType.LicensingInvalidSerialNumber:
                    returnValue = new Ralsanex.Kernos.Licensing.InvalidSerialNumberException(Message);
                    break;
                
                case MessageDataExceptionType.SystemArgumentException:
                    returnValue = new ArgumentException(Message);
                    break;

                case MessageDataExceptionType.SystemNotImplementedException:
                    returnValue = new NotImplementedException(Message);
                    break;

                default:
                    // Covers Unknown and any unlisted code, so the caller still gets an exception
                    // that carries the text.
                    returnValue = new GenericException(Message);
                    break;
            }

            return returnValue;
        }
    }
}
