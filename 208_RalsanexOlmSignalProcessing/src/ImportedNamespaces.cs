// Namespaces that files of this library import but from which they use no type; declared here so that their using
// directives resolve (an empty namespace of a referenced assembly is not seen).
namespace Ralsanex.Asn.Otdr { }
namespace Ralsanex.ExtensionMethods { }
namespace Ralsanex.Kernos.Acquisition { }
namespace Ralsanex.Kernos.BasicFunctions { }
namespace Ralsanex.Kernos.Configuration { }
namespace Ralsanex.Kernos.Configurations { }
namespace Ralsanex.Kernos.EmbeddedData { }
namespace Ralsanex.Kernos.Environment { }
namespace Ralsanex.Kernos.FileManagement { }
namespace Ralsanex.Kernos.Geometry { }
namespace Ralsanex.Kernos.Instrument.Olm { }
namespace Ralsanex.Kernos.MultiWavelength { }
namespace Ralsanex.Kernos.Optical.Analysis { }
namespace Ralsanex.Kernos.Physics { }
namespace Ralsanex.Kernos.Plan { }
namespace Ralsanex.Kernos.Round { }
namespace Ralsanex.Kernos.Signal.PostProcessing { }
namespace Ralsanex.Kernos.Signal.PreProcessing { }
namespace Ralsanex.Kernos.SignalProcessing { }
namespace Ralsanex.Kernos.Xml { }
namespace Ralsanex.Olm.BrdaCalculator { }
namespace Ralsanex.Olm.Configurations { }
namespace Ralsanex.Olm.Data { }
namespace Ralsanex.Olm.DataAccess { }
namespace Ralsanex.Olm.Domain { }
namespace Ralsanex.Olm.Monitoring.Data.OlmRules { }
namespace Ralsanex.Olm.Plugins.Interfaces { }
namespace Ralsanex.Olm.SignalProcessing.AutomatedAnalysis { }
namespace Ralsanex.Olm.SignalProcessing.Baseline { }
namespace Ralsanex.Olm.SignalProcessing.DataDictionary { }
namespace Ralsanex.Olm.SignalProcessing.Exceptions { }
namespace Ralsanex.Olm.SignalProcessing.FlowManagement { }
namespace Ralsanex.Olm.SignalProcessing.LinkResults { }
namespace Ralsanex.Olm.SignalProcessing.MaintenanceThreshold { }
namespace Ralsanex.Olm.SignalProcessing.MatchingEvents { }
namespace Ralsanex.Olm.SignalProcessing.Nulling { }
namespace Ralsanex.Olm.SignalProcessing.OldData { }
namespace Ralsanex.Olm.SignalProcessing.Tools { }
namespace Ralsanex.Olm.Validator { }
namespace Ralsanex.Otdr.Acquisition.Requests { }
namespace Ralsanex.Otdr.Analysis { }
namespace Ralsanex.Otdr.AsW { }
namespace Ralsanex.Otdr.Common { }
namespace Ralsanex.Otdr.Configurations { }
namespace Ralsanex.Otdr.Eventing { }
namespace Ralsanex.Otdr.Events { }
namespace Ralsanex.Otdr.Factory { }
namespace Ralsanex.Otdr.Fibers { }
namespace Ralsanex.Otdr.FileFormats.Dorlerex { }
namespace Ralsanex.Otdr.FileFormats.Iolm { }
namespace Ralsanex.Otdr.FileFormats.Telcordia { }
namespace Ralsanex.Otdr.FileFormats.Tests { }
namespace Ralsanex.Otdr.Initialization { }
namespace Ralsanex.Otdr.LevelComputation { }
namespace Ralsanex.Otdr.MultiWavelength { }
namespace Ralsanex.Otdr.Plan { }
namespace Ralsanex.Otdr.RawCurveProcessing { }
namespace Ralsanex.Otdr.Reports { }
namespace Ralsanex.Otdr.Sampling { }
namespace Ralsanex.Otdr.Settings { }
namespace Ralsanex.Otdr.SignalAnalysis { }
namespace Ralsanex.Otdr.SignalProcessing.Analysis { }
namespace Ralsanex.Otdr.SignalProcessing.Data { }
namespace Ralsanex.Otdr.SignalProcessing.IntrinsicLoss { }
namespace Ralsanex.Otdr.SignalProcessing.Monitoring { }
namespace Ralsanex.Otdr.SignalProcessing.Utils { }
namespace Ralsanex.Otdr.Test { }
namespace Ralsanex.Otdr.Tools { }
namespace Ralsanex.OtdrDllSim { }
namespace Ralsanex.OtdrInterface.Ols { }
namespace Ralsanex.Round { }

// Targets of using aliases in Monitoring/OlmNodeAnalysis.RdLossesAndHrdConflicts.cs that no part declares and that the file never uses.
namespace Ralsanex.Diagnostics { internal class Message { } }
namespace Ralsanex.Instruments { internal class MultiInstrumentDevice { } }
namespace Ralsanex.Maths { internal class Point { } internal class Segment { } internal class TransferFunction { } }
namespace Ralsanex.Otdr { internal class DoubleCollection { } internal class Int32Collection { } }
