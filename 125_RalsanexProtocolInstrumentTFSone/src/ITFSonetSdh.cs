using System;
using Ralsanex.Protocol.Instrument.Def.Interop; 


using Ralsanex.Protocol.Instrument.Framework;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.Framework.Types;
using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using Ralsanex.Protocol.Instrument.Framework.DataExchangeModelTypes;
using DbClientServices = Ralsanex.Protocol.Instrument.Database; 
using TestSetupClientServices = Ralsanex.Protocol.Instrument.Def.Interop.ClientServices.TestSetup; 
 
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using DbExtendedTypes = Ralsanex.Protocol.Instrument.DatabaseTypes.ExtendedTypes; 
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    /// <summary>
    /// Tx and Rx test feature/AdminData for SonetSdh
    /// </summary>
    public interface ITFSonetSdh : Ralsanex.Protocol.Instrument.Framework.TestSetup.ITestFeature
    , Framework.TestSetup.ITestSetupElement 
    , System.IDisposable
    , Framework.Database.ISaveAndLoadElement 
    {
        /// <summary>
        /// Gets the browser interface for the Tx direction of the test feature
        /// </summary>
        ITFSonetSdhBrowserTx BrowserTx { get;  }
        /// <summary>
        /// Gets the browser interface for the Rx direction of the test feature
        /// </summary>
        ITFSonetSdhBrowserRx BrowserRx { get;  }

		/// <summary>
		/// Set the NetworkLayer backlight as "Not Operational" for Sonet.
		/// </summary>
		bool SonetRateDisable { set; }
		/// <summary>
		/// Set the NetworkLayer backlight as "Not Operational" for Sdh.
		/// </summary>
		bool SdhRateDisable { set; }
	}
}
