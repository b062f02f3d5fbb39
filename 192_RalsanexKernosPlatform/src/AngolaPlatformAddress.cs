/*
 * Declares an empty public class with no fields or members.
 */
using Ralsanex.Kernos.Platform;

namespace Ralsanex.Kernos.Platform
{
    public class AngolaPlatformAddress
    {
    }
}
