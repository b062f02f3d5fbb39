/*
 * Scans the command-line arguments for the first one that starts with /scalingFactor:, comparing
 * case-insensitively, and parses the rest of it as a float. For example, /SCALINGFACTOR:1.5 yields
 * 1.5 and true.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.Kernos.UI.Framework
{
    public static class CommandLineParserHelper
    {

        private const string ScalingFactorArgumentIdentifier = "/scalingFactor:";

        public static bool GetInitialScalingFactor(List<string> args, out float initialScalingFactor)
        {
            string scalingArgument = args.Find((arg) =>
                {
                    if (!arg.StartsWith(CommandLineParserHelper.ScalingFactorArgumentIdentifier, StringComparison.OrdinalIgnoreCase))
                    {
                        return false;
                    }
                    return true;
                });
            if (!string.IsNullOrEmpty(scalingArgument))
            {
                String scalingStr = scalingArgument.Substring(CommandLineParserHelper.ScalingFactorArgumentIdentifier.Length);
                // float.Parse uses the current culture and throws when the text after the prefix
                // is empty or not a number, as with /scalingFactor: on its own.
                initialScalingFactor = float.Parse(scalingStr);
                return true;
            }
            else
            {
                initialScalingFactor = 1.0f; // 1.0f == 100% = natural size.
                return false;
            }
        }

    }
}
