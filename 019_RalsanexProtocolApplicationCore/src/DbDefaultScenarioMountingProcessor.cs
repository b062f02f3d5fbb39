namespace Ralsanex.Protocol.Application.Core
{
    //////////////////////////////////////////////////////////////////////////
    using System.Collections.Generic;

    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Client.Framework.Types;
    using Ralsanex.Kernos.Framework.Core;

    //////////////////////////////////////////////////////////////////////////
    /// <summary>
    ///     Mounting processor for the default scenario.
    /// </summary>
    internal class DbDefaultScenarioMountingProcessor : DbObjectProcessor, IDbDefaultScenarioMountingProcessor
    {
        /// <summary>
        ///     The default scenario organization ID.
        /// </summary>
        private OrganizationID m_defaultScenarioID;

        /// <summary>
        ///     All scenarios that have a mounting processor.
        /// </summary>
        private readonly Dictionary<OrganizationID, IDbScenarioMountingProcessor> m_scenarios = new Dictionary<OrganizationID, IDbScenarioMountingProcessor>();

        //////////////////////////////////////////////////////////////////////////
        /// <summary>
        ///     Creates the default mounting processor.
        /// </summary>
        /// <param name="defaultScenarioOrganizationID">The scenario organization id.</param>
        public DbDefaultScenarioMountingProcessor(OrganizationID defaultScenarioOrganizationID)
        {
            // The default scenario ID is fixed for the lifetime of this processor; the scenario
            // itself must be added later through Add.
            Guard.ThrowIfParamNull(defaultScenarioOrganizationID, "defaultScenarioOrganizationID");
            m_defaultScenarioID = defaultScenarioOrganizationID;
        }

        //////////////////////////////////////////////////////////////////////////
        /// <summary>
        ///     Returns whether or not a scenario has been mounted.
        /// </summary>
        /// <param name="scenarioConfiguration">Specifies the scenario configuration.</param>
        /// <returns>Return if the default scenario is mounted.</returns>
        public bool IsMounted(IScenarioConfiguration scenarioConfiguration)
        {
            // Throws KeyNotFoundException if no processor was added for the default scenario ID,
            // and InvalidCastException if that processor is not IMountable.
            return ((IMountable)m_scenarios[m_defaultScenarioID]).IsMounted(scenarioConfiguration);
        }

        //////////////////////////////////////////////////////////////////////////
        /// <summary>
        ///     Mounts the specified scenario.
        /// </summary>
        public void Mount()
        {
            ((IMountable)m_scenarios[m_defaultScenarioID]).Mount();
        }

        //////////////////////////////////////////////////////////////////////////
        /// <summary>
        ///     Adds a mounting processor that corresponds to a scenario.
        /// </summary>
        /// <param name="organizationID">The id of the scenario.</param>
        /// <param name="mountingProcessor">The mounting processor.</param>
        public void Add(OrganizationID organizationID, IDbScenarioMountingProcessor mountingProcessor)
        {
            Guard.ThrowIfParamNull(organizationID, "organizationID");
            Guard.ThrowIfParamNull(mountingProcessor, "mountingProcessor");
            // Dictionary.Add throws on a duplicate ID, so a scenario can be registered only once
            // until it is removed.
            m_scenarios.Add(organizationID, mountingProcessor);
        }

        //////////////////////////////////////////////////////////////////////////
        /// <summary>
        ///     Removes a mounting processor of a certain ID.
        /// </summary>
        /// <param name="organizationID">The layer or scenario id.</param>
        public void Remove(OrganizationID organizationID)
        {
            // Removing an unknown ID does nothing; removing the default ID makes IsMounted and
            // Mount throw until it is added again.
            m_scenarios.Remove(organizationID);
        }
    }
}
