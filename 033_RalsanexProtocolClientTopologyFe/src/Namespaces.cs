// Namespaces this part's files import and no part declares; they only have to exist.
namespace Ralsanex.Protocol.Client.Framework.UiForm { }
namespace Ralsanex.Kernos.Integration.CastleWindsor { }
