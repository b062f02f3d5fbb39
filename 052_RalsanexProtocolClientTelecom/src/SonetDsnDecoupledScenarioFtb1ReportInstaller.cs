using System.Diagnostics.CodeAnalysis;
using Castle.MicroKernel.Registration;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Specifies the installer of the application SonetDsnDecoupledScenario Ftb1 report installer.
    /// </summary>
    [CoverageExclude]
    internal sealed class SonetDsnDecoupledScenarioFtb1ReportInstaller : SonetDsnScenarioFtb1ReportInstaller
    {
        #region Methods

        #region Protected methods

        /// <summary>Installs the Sonet/SDH Dsn unit layout organizer.</summary>
        /// <param name="wc">The work context.</param>
        protected override void InstallSonetDsnLayoutOrganizer(IWorkContext wc)
        {   
            // For the decoupled variant, this swaps in its own layout organizer in place of the
            // base installer's step.
            wc.Container().Register(
                ApplicationWindsorRegistrationHelper.RegisterLayoutOrganizer<SonetDsnDecoupledScenarioReportLayoutOrganizer>());
        }

        /// <summary>Installs the Sonet/SDH Dsn report presentation model publisher.</summary>
        /// <param name="wc">The work context.</param>
        protected override void InstallSonetDsnModelPublisher(IWorkContext wc)
        {
            // The publisher is registered under the report presentation family, so it serves
            // report output and not the live unit views.
            wc.Container().Register(
                ApplicationWindsorRegistrationHelper.RegisterPresentationModelPublisher<SonetDsnDecoupledScenarioPresentationModelPublisher>(Application.Framework.Ftb1UnitPresentationGroupID.Report.Family));
        }
        #endregion // Protected methods

        #endregion // Methods
    }
}
