// Namespaces the part's files import that hold no type of their own.
namespace Ralsanex.FastReporter.Instrument.Controllers { }
