// Namespaces the renderer files import without using a type from them; declared so that they exist.
namespace Ralsanex.Kernos.Common { }
namespace Ralsanex.Renderer.Theme { }
