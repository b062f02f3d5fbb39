// A namespace that files import without using any type from it. 027 declares it empty, and an
// empty namespace is not visible from a referenced assembly, so it is declared here too.
namespace Ralsanex.Protocol.Instrument.DatabaseTypes.Serializer { }
