/*
 * Chooses a main-form configuration by matching the platform name reported by an
 * IPlatformDetector. It then copies that configuration's size, initial window state, title bar
 * style and status bar style into this instance. The constructor does this lookup once. An
 * unrecognised name is passed to Guard.Throw as an ApplicationException.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Kernos.UI.Framework.Configuration
{
    public class PlatformBasedMainFormConfiguration : MainFormConfiguration
    {
        /// <summary>
        /// Detection happens only during construction and the detector is not stored, so this
        /// instance keeps the values chosen at that moment.
        /// </summary>
        public PlatformBasedMainFormConfiguration(IPlatformDetector platformDetector) 
        {
            Initialize(platformDetector);
        }

        /// <summary>
        /// Each platform group's configuration comes from a protected virtual hook, so a subclass
        /// can return its own variant.
        /// </summary>
        protected virtual IMainFormConfiguration OnGetFtb500MainFormConfiguration()
        {
            return new Ftb500MainFormConfiguration();
        }


        protected virtual IMainFormConfiguration OnGetFtb200MainFormConfiguration()
        {
            return new Ftb200MainFormConfiguration();
        }


        protected virtual IMainFormConfiguration OnGetAxs300MainFormConfiguration()
        {
            return new Axs300MainFormConfiguration();
        }


        protected virtual IMainFormConfiguration OnGetPcPlatformMainFormConfiguration()
        {
            return new PcPlatformMainFormConfiguration();
        }

        private void Initialize(IPlatformDetector platformDetector)
        {
            IMainFormConfiguration configuration = GetPlatformSpecificConfiguration(platformDetector);
            // A null result arises only when no case matched and Guard.Throw returned, and then
            // the inherited values stay unchanged.
            if (configuration != null)
            {
                Size = configuration.Size;
                InitialMainFormWindowState = configuration.InitialMainFormWindowState;
                TitleBarStyle = configuration.TitleBarStyle;
                StatusBarStyle = configuration.StatusBarStyle;
            }
        }


        private IMainFormConfiguration GetPlatformSpecificConfiguration(IPlatformDetector platformDetector)
        {
            IMainFormConfiguration configuration = null;

            // Names are compared exactly and case-sensitively, so "ftb-500" would fall to the
            // default branch.
            switch (platformDetector.GetPlatformName())
            {
                case "FTB-500":
                {
                    configuration = OnGetFtb500MainFormConfiguration();
                    break;
                }

                // These three model names all share the FTB-200 configuration.
                case "FTB-150v2":
                case "FTB-200v2":
                case "OV-1000":
                {
                    configuration = OnGetFtb200MainFormConfiguration();
                    break;
                }

                case "AXS-300":
                {
                    configuration = OnGetAxs300MainFormConfiguration();
                    break;
                }

                case "PC Platform":
                {
                    configuration = OnGetPcPlatformMainFormConfiguration();
                    break;
                }

                default:
                {
                    global::Ralsanex.Kernos.Framework.Core.Guard.Throw(new ApplicationException("An unsupported or unexpected platform was detected!"));
                    break;
                }
            }

            return configuration;
        }
    }
}
