/*
 * Defines serializable database notification objects that carry a test topology, plus the
 * setup-control and feature-browser interfaces for four test templates. A notification stores its
 * topology through a public write-only setter, while reads go through the explicit interface
 * member, so consumers holding the interface see it read-only. Each setup control exposes
 * direction browsers (Tx/Rx, or Main/Aux for DSn/PDH), and these in turn expose per-feature
 * browsers such as connector, interface, line protocol, pattern and signal auto-detect.
 * SonetSdhDsnPdhBertServices supplies the string identifiers of the four templates.
 */
using System;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFClockSyncTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFFaultMonitoringTypes;
using Ralsanex.Protocol.Instrument.TFPatternTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Instrument.TFSignalAutoDetectTypes;

namespace Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBertTypes
{
    /// <summary>
    /// Shared base for the notifications that carry a Topology; the three derived classes differ
    /// only in the marker interface they add and, for the combined case, a direction setting.
    /// </summary>
    [Serializable]
    public class DbTestTemplateDecouplableTestNotification : 
        DbObject, 
        IDbTestTemplateDecouplableTestNotification
    {
        /// <summary>
        /// Protected, so this type is only built through a derived notification; every instance
        /// starts in ObjectState.Unsupported.
        /// </summary>
        protected DbTestTemplateDecouplableTestNotification() : base(ObjectState.Unsupported) 
        {}
        #region IDbTestTemplateDecouplableTestNotification members
        /// <summary>
        /// Explicit implementation, so the getter can only be reached through a reference typed as
        /// IDbTestTemplateDecouplableTestNotification; on a class-typed reference only the setter
        /// below is visible.
        /// </summary>
        Topology IDbTestTemplateDecouplableTestNotification.Topology
        {
            get 
            {
                return m_topology;
            }            
        }
        /// <summary>
        /// Set-only companion to the explicit getter above; both use m_topology, so a value
        /// assigned here is what interface readers receive.
        /// </summary>
        public Topology Topology
        {
            set 
            {
                m_topology = value;
            }            
        }
        #endregion

        #region private data
        /// <summary>
        /// Assigned only by the public setter; until then it holds the default value of Topology.
        /// </summary>
        private Topology m_topology;
        #endregion private data

    }

    /// <summary>
    /// Marker type for DSn/PDH-only tests; its public constructor makes the protected base
    /// constructible through it.
    /// </summary>
    [Serializable]
    public class DbDsnPdhTestNotification : DbTestTemplateDecouplableTestNotification, IDbDsnPdhTestNotification
    {
        public DbDsnPdhTestNotification() 
        {}
    }

    /// <summary>
    /// Marker type for SONET/SDH-only tests, built the same way as the DSn/PDH notification.
    /// </summary>
    [Serializable]
    public class DbSonetSdhTestNotification : DbTestTemplateDecouplableTestNotification, IDbSonetSdhTestNotification
    {
        public DbSonetSdhTestNotification() 
        {}
    }
    
    [Serializable]
    public class DbSonetSdhDsnPdhTestNotification : DbTestTemplateDecouplableTestNotification, IDbSonetSdhDsnPdhTestNotification
    {
        /// <summary>
        /// Defaults the direction to Both, so a notification whose direction is never set reports
        /// SONET/SDH present on transmit and receive.
        /// </summary>
        public DbSonetSdhDsnPdhTestNotification() 
        {
            SonetSdhPresentInDirection = TransmissionDirection.Both;
        }

        #region IDbSonetSdhDsnPdhTestNotification members

        /// <summary>
        /// Read-write on the class, while IDbSonetSdhDsnPdhTestNotification exposes only the
        /// getter.
        /// </summary>
        public TransmissionDirection SonetSdhPresentInDirection
        {
            get { return m_sonetSdhPresentInDirection; }
            set { m_sonetSdhPresentInDirection = value; }
        }
        #endregion

        private TransmissionDirection m_sonetSdhPresentInDirection;
               
    }


    /// <summary>
    /// Derives directly from DbObject rather than the decouplable base, so it carries no Topology.
    /// </summary>
    [Serializable]
    public class DbNiCsuEmulationTestNotification : DbObject, IDbNiCsuEmulationTestNotification
    {
        /// <summary>
        /// Starts in ObjectState.Unsupported like the other notification types.
        /// </summary>
        public DbNiCsuEmulationTestNotification() : base(ObjectState.Unsupported)
        {}
    }



    /// <summary>
    /// Setup control for the combined template: it mixes in both DSn/PDH and SONET/SDH persistent
    /// settings, and its Tx and Rx browsers each expose both protocol layers.
    /// </summary>
    public interface ITTSonetSdhDsnPdhBertSetupCtrl : 
        ICtrlTestTemplateSetup,
        IDbTopologyCtrl,
        ITATopology,
        IClockSync,
        IFaultMonitoring,
        IDsnPdhPersistentSettings,
        ISonetSdhPersistentSettings,
        IBrowser
    {
        ITTSonetSdhDsnPdhBertFeatureBrowserTx   Tx { get; }
        ITTSonetSdhDsnPdhBertFeatureBrowserRx   Rx { get; }   
    }

    /// <summary>
    /// Same as the combined control minus IDsnPdhPersistentSettings, with browsers that offer
    /// SonetSdh but not DsnPdh.
    /// </summary>
    public interface ITTSonetSdhBertSetupCtrl : 
        ICtrlTestTemplateSetup,
        IDbTopologyCtrl,
        ITATopology,
        IClockSync,
        IFaultMonitoring,
        ISonetSdhPersistentSettings,
        IBrowser
    {
        ITTSonetSdhBertFeatureBrowserTx         Tx { get; }
        ITTSonetSdhBertFeatureBrowserRx         Rx { get; }   
    }

    /// <summary>
    /// Uses Main and Aux instead of Tx and Rx: Main gives a transmit and a receive browser, Aux
    /// only a receive browser.
    /// </summary>
    public interface ITTDsnPdhBertSetupCtrl : 
        ICtrlTestTemplateSetup,
        IDbTopologyCtrl,
        ITATopology, 
        IClockSync,
        IFaultMonitoring,
        IDsnPdhPersistentSettings,
        IBrowser
    {
        ITTDsnPdhBertFeatureBrowserMain     Main  { get; }   
        ITTDsnPdhBertFeatureBrowserAux      Aux   { get; }   
    }

    /// <summary>
    /// Has only the template setup and browser bases, without the topology, clock sync, fault
    /// monitoring or persistent-settings interfaces the BERT controls include.
    /// </summary>
    public interface ITTNiCsuEmulationSetupCtrl : 
        ICtrlTestTemplateSetup,
        IBrowser
    {
        ITTNiCsuEmulationFeatureBrowserTx   Tx { get; }   
        ITTNiCsuEmulationFeatureBrowserRx   Rx { get; }   
    }

    /// <summary>
    /// Each static property returns its private constant, so callers read the four distinct
    /// template identifiers without access to the constants themselves.
    /// </summary>
    public sealed class SonetSdhDsnPdhBertServices
    {      
        private const string SonetSdhDsnPdhBertID   = "TTSonetSdhDsnPdhBert"; 
        private const string SonetSdhBertID         = "TTSonetSdhBert"; 
        private const string DsnPdhBertID           = "TTDsnPdhBert";
        private const string NiCsuEmulationID       = "TTNiCsuEmulation";


        public static string TestTemplateSonetSdhDsnPdhBertID   => SonetSdhDsnPdhBertID;        
        public static string TestTemplateSonetSdhBertID         => SonetSdhBertID;        
        public static string TestTemplateDsnPdhBertID           => DsnPdhBertID;
        public static string TestTemplateNiCsuEmulationID       => NiCsuEmulationID;
    }


    /// <summary>
    /// Pairs a transmit and a receive browser under the Main side of the DSn/PDH template.
    /// </summary>
    public interface ITTDsnPdhBertFeatureBrowserMain : IBrowser
    {
        ITTDsnPdhBertFeatureBrowserTx   Tx                      { get; }
        ITTDsnPdhBertFeatureBrowserRx   Rx                      { get; }
   }

    /// <summary>
    /// The auxiliary side is receive-only, so it has no Tx browser.
    /// </summary>
    public interface ITTDsnPdhBertFeatureBrowserAux : IBrowser
    {
        ITTDsnPdhBertFeatureBrowserRx   Rx                      { get; }
    }

    public interface ITTDsnPdhBertFeatureBrowserTx : IBrowser
    {
        ITFConnectorBrowserTx           Connector               { get; }
        ITFInterfaceBrowserTx           Interface               { get; }
        ITFDsnPdhBrowserTx              DsnPdh                  { get; }
        ITFPatternBrowserTx             Pattern                 { get; }
        IDbObjectID                     ConnectorInterfaceInterconnectID { get; }
    }


    /// <summary>
    /// Adds SignalAutoDetect beyond the members of the matching Tx browser.
    /// </summary>
    public interface ITTDsnPdhBertFeatureBrowserRx : IBrowser
    {
        ITFConnectorBrowserRx           Connector               { get; }
        ITFInterfaceBrowserRx           Interface               { get; }
        ITFDsnPdhBrowserRx              DsnPdh                  { get; }
        ITFPatternBrowserRx             Pattern                 { get; }
        ITASignalAutoDetect             SignalAutoDetect        { get; }
        IDbObjectID                     ConnectorInterfaceInterconnectID { get; }
    }


    public interface ITTSonetSdhBertFeatureBrowserTx : IBrowser
    {
        ITFConnectorBrowserTx           Connector               { get; }
        ITFInterfaceBrowserTx           Interface               { get; }
        ITFSonetSdhBrowserTx            SonetSdh                { get; }
        ITFPatternBrowserTx             Pattern                 { get; }
        IDbObjectID                     ConnectorInterfaceInterconnectID { get; }
    }


    /// <summary>
    /// Unlike the DSn/PDH receive browser, this one has no SignalAutoDetect member.
    /// </summary>
    public interface ITTSonetSdhBertFeatureBrowserRx : IBrowser
    {
        ITFConnectorBrowserRx           Connector               { get; }
        ITFInterfaceBrowserRx           Interface               { get; }
        ITFSonetSdhBrowserRx            SonetSdh                { get; }
        ITFPatternBrowserRx             Pattern                 { get; }
        IDbObjectID                     ConnectorInterfaceInterconnectID { get; }
    }


    /// <summary>
    /// Exposes both SonetSdh and DsnPdh browsers in addition to connector, interface and pattern.
    /// </summary>
    public interface ITTSonetSdhDsnPdhBertFeatureBrowserTx : IBrowser
    {
        ITFConnectorBrowserTx           Connector               { get; }
        ITFInterfaceBrowserTx           Interface               { get; }
        ITFSonetSdhBrowserTx            SonetSdh                { get; }
        ITFDsnPdhBrowserTx              DsnPdh                  { get; }
        ITFPatternBrowserTx             Pattern                 { get; }
        IDbObjectID                     ConnectorInterfaceInterconnectID { get; }
    }


    /// <summary>
    /// Receive counterpart of the combined Tx browser, with the same feature set and no
    /// SignalAutoDetect.
    /// </summary>
    public interface ITTSonetSdhDsnPdhBertFeatureBrowserRx : IBrowser
    {
        ITFConnectorBrowserRx           Connector               { get; }
        ITFInterfaceBrowserRx           Interface               { get; }
        ITFSonetSdhBrowserRx            SonetSdh                { get; }
        ITFDsnPdhBrowserRx              DsnPdh                  { get; }
        ITFPatternBrowserRx             Pattern                 { get; }
        IDbObjectID                     ConnectorInterfaceInterconnectID { get; }
    }


    /// <summary>
    /// Has ExternalTimingTx and no Pattern browser, unlike the BERT transmit browsers.
    /// </summary>
    public interface ITTNiCsuEmulationFeatureBrowserTx: IBrowser
    {
        ITFConnectorBrowserTx           Connector               { get; }
        ITFInterfaceBrowserTx           Interface               { get; }
        ITFDsnPdhBrowserTx              DsnPdh                  { get; }
        ITAExternalTimingTx             ExternalTimingTx        { get; }
        IDbObjectID                     ConnectorInterfaceInterconnectID { get; }
    }


    /// <summary>
    /// Besides SignalAutoDetect, carries DsnPdhPersistentSettings and ExternalTimingRx, making it
    /// the widest receive browser in this namespace.
    /// </summary>
    public interface ITTNiCsuEmulationFeatureBrowserRx : IBrowser
    {
        ITFConnectorBrowserRx           Connector               { get; }
        ITFInterfaceBrowserRx           Interface               { get; }
        ITFDsnPdhBrowserRx              DsnPdh                  { get; }
        ITASignalAutoDetect             SignalAutoDetect        { get; }
        ITADsnPdhPersistentSettings     DsnPdhPersistentSettings{ get; }
        ITAExternalTimingRx             ExternalTimingRx        { get; }
        IDbObjectID                     ConnectorInterfaceInterconnectID { get; }
    }
        

    /// <summary>
    /// Read-only view of the notification's topology; writes go through the concrete class.
    /// </summary>
    public interface IDbTestTemplateDecouplableTestNotification: IDbObject
    {   
        Topology                        Topology                { get; }
    }
    
    public interface IDbDsnPdhTestNotification : IDbTestTemplateDecouplableTestNotification
    {
    }

    public interface IDbSonetSdhTestNotification : IDbTestTemplateDecouplableTestNotification
    {
    }

    /// <summary>
    /// The only notification interface that adds a member beyond Topology.
    /// </summary>
    public interface IDbSonetSdhDsnPdhTestNotification : IDbTestTemplateDecouplableTestNotification
    {
        TransmissionDirection           SonetSdhPresentInDirection  { get; }
    }


    /// <summary>
    /// Extends IDbObject directly, so it has no Topology member.
    /// </summary>
    public interface IDbNiCsuEmulationTestNotification : IDbObject
    {
    }
}
