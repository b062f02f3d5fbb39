using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.Topology;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Provides the application presenter with access to 
    /// the appropriate application control views for 
    /// a test that contains: 
    /// - DSN and PDH alarms and errors
    /// - E4, E3, E2 (Layer 2 and Layer 3), and E1 alarms and errors
    /// - pattern alarms and errors
    /// </summary>
    /// <remarks>
    /// This is a dynamic compiler generated interface and is
    /// dependent on the current panel and physical interface configuration.
    /// It is created via class statements in the File:
    /// Inst760x_TF5_PXI8133.DsnPdh.ClientGeneratorSource\Client\TFDSnPDhE4E3E2E1AlarmErrorsGenerator.cs
    /// It is also used in:
    /// File: Inst760x_TF5_PXI8133.DsnPdh.ClientGeneratorSource\Client\TFDSnPDhE4E3E2E1PatternAlarmErrorsGenerator.cs
    /// </remarks>
    public interface IDsnPdhE4E3E2E1PatternAlarmErrorView : IAlarmErrorView
    {
        /// <summary>
        /// The DSN and PDH alarms and errors view.
        /// </summary>
        /// <remarks>
        /// See interface: IInterfaceAlarmsErrorsView
        /// Note the specific implementation (Inst760x_TF5_PXI8133.Connectors)
        /// changes depending on the panel type.
        /// Its access to this view object is controlled by the ApplicationFramework.
        /// </remarks>
        IInterfaceAlarmsErrorsView InterfaceAlarmsErrorsView { get; }

        /// <summary>
        /// The pattern alarms and errors view.
        /// </summary>
        /// <remarks>See interface: IPatternSinglePortAlarmsErrorsView
        /// and its concrete implementation: PatternSinglePortAlarmsErrorsView
        /// as this is a test standard feature which 
        /// the framework expects to be there, independent of panel or
        /// physical interface configuration.
        /// </remarks>
        IPatternSinglePortAlarmsErrorsView PatternSinglePortAlarmsErrorsView { get; }

        /// <summary>
        /// The E4/E3/E2 alarms and errors view zoom in box.
        /// </summary>
        IE4E3E2AlarmsErrorsZoomInBoxView E4E3E2AlarmsErrorsZoomInBoxView { get; }

        /// <summary>
        /// The E1 alarms and errors view.
        /// </summary>
        IE1AlarmsErrorsView E1AlarmsErrorsView { get; }
    }
}
