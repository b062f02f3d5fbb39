/*
 * Receives the four Layer2 bandwidth callbacks on a COM sink interface and passes each one to its
 * matching delegate field. Any callback whose delegate is null is dropped without error.
 * m_dwCookie keeps the value needed to unadvise this sink.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
using System.Runtime.InteropServices;

// Sink object advised on the connection point for the
// Ralsanex.Protocol.Instrument.Interop.IMacUtilizationSamplesEvents_Event interface.
// It forwards each callback to the attached delegate; m_dwCookie holds the cookie of the connection.
[ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
public sealed class IMacUtilizationSamplesEvents_SinkHelper : IMacUtilizationSamplesEvents
{
    /// <summary>
    /// Each delegate field is public and null by default. The object that advises this sink sets
    /// whichever delegates it wants to receive.
    /// </summary>
    public IMacUtilizationSamplesEvents_Layer2BandwidthRecordsAddedEventHandler m_Layer2BandwidthRecordsAddedDelegate;
    public IMacUtilizationSamplesEvents_Layer2BandwidthRecordUpdatedEventHandler m_Layer2BandwidthRecordUpdatedDelegate;
    public IMacUtilizationSamplesEvents_Layer2BandwidthListClearedEventHandler m_Layer2BandwidthListClearedDelegate;
    public IMacUtilizationSamplesEvents_Layer2BandwidthListCreatedEventHandler m_Layer2BandwidthListCreatedDelegate;
    /// <summary>
    /// Stays 0 until the caller copies in the cookie that Advise returned.
    /// </summary>
    public System.Int32 m_dwCookie;
    /// <summary>
    /// Passes the ids string through unchanged to the delegate.
    /// </summary>
    public void Layer2BandwidthRecordsAdded(string ids)
    {
        if (m_Layer2BandwidthRecordsAddedDelegate != null) m_Layer2BandwidthRecordsAddedDelegate(ids);
    }

    /// <summary>
    /// Passes the ComMacRateRecord through as received, without copying or checking it.
    /// </summary>
    public void Layer2BandwidthRecordUpdated(ComMacRateRecord record)
    {
        if (m_Layer2BandwidthRecordUpdatedDelegate != null) m_Layer2BandwidthRecordUpdatedDelegate(record);
    }

    /// <summary>
    /// Has no arguments to pass on, so only whether the delegate is set matters.
    /// </summary>
    public void Layer2BandwidthListCleared()
    {
        if (m_Layer2BandwidthListClearedDelegate != null) m_Layer2BandwidthListClearedDelegate();
    }

    public void Layer2BandwidthListCreated()
    {
        if (m_Layer2BandwidthListCreatedDelegate != null) m_Layer2BandwidthListCreatedDelegate();
    }

    /// <summary>
    /// Sets every delegate to null and the cookie to 0, so a new sink ignores all callbacks until
    /// its delegates are assigned.
    /// </summary>
    internal IMacUtilizationSamplesEvents_SinkHelper()
    {
        m_dwCookie = 0;
        m_Layer2BandwidthRecordsAddedDelegate = null;
        m_Layer2BandwidthRecordUpdatedDelegate = null;
        m_Layer2BandwidthListClearedDelegate = null;
        m_Layer2BandwidthListCreatedDelegate = null;
    }
}
}
