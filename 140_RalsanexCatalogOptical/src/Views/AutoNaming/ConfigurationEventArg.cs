/*
 * Event arguments carrying a whole autonaming configuration list when the configurations change.
 */
using System;
using Ralsanex.Catalog.Optical.Model.AutoNaming;

namespace Ralsanex.Catalog.Optical.Views.AutoNaming
{
    public class ConfigurationEventArg : EventArgs
    {
        public AutoNamingCustomIDConfigurationList Configuration { get; set; }
    }
}
