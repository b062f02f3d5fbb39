/*
 * Shared display strings: a placeholder for unavailable values and a separator between value and
 * unit.
 */
namespace Ralsanex.Kernos.UI.Plugin
{
    class Constant
    {                
        public const string UNKNOWN_VALUE = "---";
        public const string SPACE = " ";        
    }
}
