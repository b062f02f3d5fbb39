/*
 * Declares the factory contract for the SONET/SDH test feature. Beyond creating a feature for a
 * transmission direction, it maps RateType, HoType and LoType values to test canvas node ids and
 * exposes the lists of those values and of SonetSdhMapping. It also builds position utilities,
 * position comparers and Tx/Rx browsers. The browser methods take an existing ITestFeature, so a
 * caller obtains a feature first.
 */
using System.Collections;
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.Def.Interop; 


using Ralsanex.Protocol.Instrument.Framework;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.Framework.Types;
using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using DbClientServices = Ralsanex.Protocol.Instrument.Database; 
using TestSetupClientServices = Ralsanex.Protocol.Instrument.Def.Interop.ClientServices.TestSetup; 
 
using FrameworkTypes = Ralsanex.Protocol.Instrument.FrameworkTypes; 
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using DbExtendedTypes = Ralsanex.Protocol.Instrument.DatabaseTypes.ExtendedTypes; 
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
	/// <summary>
	/// TFSonetSdh Factory
	/// </summary>
	public interface ISonetSdhFactory : Ralsanex.Protocol.Instrument.Framework.TestSetup.ITestFeatureFactory
	{
		#region ITestFeatureFactory Methods
		/// <summary>
		/// Creates an uninitialized Test Feature.
		/// </summary>
		/// <param name="direction">Transmission direction</param>
		/// <returns>Test feature instance </returns>
		ITestFeature CreateTestFeatureInstance( FrameworkTypes.TestSetup.TransmissionDirection direction);
		#endregion

		/// <summary>
		/// Returns the test canvas node id for one RateType, HoType or LoType value.
		/// </summary>
		ITestCanvasNodeId RateNodeId(RateType rate);
		ITestCanvasNodeId HopNodeId(HoType ho);
		ITestCanvasNodeId LopNodeId(LoType lo);

		/// <summary>
		/// Getter-only, so callers cannot replace a list, though a List&lt;T&gt; they receive can
		/// still be modified.
		/// </summary>
		List<RateType> RateList { get;  }
		List<HoType> HopList { get; }
		List<LoType> LopList { get; }
		List<SonetSdhMapping> MappingList { get;  }

		/// <summary>
		/// Wraps the given Ho or Lo position container in its matching util type.
		/// </summary>
		TFSonetSdhHoPositionUtil CreateSonetSdhHoPositionController( TFSonetSdhHoPositionContainer dbObject );
		TFSonetSdhLoPositionUtil CreateSonetSdhLoPositionController( TFSonetSdhLoPositionContainer dbObject );
			
		/// <summary>
		/// Comparers for hashed collections such as Dictionary or HashSet keyed on position
		/// containers.
		/// </summary>
		IEqualityComparer<TFSonetSdhHoPositionContainer> CreateSonetSdhHoPositionComparer();
		IEqualityComparer<TFSonetSdhLoPositionContainer> CreateSonetSdhLoPositionComparer();

		/// <summary>
		/// Returns the Tx or Rx browser for the given feature, the same interface types that
		/// ITFSonetSdh exposes as BrowserTx and BrowserRx.
		/// </summary>
		ITFSonetSdhBrowserTx CreateTestFeatureBrowserTx( ITestFeature testFeature );
		ITFSonetSdhBrowserRx CreateTestFeatureBrowserRx( ITestFeature testFeature );
	}
}
