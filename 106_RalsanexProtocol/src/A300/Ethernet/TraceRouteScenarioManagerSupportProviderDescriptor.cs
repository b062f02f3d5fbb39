/*
 * Describes the trace route scenario manager to the client framework. It supplies its name, its
 * installer, the single scenario support provider type it manages, and one Ftb1 UI presentation
 * descriptor backed by the manager UI installer.
 */
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.A300.Ethernet
{
    internal sealed class TraceRouteScenarioManagerSupportProviderDescriptor : ScenarioManagerSupportProviderDescriptor
    {
        protected override string Name
        {
            get { return "TraceRouteScenarioManager"; }
        }

        protected override IClientInstaller Installer
        {
            get 
            { 
                return m_installer; 
            }
        }

        protected override IList<Type> AssociatedScenarioSupportProviderTypes
        {
            get
            {
                // Lists the provider type rather than an instance, and a new list is built on each
                // read.
                return new List<Type>()
                {
                    typeof(TraceRouteScenarioSupportProvider)
                };
            }
        }

        protected override IList<IUnitPresentationSupportProviderDescriptor> AssociatedUnitPresentationSupportProvider
        {
            get
            {
                return new List<IUnitPresentationSupportProviderDescriptor>
                {
                    new UnitPresentationSupportProviderDescriptor<Application.Framework.IFtb1UIUnitPresentationSupportProvider>(
                        "TraceRouteScenarioManagerFtb1UI", m_ftb1UIInstaller)
                };
            }
        }


        /// <summary>
        /// Both installers are created with the descriptor and returned by every read, so any state
        /// held in them is shared across reads.
        /// </summary>
        private readonly IClientInstaller m_installer = new TraceRouteScenarioManagerInstaller();

        private readonly IClientInstaller m_ftb1UIInstaller = new TraceRouteScenarioManagerFtb1UIInstaller();

    }


}
