// Namespaces that files import without using any type from them; they only have to exist.
namespace Ralsanex.Protocol.Interface.DatabaseTypes { }
namespace Ralsanex.Protocol.Instrument.DatabaseTypes.ExtendedTypes { }
namespace Ralsanex.Protocol.Instrument.DatabaseTypes.Serializer { }
