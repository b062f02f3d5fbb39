namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Collections;
    
    
    // Ralsanex.Protocol.Instrument.Interop.IElectricalRj45ThresholdInjectionRx
    [Guid("8E8AD2AC-06D4-4FA6-8F85-6F4D3BDA667F")]
    [TypeLibType(4160)]
    [ComImport()]
    public interface IElectricalRj45ThresholdInjectionRx : IBaseThresholdInjection
    {
        
        // Method IElectricalRj45ThresholdInjectionRx.GetObjectState()
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        EObjectState GetObjectState();
        
        // Method IElectricalRj45ThresholdInjectionRx.GetMemberState(string memberId)
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        EObjectState GetMemberState([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        // Method IElectricalRj45ThresholdInjectionRx.GetMemberMinValue(string memberId)
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMinValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        // Method IElectricalRj45ThresholdInjectionRx.GetMemberMaxValue(string memberId)
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMaxValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        // Method IElectricalRj45ThresholdInjectionRx.GetAvailableMembers()
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComMemberList GetAvailableMembers();
        
        // Method IElectricalRj45ThresholdInjectionRx.GetClone()
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetClone();
        
        // Method IElectricalRj45ThresholdInjectionRx.GetThresholdValue(string memberName)
        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        double GetThresholdValue([In] [MarshalAs(UnmanagedType.BStr)] string memberName);
        
        // Method IElectricalRj45ThresholdInjectionRx.SetThresholdValue(string memberName, double value)
        [DispId(26)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetThresholdValue([In] [MarshalAs(UnmanagedType.BStr)] string memberName, [In] double value);
        
        // Method IElectricalRj45ThresholdInjectionRx.GetThresholdUnit(string memberName)
        [DispId(27)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        EThresholdUnit GetThresholdUnit([In] [MarshalAs(UnmanagedType.BStr)] string memberName);
        
        // Method IElectricalRj45ThresholdInjectionRx.SetThresholdUnit(string memberName, EThresholdUnit theUnit)
        [DispId(28)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetThresholdUnit([In] [MarshalAs(UnmanagedType.BStr)] string memberName, [In] EThresholdUnit theUnit);
    }
    
    // Ralsanex.Protocol.Instrument.Interop.IElectricalRj45ThresholdStatisticRx
    [Guid("57B1DE12-EE93-411A-BF98-3B681441FC78")]
    [TypeLibType(4160)]
    [ComImport()]
    public interface IElectricalRj45ThresholdStatisticRx : IBaseThresholdStatistic
    {
        
        // Method IElectricalRj45ThresholdStatisticRx.GetObjectState()
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        EObjectState GetObjectState();
        
        // Method IElectricalRj45ThresholdStatisticRx.GetMemberState(string memberId)
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        EObjectState GetMemberState([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        // Method IElectricalRj45ThresholdStatisticRx.GetMemberMinValue(string memberId)
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMinValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        // Method IElectricalRj45ThresholdStatisticRx.GetMemberMaxValue(string memberId)
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMaxValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        // Method IElectricalRj45ThresholdStatisticRx.GetAvailableMembers()
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComMemberList GetAvailableMembers();
        
        // Method IElectricalRj45ThresholdStatisticRx.GetClone()
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetClone();
        
        // Method IElectricalRj45ThresholdStatisticRx.GetThresholdCrossingIndication(string memberName)
        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        ECrossingIndication GetThresholdCrossingIndication([In] [MarshalAs(UnmanagedType.BStr)] string memberName);
    }
    
    // Ralsanex.Protocol.Instrument.Interop.IEniuADCConfiguration
    [Guid("742F7221-93AC-4A3C-B311-A4C11EDE9490")]
    [TypeLibType(4160)]
    [ComImport()]
    public interface IEniuADCConfiguration : IBaseConfiguration
    {
        
        // Method IEniuADCConfiguration.GetObjectState()
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        EObjectState GetObjectState();
        
        // Method IEniuADCConfiguration.GetMemberState(string memberId)
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        EObjectState GetMemberState([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        // Method IEniuADCConfiguration.GetMemberMinValue(string memberId)
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMinValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        // Method IEniuADCConfiguration.GetMemberMaxValue(string memberId)
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMaxValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        // Method IEniuADCConfiguration.GetAvailableMembers()
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComMemberList GetAvailableMembers();
        
        // Method IEniuADCConfiguration.GetClone()
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetClone();
        
        // Method IEniuADCConfiguration.SendLoopbackRequest()
        [DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SendLoopbackRequest();
        
        // Method IEniuADCConfiguration.RefreshEniuList()
        [DispId(31)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RefreshEniuList();
        
        // Method IEniuADCConfiguration.ClearEniuList()
        [DispId(32)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ClearEniuList();
        
        // Method IEniuADCConfiguration.CopyMacToStream()
        [DispId(34)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CopyMacToStream();
        
        // Method IEniuADCConfiguration.GetAvailableLoopbackRequests()
        [DispId(33)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComEniuADCLoopbackRequestList GetAvailableLoopbackRequests();
    }
    
    // Ralsanex.Protocol.Instrument.Interop.IEniuADCConfigurationEvents
    [Guid("F738E885-035B-45A6-AAB3-456E05751C57")]
    [TypeLibType(4096)]
    [InterfaceType(2)]
    [ComImport()]
    public interface IEniuADCConfigurationEvents
    {
        
        // Method IEniuADCConfigurationEvents.NotifyUpdate()
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void NotifyUpdate();
    }
    
    // Ralsanex.Protocol.Instrument.Interop.IEniuADCConfigurationEvents_NotifyUpdateEventHandler
    [ComVisible(false)]
    public delegate void IEniuADCConfigurationEvents_NotifyUpdateEventHandler();
    
    // Ralsanex.Protocol.Instrument.Interop.IEniuADCLoopbackRequestList
    [Guid("81D80271-0DDC-4555-A71D-F4A059D8F386")]
    [TypeLibType(4160)]
    [ComImport()]
    public interface IEniuADCLoopbackRequestList : IEnumerable
    {
        
        // Method IEniuADCLoopbackRequestList.GetEnumerator()
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cust" +
            "omMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" +
            "")]
        new IEnumerator GetEnumerator();
        [System.Runtime.InteropServices.DispId(1)]
        int Count { get; }

        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        object this[[System.Runtime.InteropServices.In] int Index]
        {
            [System.Runtime.InteropServices.DispId(0)]
            get;
        }
    }
    
    // Ralsanex.Protocol.Instrument.Interop.IEniuADCStatContainerList
    [Guid("C3EFF6E0-9D99-4407-817F-998B4814E501")]
    [TypeLibType(4160)]
    [ComImport()]
    public interface IEniuADCStatContainerList : IEnumerable
    {
        
        // Method IEniuADCStatContainerList.GetEnumerator()
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cust" +
            "omMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" +
            "")]
        new IEnumerator GetEnumerator();
        [System.Runtime.InteropServices.DispId(1)]
        int Count { get; }

        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        object this[[System.Runtime.InteropServices.In] int Index]
        {
            [System.Runtime.InteropServices.DispId(0)]
            get;
        }
    }
    
    // Ralsanex.Protocol.Instrument.Interop.IEniuADCStatisticRx
    [Guid("73F07325-60FA-4B48-8985-C692B73EB09E")]
    [TypeLibType(4160)]
    [ComImport()]
    public interface IEniuADCStatisticRx : IBaseObject
    {
        
        // Method IEniuADCStatisticRx.GetObjectState()
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        EObjectState GetObjectState();
        
        // Method IEniuADCStatisticRx.GetMemberState(string memberId)
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        EObjectState GetMemberState([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        // Method IEniuADCStatisticRx.GetMemberMinValue(string memberId)
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMinValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        // Method IEniuADCStatisticRx.GetMemberMaxValue(string memberId)
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMaxValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        // Method IEniuADCStatisticRx.GetAvailableMembers()
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComMemberList GetAvailableMembers();
        
        // Method IEniuADCStatisticRx.GetClone()
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetClone();
    }
    
    // Ralsanex.Protocol.Instrument.Interop.IEniuADCStatisticRxEvents
    [Guid("8A42297B-E235-473A-B2FF-0CFB7170B436")]
    [TypeLibType(4096)]
    [InterfaceType(2)]
    [ComImport()]
    public interface IEniuADCStatisticRxEvents
    {
        
        // Method IEniuADCStatisticRxEvents.NotifyUpdate()
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void NotifyUpdate();
    }
    
    // Ralsanex.Protocol.Instrument.Interop.IEniuADCStatisticRxEvents_NotifyUpdateEventHandler
    [ComVisible(false)]
    public delegate void IEniuADCStatisticRxEvents_NotifyUpdateEventHandler();
    
    // Ralsanex.Protocol.Instrument.Interop.IEpmsStatisticRx
    [Guid("63A84AA8-6ACD-4735-8575-D11FF067260C")]
    [TypeLibType(4160)]
    [ComImport()]
    public interface IEpmsStatisticRx : IBaseObject
    {
        
        // Method IEpmsStatisticRx.GetObjectState()
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        EObjectState GetObjectState();
        
        // Method IEpmsStatisticRx.GetMemberState(string memberId)
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        EObjectState GetMemberState([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        // Method IEpmsStatisticRx.GetMemberMinValue(string memberId)
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMinValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        // Method IEpmsStatisticRx.GetMemberMaxValue(string memberId)
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMaxValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        // Method IEpmsStatisticRx.GetAvailableMembers()
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComMemberList GetAvailableMembers();
        
        // Method IEpmsStatisticRx.GetClone()
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetClone();
    }
    
    // Ralsanex.Protocol.Instrument.Interop.IErrorTypeList
    [Guid("3EFC72ED-56EA-4B66-9EE2-DD46324DF3E1")]
    [TypeLibType(4160)]
    [ComImport()]
    public interface IErrorTypeList : IEnumerable
    {
        
        // Method IErrorTypeList.GetEnumerator()
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cust" +
            "omMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" +
            "")]
        new IEnumerator GetEnumerator();
        [System.Runtime.InteropServices.DispId(1)]
        int Count { get; }

        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        int this[[System.Runtime.InteropServices.In] int Index]
        {
            [System.Runtime.InteropServices.DispId(0)]
            get;
        }
    }
    
    // Ralsanex.Protocol.Instrument.Interop.IEthernetPortAutonegConfiguration
    [Guid("28753857-B120-4517-85EF-583C035552CB")]
    [TypeLibType(4160)]
    [ComImport()]
    public interface IEthernetPortAutonegConfiguration : IBaseConfiguration
    {
        
        // Method IEthernetPortAutonegConfiguration.GetObjectState()
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        EObjectState GetObjectState();
        
        // Method IEthernetPortAutonegConfiguration.GetMemberState(string memberId)
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        EObjectState GetMemberState([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        // Method IEthernetPortAutonegConfiguration.GetMemberMinValue(string memberId)
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMinValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        // Method IEthernetPortAutonegConfiguration.GetMemberMaxValue(string memberId)
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMaxValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        // Method IEthernetPortAutonegConfiguration.GetAvailableMembers()
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComMemberList GetAvailableMembers();
        
        // Method IEthernetPortAutonegConfiguration.GetClone()
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetClone();
        
        // Method IEthernetPortAutonegConfiguration.GetAvailableAdvertisedSpeeds()
        [DispId(63)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComAdvertisedSpeedList GetAvailableAdvertisedSpeeds();
        
        // Method IEthernetPortAutonegConfiguration.GetAvailableAdvertisedDuplexs()
        [DispId(65)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComAdvertisedDuplexList GetAvailableAdvertisedDuplexs();
        
        // Method IEthernetPortAutonegConfiguration.GetAvailableAdvertisedFlowControls()
        [DispId(67)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComAdvertisedFlowControlList GetAvailableAdvertisedFlowControls();
        
        // Method IEthernetPortAutonegConfiguration.GetAvailableFaultInjectionTypes()
        [DispId(80)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComAutonegFaultTypeList GetAvailableFaultInjectionTypes();
        
        // Method IEthernetPortAutonegConfiguration.Negotiate()
        [DispId(78)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Negotiate();
        
        // Method IEthernetPortAutonegConfiguration.CopyToInterface()
        [DispId(79)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CopyToInterface();
    }
    
    // Ralsanex.Protocol.Instrument.Interop.IEthernetPortConfiguration
    [Guid("96893EDF-01F5-40AF-BA0E-03E45A5313A5")]
    [TypeLibType(4160)]
    [ComImport()]
    public interface IEthernetPortConfiguration : IBaseConfiguration
    {
        
        // Method IEthernetPortConfiguration.GetObjectState()
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        EObjectState GetObjectState();
        
        // Method IEthernetPortConfiguration.GetMemberState(string memberId)
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        EObjectState GetMemberState([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        // Method IEthernetPortConfiguration.GetMemberMinValue(string memberId)
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMinValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        // Method IEthernetPortConfiguration.GetMemberMaxValue(string memberId)
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMaxValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        // Method IEthernetPortConfiguration.GetAvailableMembers()
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComMemberList GetAvailableMembers();
        
        // Method IEthernetPortConfiguration.GetClone()
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetClone();
        
        // Method IEthernetPortConfiguration.GetAvailableSpeeds()
        [DispId(53)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComSpeedList GetAvailableSpeeds();
        
        // Method IEthernetPortConfiguration.GetAvailableDuplexs()
        [DispId(55)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComDuplexList GetAvailableDuplexs();
        
        // Method IEthernetPortConfiguration.GetAvailableFlowControls()
        [DispId(51)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComFlowControlList GetAvailableFlowControls();
        
        // Method IEthernetPortConfiguration.GetAvailableLocalClocks()
        [DispId(58)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComLocalClockList GetAvailableLocalClocks();
        [System.Runtime.InteropServices.DispId(59)]
        EFlowControl FlowControl { get; set; }

        [System.Runtime.InteropServices.DispId(60)]
        bool AutoNegotiationStatus { get; set; }

        [System.Runtime.InteropServices.DispId(61)]
        ESpeed Speed { get; set; }

        [System.Runtime.InteropServices.DispId(62)]
        ESpeed AutoSpeed { get; }

        [System.Runtime.InteropServices.DispId(63)]
        EDuplex Duplex { get; set; }

        [System.Runtime.InteropServices.DispId(64)]
        ELocalClock LocalClock { get; set; }
    }
    
    // Ralsanex.Protocol.Instrument.Interop.IEthernetPortStatistic
    [Guid("16165C74-2BDA-4038-82F3-31EB0B3CCF85")]
    [TypeLibType(4160)]
    [ComImport()]
    public interface IEthernetPortStatistic : IBaseStatistic
    {
        
        // Method IEthernetPortStatistic.GetObjectState()
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        EObjectState GetObjectState();
        
        // Method IEthernetPortStatistic.GetMemberState(string memberId)
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        EObjectState GetMemberState([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        // Method IEthernetPortStatistic.GetMemberMinValue(string memberId)
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMinValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        // Method IEthernetPortStatistic.GetMemberMaxValue(string memberId)
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMaxValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        // Method IEthernetPortStatistic.GetAvailableMembers()
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComMemberList GetAvailableMembers();
        
        // Method IEthernetPortStatistic.GetClone()
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetClone();
        [System.Runtime.InteropServices.DispId(7)]
        EAutoNegotiationState AutoNegotiationState { get; }

        [System.Runtime.InteropServices.DispId(8)]
        EAutonegFaultType AutonegFaultType { get; }

        [System.Runtime.InteropServices.DispId(9)]
        EFlowControl FlowControl { get; }

        [System.Runtime.InteropServices.DispId(10)]
        ESpeed Speed { get; }

        [System.Runtime.InteropServices.DispId(11)]
        ELocalClock LocalClock { get; }

        [System.Runtime.InteropServices.DispId(12)]
        EDuplex Duplex { get; }

        [System.Runtime.InteropServices.DispId(13)]
        bool LinkPartnerCapability10BaseTHalfDuplex { get; }

        [System.Runtime.InteropServices.DispId(14)]
        bool LinkPartnerCapability10BaseTFullDuplex { get; }

        [System.Runtime.InteropServices.DispId(15)]
        bool LinkPartnerCapability100BaseTxHalfDuplex { get; }

        [System.Runtime.InteropServices.DispId(16)]
        bool LinkPartnerCapability100BaseTxFullDuplex { get; }

        [System.Runtime.InteropServices.DispId(17)]
        bool LinkPartnerCapability1000BaseTFullDuplex { get; }

        [System.Runtime.InteropServices.DispId(18)]
        bool LinkPartnerCapability1000BaseTHalfDuplex { get; }

        [System.Runtime.InteropServices.DispId(19)]
        bool LinkPartnerCapability1000BaseXFullDuplex { get; }

        [System.Runtime.InteropServices.DispId(20)]
        bool LinkPartnerCapability1000BaseXHalfDuplex { get; }

        [System.Runtime.InteropServices.DispId(21)]
        bool LinkPartnerCapabilitySymmetricPause { get; }

        [System.Runtime.InteropServices.DispId(22)]
        bool LinkPartnerCapabilityAsymmetricPause { get; }
    }
}
