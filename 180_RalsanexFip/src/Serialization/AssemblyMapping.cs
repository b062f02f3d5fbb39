/*
 * Pairs an old and a new version string in one value type.
 */
namespace Ralsanex.Fip.Serialization
{
    struct AssemblyMapping
    {
        public string NewVersion;
        public string OldVersion;
    }
}
