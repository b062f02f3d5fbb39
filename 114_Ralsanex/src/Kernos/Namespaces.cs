// Namespaces of the Kernos library that 114's files import; they use no type of them here.
namespace Ralsanex.Kernos.Data
{
}

namespace Ralsanex.Kernos.Reflection
{
}
