/*
 * Decides whether a named option may be offered for a given instrument model name. Option names
 * are matched case-insensitively against fixed groups, and each group has its own rule built on
 * case-insensitive prefix matches of the model name. Some groups block models that match a list of
 * prefixes unless an exception prefix also matches. Other groups allow only models that match a
 * list of prefixes. Any option name that fits no group, null included, is reported as available.
 */
using System;

namespace Ralsanex.Otdr.Detection
{
    /// <summary>
    /// Validator for option the frontend software can ask to the OTDR.
    /// </summary>
    internal static class OptionValidator
    {
        /// <summary>
        /// Returns true unless one of the branches below sets it to false. modelName is read only
        /// when optionName falls into a branch, and then a null modelName makes the prefix check
        /// throw.
        /// </summary>
        internal static bool IsOptionAvailable ( String optionName, String modelName )
        {
            bool ret = true;

            // IADV IPRO and ILOOP are not available on :
            // - Conventional products (which are based on X10Link)
            // - OX
            // - 71x
            // - 740C B/C/D
            if ( String.Equals ( optionName, @"IADV", StringComparison.OrdinalIgnoreCase ) || String.Equals ( optionName, @"IPRO", StringComparison.OrdinalIgnoreCase ) || String.Equals ( optionName, @"ILOOP", StringComparison.OrdinalIgnoreCase ) )
            {
                // Entries are prefixes, so "MAX-710" also matches "MAX-710B" and "MAX-730" also
                // matches "MAX-730B".
                string[] incompatibleList = new string[]
                {
                    @"FTBx-740C",
                    @"FTB-7200D",
                    @"FTB-7300D",
                    @"FTB-7400D",
                    @"FTB-7500E",
                    @"FTB-7600E",
                    @"MAX-710",
                    @"MAX-730",
                    @"MAX-710B",
                    @"OX1-"
                };
                string[] exception = new string[]
                {
                    @"MAX-715B",
                    @"MAX-720B",
                    @"MAX-730B",
                    @"MAX-720C",
                    @"MAX-730C",
                    @"MAX-720D",
                    @"MAX-730D"
                };
                // Blocked when an incompatible prefix matches, unless an exception prefix also
                // matches. For example, "MAX-730B" matches "MAX-730" but is rescued by "MAX-730B",
                // so the result is true. "MAX-710B" has no exception entry here, so the result is
                // false.
                ret = ( !IsStartsWith ( modelName, incompatibleList ) || IsStartsWith ( modelName, exception ) );

            }

            // ICERT
            else if ( String.Equals ( optionName, @"ICERT", StringComparison.OrdinalIgnoreCase ) )
            {
                // ICERT IADV IPRO and ILOOP are not available on :
                // - Conventional products (which are based on X10Link)
                // - OX
                // - 71x
                // However ICERT is also based on unsigned OLM programming
                // so it does not make sense to implement it for conventional products
                string[] incompatibleList = new string[]
                {
                    @"MAX-740C",
                    @"FTB-740C",
                    @"FTBx-740C",
                    @"FTB-7200D",
                    @"FTB-7300D",
                    @"FTB-7400D",
                    @"FTB-7500E",
                    @"FTB-7600E",
                    @"MAX-710",
                    @"MAX-730",
                    @"OX1-"
                };
                // Unlike the branch above, "MAX-710B" is listed as an exception here, so ICERT
                // stays available on it even though it matches "MAX-710".
                string[] exception = new string[]
                {
                    @"MAX-710B",
                    @"MAX-715B",
                    @"MAX-720B",
                    @"MAX-730B",
                    @"MAX-720C",
                    @"MAX-730C",
                    @"MAX-720D",
                    @"MAX-730D"
                };
                ret = ( !IsStartsWith ( modelName, incompatibleList ) || IsStartsWith ( modelName, exception ) );
            }

            // Deactivate Wavelenth option ( CWDM-xx ) on conventional models
            else if ( String.Equals ( optionName, @"CWDM-8W", StringComparison.OrdinalIgnoreCase )
                     || String.Equals ( optionName, @"CWDM-18W", StringComparison.OrdinalIgnoreCase )
                     || String.Equals ( optionName, @"CWDM-10W", StringComparison.OrdinalIgnoreCase )
                     || String.Equals ( optionName, @"M-1310W", StringComparison.OrdinalIgnoreCase ) )
            {
                string[] conventionalList = new string[]
                {
                    @"MAX-740C-CW18",
                    @"FTB-740C-CW18",
                    @"FTBx-740C-CW18"
                };

                // The rule is reversed here: the option is available only on matching models. For
                // example, "FTB-740C-CW18" gives true, while a bare "FTB-740C" gives false.
                ret = IsStartsWith ( modelName, conventionalList );
            }

            // Deactivate OCC option on conventional models
            else if ( String.Equals ( optionName, @"IOCC", StringComparison.OrdinalIgnoreCase ) )
            {
                string[] conventionalList = new string[]
                {
                    @"MAX-740C-DWOCC",
                    @"FTB-740C-DWOCC",
                    @"FTBx-740C-DWOCC"
                };

                ret = IsStartsWith ( modelName, conventionalList );
            }

            // Deactivate QUAD option on conventional models
            else if ( String.Equals ( optionName, @"QUAD", StringComparison.OrdinalIgnoreCase ) )
            {
                string[] conventionalList = new string[]
                {
                    @"MAX-720C-Q1",
                    @"FTB-720C-Q1",
                    @"FTBx-720C-Q1",
                    @"M-720C-Q1"
                };

                ret = IsStartsWith ( modelName, conventionalList );
            }

            return ret;
        }

        /// <summary>
        /// Returns true on the first prefix that value starts with, using a case-insensitive
        /// ordinal comparison. An empty array gives false.
        /// </summary>
        private static bool IsStartsWith ( string value, string[] values )
        {
            foreach ( string s in values )
            {
                if ( value.StartsWith ( s, StringComparison.OrdinalIgnoreCase ) )
                {
                    return true;
                }
            }
            return false;
        }
    }
}
