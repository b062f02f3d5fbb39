/*
 * Registers the application director's UI components in the Castle Windsor container of a work
 * context. These are a layout organizer, two named import-and-export layout parameters, a report
 * adaptive content, the presentation model publisher and the shared resources object. The base
 * installer drives the steps through sealed overrides, and subclasses add their own registrations
 * only through OnApplicationInstall.
 */
namespace Ralsanex.Protocol.Application.Framework
{
    using Castle.MicroKernel.Registration;

    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Application.Core;

    [CoverageExcludeAttribute]
    public class ApplicationDirectorUIInstaller : ApplicationCoreDirectorUIInstaller
    {
        #region Composition values

        /// <summary>
        /// Component names that tell apart two registrations of the same service,
        /// IImportAndExportLayoutParam; a caller resolving that service picks the page type by
        /// naming one of these.
        /// </summary>
        public const string IMPORT_AND_EXPORT_SAVE_AN_LOAD = "ImportAndExportSaveAnLoad";
        public const string IMPORT_AND_EXPORT_REPORT = "ImportAndExportReport";

        #endregion

        public ApplicationDirectorUIInstaller()
            : 
            base(Ftb1UnitPresentationGroupID.UI)
        {
        }

        #region ApplicationCoreDirectorUIInstaller Members
        protected sealed override void OnAppCoreInstall(IWorkContext wc)
        {
            OnApplicationInstall(wc);
        }

        protected sealed override void InstallLayoutOrganizer(IWorkContext workContext)
        {
            workContext.Container().Register(new IRegistration[]
                                                 {
                                                     ApplicationWindsorRegistrationHelper.
                                                         RegisterLayoutOrganizer<ApplicationDirectorUILayoutOrganizer>
                                                         ()
                                                 });

            // Both registrations use ImportAndExportLayoutParam and differ only in the
            // ImportAndExportPageType value Windsor supplies to it: SaveAndLoad here, ReportPopups
            // below. The names must stay distinct, because Windsor rejects two components
            // registered under one name.
            workContext.Container().Register(new IRegistration[]
                                                 {
                                                     Component.For<IImportAndExportLayoutParam>().ImplementedBy<ImportAndExportLayoutParam>()
                                                         .Named(IMPORT_AND_EXPORT_SAVE_AN_LOAD)
                                                         .DependsOn(
                                                             Property.ForKey<ImportAndExportPageType>().Eq(
                                                                 ImportAndExportPageType.SaveAndLoad))
                                                 });
            
            workContext.Container().Register(new IRegistration[]
                                                 {
                                                     Component.For<IImportAndExportLayoutParam>().ImplementedBy<ImportAndExportLayoutParam>()
                                                         .Named(IMPORT_AND_EXPORT_REPORT)
                                                         .DependsOn(
                                                             Property.ForKey<ImportAndExportPageType>().Eq(
                                                                 ImportAndExportPageType.ReportPopups))
                                                 });
        }

        protected sealed override void InstallModelPublisher(IWorkContext workContext)
        {
            workContext.Container().Register(new IRegistration[]
                                                 {
                                                     ApplicationWindsorRegistrationHelper.RegisterAdaptiveContent
                                                     <GenerateReportAdaptiveContent>()
                                                 });

            // Ties the publisher to the UI group's family and gives it this installer's Resources
            // as its IApplicationCoreDirectorResourcesCtrl dependency, the same value registered
            // in InstallResources.
            workContext.Container().Register(new IRegistration[]
                                                 {
                                                     ApplicationWindsorRegistrationHelper.RegisterPresentationModelPublisher
                                                     <ApplicationDirectorPresentationModelPublisher>(Ftb1UnitPresentationGroupID.UI.Family)
                                                     .DependsOn(Property.ForKey
                                                                   <IApplicationCoreDirectorResourcesCtrl>().Eq
                                                                   (Resources))
                                                 });
        }

        protected sealed override void InstallResources(IWorkContext workContext)
        {
            // One instance is registered under three service types, so resolving any of them
            // yields the same resources object rather than a new one.
            workContext.Container().Register(new IRegistration[]
                                                 {
                                                     Component.For<IApplicationCoreDirectorResources,
                                                         IBaseApplicationCoreDirectorResources,
                                                         IApplicationCoreResources>().Instance(Resources as IApplicationCoreDirectorResources)
                                                 });
        }
        #endregion

        /// <summary>
        /// Empty by default; it runs from OnAppCoreInstall when the base installer calls that.
        /// </summary>
        protected virtual void OnApplicationInstall(IWorkContext wc)
        {
        }
    }
}
