using System.Collections.Generic;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Client.Pattern
{
   /// <summary>
   /// Per lane pattern unframed configuration page model provider interface
   /// </summary>
   public interface IPerLanePatternUnframedConfigurationPageModelProvider : IModelProvider
   {
      /// <summary>
      /// Gets the transmit pattern model Id.
      /// </summary>
      IModelID TxPatternID { get; }

      /// <summary>
      /// Sets or Gets the receive pattern model Id.
      /// </summary>
      IModelID RxPatternID { get; set; }

      /// <summary>
      /// Gets the transmit lane configuration model Id.
      /// </summary>
      IModelID TxPatternLaneConfigurationID { get; }

      /// <summary>
      /// Gets the receive lane configuration model Id.
      /// </summary>
      IModelID RxPatternLaneConfigurationID { get; }

      /// <summary>
      /// Gets the receive lane configuration operation interface.
      /// </summary>
      IDbPatternLaneControllerConfigurationCtrl RxPatternLaneConfigurationOperation { get; }

      /// <summary>
      /// Gets the transmit lane configuration operation interface.
      /// </summary>
      IDbPatternLaneControllerConfigurationCtrl TxPatternLaneConfigurationOperation { get; }

      /// <summary>
      /// Gets the List of RX pattern Ids.
      /// </summary>
      Dictionary<int, IModelID> RxPatternConfigurationID { get; }

      /// <summary>
      /// Gets the List of TX pattern Ids.
      /// </summary>
      Dictionary<int, IModelID> TxPatternConfigurationID { get; }

      /// <summary>
      /// Gets the List of RX configuration operation interfaces.
      /// </summary>
      Dictionary<int, IDbPatternConfigurationRxCtrl> RxPatternConfigurationOperation { get; }

      /// <summary>
      /// Gets the List of TX configuration operation interfaces.
      /// </summary>
      Dictionary<int, IDbPatternConfigurationTxCtrl> TxPatternConfigurationOperation { get; }
   }
}
