// Namespaces that files of this library import but from which they use no type; declared here so
// that their using directives resolve.
namespace Ralsanex.Kernos.Instrument.Eeprom { }
namespace Ralsanex.Otdr.Events { }
namespace Ralsanex.Otdr.Instrument.Controller { }
namespace Ralsanex.Otdr.Instrument.Eeprom.Xml { }
namespace Ralsanex.Otdr.Instrument.Enhancements { }
namespace Ralsanex.Otdr.Instrument.Simulation { }
namespace Ralsanex.Otdr.SignalProcessing.SlopeFinders { }
