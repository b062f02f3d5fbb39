// Namespaces that files of this part import (Platform.cs, ViewModel.cs) without using any type from them.
namespace Ralsanex.Platform.Definitions.Data { }
namespace Ralsanex.Platform.Definitions.Device { }
