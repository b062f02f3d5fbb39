/*
 * Tracks one scenario mounting processor per organization ID and answers which organization has a
 * given scenario configuration mounted. It does this by asking each registered processor in turn.
 * Processors are added and removed by organization ID.
 */
using System.Collections.Generic;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.Core
{
    public class DbMountedScenarioFinderProcessor : DbObjectProcessor, IDbScenarioMountingProcessorContainerProcessor, IDbMountedScenarioFinderProcessor
    {
        #region Private Fields and Methods

        private readonly Dictionary<OrganizationID, IDbScenarioMountingProcessor> m_scenarios = new Dictionary<OrganizationID, IDbScenarioMountingProcessor>();
        
        #endregion

        #region IScenarioFinderProcessorContainer Implementation

        public OrganizationID GetMountedScenario(IScenarioConfiguration scenarioConfiguration)
        {
            
            // Returns the first match in dictionary enumeration order; each value is cast to
            // IMountable, so a processor not implementing it throws InvalidCastException.
            foreach (var keyValuePair in m_scenarios)            
                if (((IMountable)keyValuePair.Value).IsMounted(scenarioConfiguration))                
                    return keyValuePair.Key;

            // Null means no registered processor reports the configuration as mounted, including
            // when none are registered.
            return null;
        }
        #endregion

        #region IDbScenarioMountingProcessorContainerProcessor Implementation

        public void Add(OrganizationID organizationID, IDbScenarioMountingProcessor mountingProcessor)
        {
            Guard.ThrowIfParamNull(organizationID, "organizationID");
            Guard.ThrowIfParamNull(mountingProcessor, "mountingProcessor");

            // Dictionary.Add throws ArgumentException if this organization ID is already
            // registered.
            m_scenarios.Add(organizationID, mountingProcessor);
        }

        public void Remove(OrganizationID organizationID)
        {
            // Removing an unregistered ID just returns false, which is ignored.
            m_scenarios.Remove(organizationID);
        }

        #endregion
    }
}
