/*
 * Adds no behaviour to the MVP report section builder. It only narrows the section type to a
 * report section container over TIFactoryProvider. Container sections therefore get the same
 * presenter creation, connection with input blocking, and release on destruction.
 */
using System;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Application.ModelViewPresenter
{
    /// <summary>
    /// Abstract <see cref="IApplicationReportSectionBuilder"/> class 
    /// which creates presenter <see cref="TPresenter"/>.
    /// </summary>
    /// <typeparam name="TReportSection">Type of build object.</typeparam>
    /// <typeparam name="TPresenter">Type of <see cref="IApplicationMvpPresenter"/>.</typeparam>
    /// <typeparam name="TModelProvider">Type of <see cref="IModelProvider"/>.</typeparam>
    /// <typeparam name="TIView">Type of <see cref="IApplicationMvpView"/>.</typeparam>
    internal class ApplicationMvpReportSectionContainerBuilder<TReportSection, TPresenter, TModelProvider, TIView, TIFactoryProvider>
        : ApplicationMvpReportSectionBuilder<TReportSection, TPresenter, TModelProvider, TIView>
        where TReportSection: class,IApplicationReportSectionContainer<TIFactoryProvider>, TIView,new()
        where TPresenter : class, IApplicationViewPresenter
        where TModelProvider : class, IModelProvider
        where TIView : class, IApplicationViewContent
        where TIFactoryProvider : class, IApplicationReportControlFactoryProvider
    {
        #region Constructors

        /// <summary>
        /// Passes string.Empty on, so the default TModelProvider registration is resolved.
        /// </summary>
        public ApplicationMvpReportSectionContainerBuilder(
            IWorkContext workContext,
            ViewID viewID,
            IUserInputBlocker userInputBlocker)
            : this(workContext, viewID, userInputBlocker, string.Empty)
        {
        }

        /// <summary>
        /// The base rejects a null modelProviderName; an empty one selects the default
        /// registration.
        /// </summary>
        public ApplicationMvpReportSectionContainerBuilder(
            IWorkContext workContext,
            ViewID viewID,
            IUserInputBlocker userInputBlocker,
            string modelProviderName)
            : base(workContext, viewID, userInputBlocker, modelProviderName)
        { }

        #endregion
    }
}
