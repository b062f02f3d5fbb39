using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Client.Pattern
{
   /// <summary>
   /// Limited interface definition for Per Rx Lane pattern Alarm and Error Summary View Model Publishers
   /// that are supposed to provide their data towards pattern configuration and its dependent Views.
   /// </summary>
   public interface IPatternLanesAlarmErrorSummaryModelProvider : IModelProvider
   {
      /// <summary>
      /// Gets the pattern lane error alarm display setting model ID.
      /// </summary>
      IModelID PatternLanesErrorAlarmDisplaySelectorSettingID { get; }

      /// <summary>
      /// Gets the HMI pattern lanes pattern settings control interface.
      /// </summary>
      IDbLanesErrorAlarmDisplaySelectorSettingsCtrl PatternLanesErrorAlarmDisplaySelectorSettingOperation { get; }

      /// <summary>
      /// List of pattern rx lane alarm error summary models
      /// </summary>
      List<IPatternRxLaneAlarmErrorSummaryModelProvider> Lanes { get; }
   }
}
