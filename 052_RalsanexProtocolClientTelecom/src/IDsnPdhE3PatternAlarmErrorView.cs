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
    /// - E3 alarms and errors
    /// - pattern alarms and errors
    /// </summary>
    /// <remarks>
    /// This is a dynamic compiler generated interface and is
    /// dependent on the current panel and physical interface configuration.
    /// It is created via class statements in the File:
    /// Inst760x_TF5_PXI8133.DsnPdh.ClientGeneratorSource\Client\TFDSnPDhE3E1AlarmErrorsGenerator.cs
    /// It is also used in:
    /// File: Inst760x_TF5_PXI8133.DsnPdh.ClientGeneratorSource\Client\TFDSnPDhE3E1PatternAlarmErrorsGenerator.cs
    /// </remarks>
    public interface IDsnPdhE3PatternAlarmErrorView : IAlarmErrorView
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
        /// The E3 alarms and errors view.
        /// </summary>
        /// <remarks>
        /// Note the specific implementation changes depending on the panel type,
        /// For example for the PBX3750 panel see: Inst750_Telecom.DSnPDH\GeneratedSource\Client\PBX3750\DSn3750AlarmsErrorsView.cs
        /// For the Pbx3745 panel see: Inst750_Telecom.DSnPDH\GeneratedSource\Client\Pbx3745\DSn3745AlarmsErrorsView.cs
        /// It is created via class statements in the File:
        /// Inst760x_TF5_PXI8133.DsnPdh.ClientGeneratorSource\Client\TFDSnPDhE3AlarmErrorsGenerator.cs
        /// Its access to this view object is controlled by the ApplicationFramework.
        /// See interface: IE3AlarmsErrorsView
        /// </remarks>
        IE3AlarmsErrorsView E3AlarmsErrorsView { get; }
    }
}
