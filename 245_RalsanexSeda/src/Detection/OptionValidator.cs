namespace Ralsanex.Seda.Detection
{
    using System;

    /// <summary>
    /// This class is used to decide which option is enable or not for which modules
    /// </summary>
    internal static class OptionValidator
    {
        /// <summary>
        /// Tests whether a Option is available for the specified module name
        /// </summary>
        /// <param name="optionName">Name of the option</param>
        /// <param name="modelName">Name of the model</param>
        /// <returns>true if the option is available; otherwise false</returns>
        internal static bool IsOptionAvailable(string optionName, string modelName)
        {
            // An option name not listed here is available to every model.
            bool result = true;
            if (String.Equals(optionName, "IADV", StringComparison.OrdinalIgnoreCase) ||
                String.Equals(optionName, "IPRO", StringComparison.OrdinalIgnoreCase) ||
                String.Equals(optionName, "ILOOP", StringComparison.OrdinalIgnoreCase))
            {
                // These options are available to every instrument module except the MAX-710, MAX-730, OX1 and FTB-7x00 'D'
                String[] unsupportedModules = {  "FTBx-740C", "FTB-7200D", "FTB-7300D", "FTB-7400D", "FTB-7500E", "FTB-7600E",
                                                 "MAX-710", "MAX-730", "MAX-710B", "OX1-" };

                // Except the MAX-71xB, MAX-730B and MAX-730C 
                String[] supportedModules = { "MAX-715B", "MAX-720B", "MAX-730B", "MAX-720C", "MAX-730C", "MAX-720D", "MAX-730D" };

                // A supported prefix overrides an unsupported one. For example, "MAX-715B" matches
                // "MAX-710"... no, it passes because it is in the supported list, and "MAX-710B"
                // fails.
                result = !IsStartsWith(modelName, unsupportedModules) || IsStartsWith(modelName, supportedModules);

            }
            else if (String.Equals(optionName, "ICERT", StringComparison.OrdinalIgnoreCase))
            {
                String[] unsupportedModules = { "MAX-740C", "FTB-740C", "FTBx-740C" , "FTB-7200D", "FTB-7300D", "FTB-7400D", "FTB-7500E", "FTB-7600E", "MAX-710", "MAX-730", "OX1-"};
                String[] supportedModules = { "MAX-710B", "MAX-715B", "MAX-720B", "MAX-730B", "MAX-720C", "MAX-730C", "MAX-720D", "MAX-730D" };
                // Matching is by prefix, ignoring case, so "MAX-710" also covers "MAX-710B". That
                // is why "MAX-710B" is listed again as supported.
                result = !IsStartsWith(modelName, unsupportedModules) || IsStartsWith(modelName, supportedModules);
            }
            else if (String.Equals(optionName, "CWDM-8W", StringComparison.OrdinalIgnoreCase) || 
                String.Equals(optionName, "CWDM-18W", StringComparison.OrdinalIgnoreCase) || 
                String.Equals(optionName, "CWDM-10W", StringComparison.OrdinalIgnoreCase) ||
                String.Equals(optionName, "M-1310W", StringComparison.OrdinalIgnoreCase))
            {
                String[] supportedModules = { "MAX-740C-CW18", "FTB-740C-CW18", "FTBx-740C-CW18" };
                result = IsStartsWith(modelName, supportedModules);
            }
            else if (String.Equals(optionName, "IOCC", StringComparison.OrdinalIgnoreCase))
            {
                String[] supportedModules = { "MAX-740C-DWOCC", "FTB-740C-DWOCC", "FTBx-740C-DWOCC" };
                result = IsStartsWith(modelName, supportedModules);
            }
            else if (String.Equals(optionName, "PSWRD", StringComparison.OrdinalIgnoreCase))
            {
                // The prefix "FTB" also excludes "FTBx" models.
                String[] unsupportedModules = { "FTB", "MAX-710", "MAX-710B" };
                result = !IsStartsWith(modelName, unsupportedModules);
            }

            return result;
        }

        /// <summary>
        /// Helper function to determine the string starts with one of a string array
        /// </summary>
        /// <param name="value">The string to be tested</param>
        /// <param name="values">The string array to be used to do the tests against</param>
        /// <returns>True if the specified string starts with one of the specified strings</returns>
        private static bool IsStartsWith(String value, String[] values)
        {
            foreach (string val in values)
            {
                // A null modelName throws here, unless values is empty.
                if (value.StartsWith(val, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
