/*
 * Holds one string constant that serves as an option identifier.
 */
using Ralsanex.Kernos;

namespace Ralsanex.Olm.Settings
{
    public class OptionsCompatibilities 
    {
        public const string CERTIFICATION_OPTION = "30B56C19-26EF-4C00-9ADA-EFF11DA8D6D8";
    }
}
