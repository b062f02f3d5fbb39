/*
 * Exposes instrument model names as static strings taken from invariant resources, for matching as
 * substrings through the IsModel extensions.
 */
using System;
using Ralsanex.Catalog.Optical.IO.RalleLix.Protocol.Instrument;
using Ralsanex.Otdr.Globalization.Properties;

namespace Ralsanex.Catalog.Olm
{
    /// <summary>
    /// Enum of instrument model.
    /// </summary>
    public class OlmInstrumentModelEnum
    {
        /// <summary>
        /// These fields are static but not readonly, so assigning one changes model matching for
        /// every later IsModel call in the process.
        /// </summary>
        public static String MODEL_730C = Resources.INVARIANT_MODEL_730C;
        public static String MODEL_735C = Resources.INVARIANT_MODEL_735C;
        public static String MODEL_730B = Resources.INVARIANT_MODEL_730B;
        public static String MODEL_730D = Resources.INVARIANT_MODEL_730D;
        public static String MODEL_730GV2 = Resources.INVARIANT_MODEL_730GV2; 
        public static String MAX_715B = Resources.INVARIANT_MAX_715B;
        public static String MODEL_715D = Resources.INVARIANT_MODEL_715D;
    }
}
