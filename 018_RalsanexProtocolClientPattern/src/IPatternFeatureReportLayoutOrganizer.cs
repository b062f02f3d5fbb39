using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Pattern
{
   /// <summary>
   /// Interface definition for pattern report organizer
   /// </summary>
   public interface IPatternFeatureReportLayoutOrganizer : IApplicationCoreReportLayoutOrganizer, ILayoutOrganizer, IActivable, IInitializable
   {
      /// <summary>
      /// Pattern transmitter or receiver configuration
      /// </summary>
      DirectionConfiguration DirectionConfiguration { set; }

      /// <summary>
      /// Gets or sets whether lane distribution is used
      /// </summary>
      bool IsDualRx { set; }

      /// <summary>
      /// Workspace ID where to load the alarm section
      /// </summary>
      ViewID AlarmsSectionWorkspaceID { set; }

      /// <summary>
      /// Workspace ID where to load the BERT error section
      /// </summary>
      ViewID ErrorsSectionWorkspaceID { set; }

      /// <summary>
      /// Pattern BERT alarm report
      /// </summary>
      uint BertAlarmReportPosition { set; }

      /// <summary>
      /// Pattern BERT error report section
      /// </summary>
      uint BertErrorReportPosition { set; }

      /// <summary>
      /// Workspace ID where to load the pattern BERT result section
      /// </summary>
      ViewID BertResultsSectionWorkspaceID { set; }

      /// <summary>
      /// Pattern BER result measurement section
      /// </summary>
      uint BertResultReportPosition { set; }

      /// <summary>
      /// Gets or sets the workspace ID the where view should be added
      /// </summary>
      ViewID SdtResultsSectionWorkspaceID { set; }

      /// <summary>
      /// SDT result section report position
      /// </summary>
      uint SdtResultReportPosition { set; }

      /// <summary>
      /// Workspace ID where to load the performance monitoring section
      /// </summary>
      ViewID PerformanceMonitoringSectionWorkspaceID { set; }

      /// <summary>
      /// Pattern performance monitoring report section
      /// </summary>
      uint PerformanceMonitoringReportPosition { set; }

       /// <summary>
      /// Workspace ID where to load the RTD section
      /// </summary>
      ViewID RoundTripDelaySectionWorkspaceID { set; }

      /// <summary>
      /// Round Trip Delay report section
      /// </summary>
      uint RoundTripDelayReportPosition { set; }
   }
}
