using System;

namespace Ralsanex.Protocol.Design.Sui
{
    /// <summary>
    /// Index used in hashtable 
    /// </summary>
    public enum DirectoriesIndex
    { 
        /// <summary>
        /// These values are used as keys in a hashtable, so renumbering them changes which
        /// directory each key finds.
        /// </summary>
        SCRIPT_DIRECTORY        = 0,
        PRNOUT_DIRECTORY        = 1,
        CONFIG_DIRECTORY        = 2
    }
}
