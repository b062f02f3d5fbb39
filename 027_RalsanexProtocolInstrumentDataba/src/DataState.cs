namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    /// <summary>
    /// DataState represents the availability of the instrument model object attribute.  Objects
    /// read from the instrument will return instances of the following attributes:
    /// 
    /// Readonly - instrument configuration data where configurable elements cannot change (e.g. number of trays supported by a
    ///            particular instrument)
    /// 
    /// Editable - instrument configuration data that can be configured through either the protocol or the instrument itself.  Editable is
    ///            the default mode in which read or written objects will be returned.
    /// 
    /// Pending - instrument configuration data that is not certain due to a concurrent access to the object by a different thread (e.g. a
    ///            thread is attempting to read an object while a write to the same object is in progress).
    /// 
    /// Unavailable - instrument configuration data that is not supported by a particular instrument (e.g. a feature is only supported with
    ///            a particular firmware version and the firmware isn't at a high enough version)
    /// 
    /// </summary>
    public enum DataState
    {
        /// <summary>
        /// Values are stored and compared as numbers, so the order of members must not change.
        /// </summary>
        Unsupported = 0,
        Unavailable = Unsupported + 1,
        Readonly = Unavailable + 1,
        Editable = Readonly + 1,
        Pending = Editable + 1,

        /// <summary>
        /// Further states that the instrument and client code set and test, numbered after the
        /// five above so that those keep their values.
        /// </summary>
        Activated = Pending + 1,
        Active,
        Applied,
        Archived,
        // Numbered as before (one value left free here).
        BadMissing = Archived + 2,
        Busy,
        BusyIdle,
        ChangeAccepted,
        Connecting,
        Creating,
        Current,
        DataNotAvailable,
        DataSecured,
        Default,
        Defined,
        Dirty,
        Disabled,
        Dummy,
        Enable,
        Error,
        Explicit,
        FactoryDefault,
        Fixed,
        HasValue,
        Hidden,
        Implicit,
        Inconsistent,
        Initialized,
        Instructed,
        Invalid,
        Live,
        LocalWriteAvailable,
        MeasuredValue,
        Missing,
        ModificationAllowed,
        Modified,
        ModifiedLocally,
        ModifiedRemotely,
        Normal,
        NotApplicable,
        NotAvailableForDispensation,
        NotDispensed,
        NotIndicated,
        NotLoaded,
        NoValue,
        Obsolete,
        OK,
        OnPropertyChangedStateEvent,
        Optional,
        Outdated,
        Overflow,
        PendingInitialState,
        ProvidedValue,
        Read,
        Readable,
        Ready,
        ReadyToUse,
        // Numbered as before (two values left free here).
        Receiving = ReadyToUse + 3,
        Reusable,
        Set,
        SetByUser,
        Stale,
        Sychronized,
        Undefined,
        Unknown,
        Updated,
        Updating,
        Uploaded,
        UpToDate,
        Valid,
        ValidButHasValueMissing,
        ValidData,
        ValueIsUnknown,
        ValueLoaded,
        ValueUnavailable,
        Writable,
        Write
    }
}
