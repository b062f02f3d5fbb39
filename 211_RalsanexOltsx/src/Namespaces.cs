// Namespaces this part's files import and no part declares (instrument calibration, EEPROM, DSP and measuring
// libraries of the instrument side, and sub-namespaces of this part). The files use no type of them; declaring them
// lets those using directives compile.
namespace Ralsanex.Instruments { }
namespace Ralsanex.Kernos.Cal { }
namespace Ralsanex.Kernos.Dac { }
namespace Ralsanex.Kernos.Dfb { }
namespace Ralsanex.Kernos.Dsp { }
namespace Ralsanex.Kernos.Eep { }
namespace Ralsanex.Kernos.Eep.Dfb { }
namespace Ralsanex.Kernos.Instrument.PowerMeter { }
namespace Ralsanex.Kernos.Instrument.Pritalia930 { }
namespace Ralsanex.Kernos.Instrument.StabilitySource { }
namespace Ralsanex.Kernos.Measuring { }
namespace Ralsanex.Kernos.Measuring.Ons { }
namespace Ralsanex.Oltsx.Definitions { }
namespace Ralsanex.Services.Concordis { }
