using System;
using Ralsanex.Protocol.Instrument.Def.Interop; 


using Ralsanex.Protocol.Instrument.Framework;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.Framework.Types;
using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using DbClientServices = Ralsanex.Protocol.Instrument.Database; 
using TestSetupClientServices = Ralsanex.Protocol.Instrument.Def.Interop.ClientServices.TestSetup; 
 
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using DbExtendedTypes = Ralsanex.Protocol.Instrument.DatabaseTypes.ExtendedTypes; 
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Framework = Ralsanex.Protocol.Instrument.Framework;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    /// <summary>
    /// A hierarchical container for all of the TestApp resources
    /// </summary>
    interface ITASonetSdhContainer : Ralsanex.Protocol.Instrument.Framework.TestSetup.ITestAppContainer, System.IDisposable
    , Framework.Database.ISaveAndLoadElement 
    , Framework.Database.IReportElement 
    {

        #region Properties

        /// <summary>
        /// Gets a reference to TARsTx resource
        /// </summary>
        TARsTx RsTx { get; }
        
        /// <summary>
        /// Gets a reference to TARsRx resource
        /// </summary>
        TARsRx RsRx { get; }
        
        /// <summary>
        /// Gets a reference to TAMsTx resource
        /// </summary>
        TAMsTx MsTx { get; }
        
        /// <summary>
        /// Gets a reference to TAMsRx resource
        /// </summary>
        TAMsRx MsRx { get; }
        
        /// <summary>
        /// Gets a reference to TAFgLoTx resource
        /// </summary>
        TAFgLoTx LoTx { get; }
        
        /// <summary>
        /// Gets a reference to TALoRx resource
        /// </summary>
        TALoRx LoRx { get; }
        
        /// <summary>
        /// Gets a reference to TALopOhGroup resource
        /// </summary>
        TALopOhGroup LopOhGroup { get; }
        
        /// <summary>
        /// Gets a reference to TAFgTu3Tx resource
        /// </summary>
        TAFgTu3Tx Tu3Tx { get; }
        
        /// <summary>
        /// Gets a reference to TATu3Rx resource
        /// </summary>
        TATu3Rx Tu3Rx { get; }
        
        /// <summary>
        /// Gets a reference to TATu3OhGroup resource
        /// </summary>
        TATu3OhGroup Tu3OhGroup { get; }
        
        /// <summary>
        /// Gets a reference to TATcmLoTx resource
        /// </summary>
        TATcmLoTx TcmLoTx { get; }
        
        /// <summary>
        /// Gets a reference to TATcmLoRx resource
        /// </summary>
        TATcmLoRx TcmLoRx { get; }
        
        /// <summary>
        /// Gets a reference to TAFgHoTx resource
        /// </summary>
        TAFgHoTx HoTx { get; }
        
        /// <summary>
        /// Gets a reference to TAHoRx resource
        /// </summary>
        TAHoRx HoRx { get; }
        
        /// <summary>
        /// Gets a reference to TAHoOhGroup resource
        /// </summary>
        TAHoOhGroup HoOhGroup { get; }
        
        /// <summary>
        /// Gets a reference to TATcmHoTx resource
        /// </summary>
        TATcmHoTx TcmHoTx { get; }
        
        /// <summary>
        /// Gets a reference to TATcmHoRx resource
        /// </summary>
        TATcmHoRx TcmHoRx { get; }
        
        #endregion
    }
}
