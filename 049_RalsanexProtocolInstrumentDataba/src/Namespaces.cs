// Namespace that 070's files import without using any type from it; it only has to exist.
namespace Ralsanex.Protocol.Instrument.Database.Commands { }
