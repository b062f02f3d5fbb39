// Namespaces that 080's files import without using any type from them; they only have to exist.
namespace Ralsanex.Kernos.Framework.CastleWindsorIntegration { }
namespace Ralsanex.Protocol.Client.Framework.Attributes { }
namespace Ralsanex.Protocol.Client.Framework.Presentation { }
namespace Ralsanex.Protocol.Client.Framework.ServiceAccess { }
namespace Ralsanex.Protocol.Client.Framework.Services { }
