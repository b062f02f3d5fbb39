namespace Ralsanex.Kernos.IO.RalleLix {
  using System;
  using System.Runtime.Serialization;
  using System.Security.Permissions;

  /// <summary>
  /// Represents an error that occurs when attempting to reserve a module address that is already reserved.
  /// </summary>
  [Serializable]
  public class AddressAlreadyReservedException : Exception, ISerializableInfo {
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="AddressAlreadyReservedException"/> class.
    /// </summary>
    public AddressAlreadyReservedException() {
      DefaultMessage = true;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="AddressAlreadyReservedException"/> class.
    /// </summary>
    /// <param name="address">The address that is already reserved.</param>
    public AddressAlreadyReservedException(Address address) {
      Address = address;
      DefaultMessage = true;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="AddressAlreadyReservedException"/> class.
    /// </summary>
    /// <param name="message">The message that describes the error.</param>
    public AddressAlreadyReservedException(string message) : base(message) { }

    /// <summary>
    /// Initializes a new instance of the <see cref="AddressAlreadyReservedException"/> class.
    /// </summary>
    /// <param name="message">The message that describes the error.</param>
    /// <param name="innerException">The exception that is the cause of the current exception. If the <paramref name="innerException"/> parameter
    /// is not a null reference, the current exception is raised in a catch block that handles the inner exception.</param>
    public AddressAlreadyReservedException(string message, Exception innerException) : base(message, innerException) { }

    /// <summary>
    /// Initializes a new instance of the <see cref="AddressAlreadyReservedException"/> class.
    /// </summary>
    /// <param name="info">The <see cref="System.Runtime.Serialization.SerializationInfo">SerializationInfo</see> that holds the serialized object data about the exception being thrown.</param>
    /// <param name="context">The <see cref="System.Runtime.Serialization.StreamingContext">StreamingContext</see> that contains contextual information about the source or destination.</param>
    protected AddressAlreadyReservedException(SerializationInfo info, StreamingContext context) : base(info, context) {
      // Must read the same keys that GetObjectData writes, or deserialization fails.
      DefaultMessage = info.GetBoolean("defaultMessage");
      Address        = (Address)info.GetValue("address", typeof(Address));
    }

    #endregion Constructors

    #region Methods

    #region Methods: Public

    /// <summary>
    /// Sets the SerializationInfo object with the parameter name and additional exception information.
    /// </summary>
    /// <param name="info">The <see cref="System.Runtime.Serialization.SerializationInfo">SerializationInfo</see> that holds the serialized object data about the exception being thrown.</param>
    /// <param name="context">The <see cref="System.Runtime.Serialization.StreamingContext">StreamingContext</see> that contains contextual information about the source or destination.</param>
    [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
    public override void GetObjectData(SerializationInfo info, StreamingContext context) {
      // The base data has to be written first so the base serialization constructor can read it
      // back.
      base.GetObjectData(info, context);

      info.AddValue("defaultMessage", DefaultMessage);
      info.AddValue("address", Address);
    }

    #endregion Methods: Public

    #region Methods: Protected

    /// <summary>
    /// Initializes a new instance of the <see cref="AddressAlreadyReservedException"/> class, with
    /// <see cref="SerializableInfoContainer"/> and <see cref="StreamingContext"/>, for cross environment serialization.
    /// </summary>
    /// <param name="info"><see cref="SerializableInfoContainer"/> holding the serialized object data about the exception being thrown.</param>
    /// <param name="context">An object representing contextual information about the source or destination.</param>
    [CLSCompliant(false)]
    protected AddressAlreadyReservedException(ISerializationInfo info, StreamingContext context)
      : base(((SerializationInfoWrapper)info).SerializationInfo, context) {
        // This check comes after the base constructor has already cast and used info, so a null
        // info never reaches it.
        if (info == null) {
          DefaultMessage = true;
          return;
        }

        DefaultMessage = info.GetBoolean("defaultMessage");
        // info is known to be non-null at this point, so the null branch never runs.
        Address        = (Address)(info != null ? info.GetValue("address", typeof(Address)) : null);
      }

    /// <summary>
    /// Sets the SerializationInfo object with the parameter name and additional exception information, with
    /// <see cref="SerializableInfoContainer"/> and <see cref="StreamingContext"/>, for cross environment serialization.
    /// </summary>
    /// <param name="info"><see cref="SerializableInfoContainer"/> holding the serialized object data about the exception being thrown.</param>
    /// <param name="context">An object representing contextual information about the source or destination.</param>
    [CLSCompliant(false), SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
    public virtual void GetObjectData(ISerializationInfo info, StreamingContext context) {
      // Writes the base exception data first, then this type's own fields.
      if (info != null) base.GetObjectData(((SerializationInfoWrapper)info).SerializationInfo, context);
      if (info != null) info.AddValue("defaultMessage", DefaultMessage);
      if (info != null) info.AddValue("address", Address);
    }

    #endregion Methods: Protected

    #endregion Methods

    #region Properties

    /// <summary>
    /// True when the message should be built from Address instead of the text passed to a
    /// constructor.
    /// </summary>
    protected bool DefaultMessage { get; set; }

    /// <summary>
    /// Gets the Module address which is already resrved.
    /// </summary>
    public Address Address { get; private set; }

    /// <summary>
    /// Gets a message that describes the current exception.
    /// </summary>
    public override string Message {
      // A default message is built on every read, so it reflects the current Address even when
      // Address is null.
      get { return (DefaultMessage) ? Messages.AddressAlreadyReserved(Address) : base.Message; }
    }

    #endregion Properties
  }
}
