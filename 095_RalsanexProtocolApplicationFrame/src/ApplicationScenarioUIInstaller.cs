/*
 * Registers the components a scenario UI application needs in the Castle Windsor container: a
 * shared UI layout, a layout parameter factory with two named parameters, and global injection
 * view helpers. It then lets a subclass add its own components. The sealed OnAppCoreInstall
 * registers everything and ends by calling OnApplicationInstall.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Framework.Types;
using Castle.MicroKernel.Registration;
using Ralsanex.Protocol.Application.ModelServices;
using Castle.Facilities.TypedFactory;

namespace Ralsanex.Protocol.Application.Framework
{
    /// <summary>
    /// allows to Install an Scenario UI application and specific types
    /// </summary>
    [CoverageExclude]
    public abstract class ApplicationScenarioUIInstaller: ApplicationCoreScenarioUIInstaller
    {
        /// <summary>
        /// Fixes the presentation group to the UI value for every subclass.
        /// </summary>
        protected ApplicationScenarioUIInstaller()
            : base(Ftb1UnitPresentationGroupID.UI)
        {

        }

        #region ApplicationCoreScenarioUIInstaller

        protected sealed override void OnAppCoreInstall(IWorkContext wc)
        {

            #region Registration RESULTS_PAGEFOLDER_ITEM_LAYOUTPARAM
            // Transient: each resolve of ISharedUILayout builds a new DefaultSharedUILayout.
            wc.Container().Register

                (
                    Component.For<ISharedUILayout>().ImplementedBy<DefaultSharedUILayout>().LifeStyle.Transient
                );

            // AsFactory makes Windsor's typed factory facility generate the factory
            // implementation, so that facility must already be in the container.
            wc.Container().Register
                (
                    Component.For<IPageFolderItemLayoutParamFactory>().AsFactory()
                );

            // Two components of the same type are told apart by name; the constants below are the
            // keys used to resolve each one, and a duplicate name would make Windsor reject the
            // registration.
            wc.Container().Register
                (

                  Component.For<PageFolderItemLayoutParam>()
                      .Named(RESULTS_PAGEFOLDER_ITEM_LAYOUTPARAM)
                );
            #endregion

            #region Registration FUNCTIONS_PAGEFOLDER_ITEM_LAYOUTPARAM
            wc.Container().Register

                (

                  Component.For<PageFolderItemLayoutParam>()
                      .Named(FUNCTIONS_PAGEFOLDER_ITEM_LAYOUTPARAM)
                );
            #endregion

            #region Global Injection subview provider param registration
            wc.Container().Register
                (
                    Component.For< IGlobalInjectionSubViewIdProviderLayoutParam>().Instance
                    ( 
                        new GlobalInjectionSubViewIdProviderLayoutParam()
                    )
                );
            #endregion

            #region Error Injection config ctrl Strip size sync registration
            // One instance is registered under both the setter and the getter interface, so a size
            // set through one is read through the other.
            IErrorInjectionConfigCtrlStripSizeSync sync = new ErrorInjectionConfigCtrlStripSizeSync();
            wc.Container().Register
                (
                    Component.For< IErrorInjectionConfigCtrlStripSizeSetterParam
                            , IErrorInjectionConfigCtrlStripSizeGetterParam>().Instance(sync)
                );
            #endregion

            #region Global Injection sub view accessor registration
            // With Windsor's default singleton lifestyle, both interfaces resolve to one shared
            // GlobalInjectionViewAccessor.
            wc.Container().Register
                (
                    Component.For<IGlobalInjectionViewAccessor, IGlobalInjectionViewSetter>()
                        .ImplementedBy<GlobalInjectionViewAccessor>()
                );
            #endregion

            // Runs after the registrations above, so for the same service these stay the default
            // components.
            OnApplicationInstall(wc);
        }

        protected virtual void OnApplicationInstall(IWorkContext wc)
        {
        }
        #endregion

        #region Public Constants
        /// <summary>
        /// Component names for the two layout parameter registrations above.
        /// </summary>
        public static string RESULTS_PAGEFOLDER_ITEM_LAYOUTPARAM = "ResultPageFolderItemLayoutParam";
        public static string FUNCTIONS_PAGEFOLDER_ITEM_LAYOUTPARAM = "FunctionPageFolderItemLayoutParam";
        #endregion
    }
}
