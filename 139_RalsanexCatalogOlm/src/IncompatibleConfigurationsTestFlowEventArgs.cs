/*
 * Event data holding the collection of OlmTestConfiguration items judged invalid. The collection
 * is passed in once and exposed read-only, and the reference is stored as given without being
 * enumerated.
 */
using Ralsanex.Catalog.Olm.Models.TestConfiguration;
using System.Collections.Generic;
using System;

namespace Ralsanex.Catalog.Olm
{
    public class IncompatibleConfigurationsTestFlowEventArgs : EventArgs
    {

        public IncompatibleConfigurationsTestFlowEventArgs(IEnumerable<OlmTestConfiguration> invalidTestConfigs)
        {
            InvalidTestConfigs = invalidTestConfigs;
        }

        public IEnumerable<OlmTestConfiguration> InvalidTestConfigs { get; private set; }
    }
}
