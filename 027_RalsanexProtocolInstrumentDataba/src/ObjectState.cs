namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    /// <summary>
    /// ObjectState represents the state of a composite object where elements of the object can vary in state.
    /// 
    /// Readonly - all elements of the object have readonly state.
    /// 
    /// Editable - at least one object element has editable state and all others are in readonly state.
    /// 
    /// Pending - at least one object element is in readonly or editable state and all other elements are in
    ///           either readonly or editable state.  If all elements are in pending state, then the state 
    ///           of the object is also pending.
    /// 
    /// Unsupported - no object elements are in either readonly or editable state.  All elements could be in
    ///          unavailable or unsupported states.  If any of the elements are in unavailable state and all
    ///          other elements are in unsupported state, then the state of the object is also unavailable.
    /// 
    /// </summary>
    public enum ObjectState
    {
        /// <summary>
        /// Numeric order matches DataState, so the two can be converted by value.
        /// </summary>
        Unsupported = 0,
        Unavailable = Unsupported + 1,
        Readonly = Unavailable + 1,
        Editable = Readonly + 1,
        Pending = Editable + 1
    }
}
