/*
 * Metadata subtype for this module that adds no members; its constructors only forward common
 * settings to Metadata or use its parameterless form.
 */
using System.Collections.Generic;
using Ralsanex.Mxp.Module.Common;


namespace Ralsanex.Mxp.Module.Fip
{
    public class FipMetadata : Metadata
    {
        public FipMetadata() { }
        public FipMetadata(Dictionary<string, string> commonSettings) : base(commonSettings) { }

        public FipMetadata(Dictionary<string, object> commonSettings, Dictionary<string, object> fipSettings) : base(commonSettings) { }
    }
}
