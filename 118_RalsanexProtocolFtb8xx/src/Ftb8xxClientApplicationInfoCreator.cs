/*
 * Reads a model-name switch from the command line, checks that it is only used in demo mode or
 * target simulation, and supplies the chosen model name as the argument for building the demo-mode
 * module manifest. Parsing stores whether the switch was present and which name applies.
 * Validation and manifest creation read those two properties, so they only reflect the command
 * line after parsing has run.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.IO.RalleLix;
using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Ftb8xx
{
    public sealed class Ftb8xxClientApplicationInfoCreator : LocalInProcApplicationInfoCreator<ILocalInProcClientApplicationInfo, LocalInProcClientApplicationInfo>
    {
        private const string ModelNameArgumentIdentifier = "/modelname:";

        private bool IsModelNameFlagPresent
        {
            get;
            set;
        }

        private string DemoModeModelName
        {
            get;
            set;
        }

        protected override void OnLocalInProcParseCommandLine(List<string> argList)
        {
            if (argList.Count > 0)
            {
                // Find returns the first argument that starts with "/modelname:" in any letter
                // case, or null when none does; only that first match is used.
                string modelName = argList.Find(arg =>
                {
                    if (arg.StartsWith(ModelNameArgumentIdentifier, StringComparison.OrdinalIgnoreCase) == false)
                    {
                        return false;
                    }

                    return true;
                });

                if (string.IsNullOrEmpty(modelName) == false)
                {
                    this.IsModelNameFlagPresent = true;

                    // Both sides are lowered before comparing, so matching ignores case. For
                    // "/MODELNAME:Ftb-880" the 11-character prefix is cut off, leaving "ftb-880",
                    // which selects "FTB-880".
                    string param = modelName.Substring(ModelNameArgumentIdentifier.Length).ToLower();

                    if (param.Equals("FTB-810G".ToLower()))
                    {
                        this.DemoModeModelName = "FTB-810G";
                    }
                    else if (param.Equals("FTB-810".ToLower()))
                    {
                        this.DemoModeModelName = "FTB-810";
                    }
                    else if (param.Equals("FTB-880".ToLower()))
                    {
                        this.DemoModeModelName = "FTB-880";
                    }
                    else
                    {
                        // Any other value, including an empty one such as "/modelname:" alone,
                        // raises an ArgumentException that quotes the lowered value.
                        Guard.Throw(new ArgumentException("Invalid ModelName: " + param));
                    }
                }
                else
                {
                    this.IsModelNameFlagPresent = false;
                    // Without the switch the demo model defaults to "FTB-810G", the same default
                    // used for an empty argument list.
                    this.DemoModeModelName = "FTB-810G";
                }
            }
            else
            {
                this.IsModelNameFlagPresent = false;
                this.DemoModeModelName = "FTB-810G";
            }
        }

        protected override void OnLocalInProcValidateCommandLineArgs(bool isDemoModeFlagPresent, bool isTargetSimulationFlagPresent, ReadOnlyCollection<Address> foundModuleAddresses)
        {
            // The condition reduces to this: either no model-name switch was given, or demo mode
            // or target simulation is on. A switch given with neither flag throws.
            Guard.ThrowIfFalse(this.IsModelNameFlagPresent == false ||
                                ((isDemoModeFlagPresent || isTargetSimulationFlagPresent) && this.IsModelNameFlagPresent),
                                new ArgumentException("The application cannot support a model name flag without being in either demo mode or target simulation!"));
        }

        protected override object GetDemoModeModuleManifestCreationArguments()
        {
            return this.DemoModeModelName;
        }
    }
}
