/*
 * Metadata subtype for the IOLM module whose constructors only forward to the base Metadata
 * constructors and add no members of their own.
 */
namespace Ralsanex.Mxp.Module.Iolm
{
    using Ralsanex.Mxp.Module.Common;
    using System.Collections.Generic;

    public class IolmMetadata : Metadata
    {
        public IolmMetadata() : base()
        {
        }

        public IolmMetadata(Dictionary<string, string> commonSettings) : base(commonSettings)
        {
        }

        public IolmMetadata(Dictionary<string, object> commonSettings, Dictionary<string, object> iolmSettings) : base(commonSettings)
        {
        }
    }
}
