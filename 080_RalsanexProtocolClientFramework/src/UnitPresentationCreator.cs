/*
 * Builds a unit presentation in the given work context. It installs the presentation's installer
 * and each supported feature's installer into the context's container, then resolves
 * IUnitPresentation from it. Ids nest: the presentation id is a child of the client unit id under
 * the presentation's name, and each feature id is a child of the presentation id under the
 * feature's name.
 */
namespace Ralsanex.Protocol.Client.Framework
{
    using Castle.Windsor;
    using Ralsanex.Kernos.Framework.Core;
    using Types;

    internal sealed class UnitPresentationCreator : IUnitPresentationCreator
	{
        #region Implementation of IUnitPresentationCreator
            public IUnitPresentation CreateUnitPresentation(IWorkContext unitPresentationWorkContext, OrganizationID clientUnitID, ISupportedUnitPresentation unitPresentation)
            {
                 OrganizationID unitPresentationID = new OrganizationID(clientUnitID, unitPresentation.Name);
                 // The installer must be an IUnitPresentationInstaller, or this cast throws
                 // InvalidCastException.
                 IUnitPresentationInstaller unitPresentationInstaller = (IUnitPresentationInstaller)unitPresentation.Installer;
                 // The id and work context are set before Install so the installer has both while
                 // it registers its components.
                 unitPresentationInstaller.SetOrganizationId(unitPresentationID);
                 unitPresentationInstaller.SetWorkContext(unitPresentationWorkContext);
                 unitPresentationWorkContext.Container().Install(unitPresentationInstaller);

                foreach (IFeaturePresentationInstaller featurePresentationInstaller in unitPresentation.SupportedFeatures)
                {
                    featurePresentationInstaller.SetOrganizationId(new OrganizationID(unitPresentationID, featurePresentationInstaller.FeatureName));
                    featurePresentationInstaller.SetWorkContext(unitPresentationWorkContext);
                    unitPresentationWorkContext.Container().Install(featurePresentationInstaller);
                }
                // Resolution comes after all feature installers have run, so their registrations
                // are in place when IUnitPresentation is built.
                return unitPresentationWorkContext.Container().Resolve<IUnitPresentation>();
            }
        #endregion
    }
}
