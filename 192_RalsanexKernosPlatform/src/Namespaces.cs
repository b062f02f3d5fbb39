// Namespaces that files of this part import (Locking.cs, MutexMng.cs, RalleLixPlatformBus.cs,
// SysDefModel*Identifier.cs) without using any type from them.
namespace Ralsanex.Platform.Native { }
namespace Ralsanex.Kernos.Measurement { }
