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
        Pending = Editable + 1
    }
}
