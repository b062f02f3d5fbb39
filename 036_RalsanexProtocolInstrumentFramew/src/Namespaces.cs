// Namespaces that files import without using any type from them; they only have to exist.
namespace Ralsanex.Protocol.CapabilitiesManagerTypes { }
