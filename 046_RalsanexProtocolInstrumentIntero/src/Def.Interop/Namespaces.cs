// Namespaces that files import (as aliases) without using any type from them; they only have to exist.
namespace Ralsanex.Protocol.Instrument.Def.Interop.ClientServices.TestSetup { }
namespace Ralsanex.Protocol.Instrument.TestSetup.Interop.Database { }
