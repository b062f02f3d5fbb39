/*
 * Builds dialog pages of type TPage for a navigable zone and links each new page to a dirty
 * observer. The constructor keeps the zone manager and the observer and passes fixed arguments to
 * the base builder. CreateView makes a new page, gives it the work context and zone manager, lets
 * it run its creation logic, and attaches the observer. It then returns the page cast to the
 * requested type, or throws if that cast fails.
 */
using System;
using System.Globalization;
using Ralsanex.Kernos.Diagnostic;
using Ralsanex.Kernos.Diagnostic.Presenter;
using Ralsanex.Kernos.Diagnostic.Test;
using Ralsanex.Kernos.Framework;
using Ralsanex.Kernos.Framework.Configuration;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Framework.Data;
using Ralsanex.Kernos.Graphics;
using Ralsanex.Kernos.Helper;
using Ralsanex.Kernos.IO;
using Ralsanex.Kernos.Math.LinearAlgebra;
using Ralsanex.Kernos.Net;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Optical.Configuration;
using Ralsanex.Kernos.Optical.PowerMeter;
using Ralsanex.Kernos.Optical.PowerMeter.Test;
using Ralsanex.Kernos.Optical.PowerMeter.Test.Endoscope;
using Ralsanex.Kernos.Optical.VisualFaultLocator;
using Ralsanex.Kernos.Optical.Visualizer;
using Ralsanex.Kernos.Optical.Visualizer.Configuration;
using Ralsanex.Kernos.Optical.Visualizer.Test;
using Ralsanex.Kernos.Optical.VisualFaultLocator.Test;
using Ralsanex.Kernos.Plugin;
using Ralsanex.Kernos.Plugin.Configuration;
using Ralsanex.Kernos.Service;
using Ralsanex.Kernos.Service.Configuration;
using Ralsanex.Kernos.Service.Security;
using Ralsanex.Kernos.Service.Session;
using Ralsanex.Kernos.Service.Setup;
using Ralsanex.Kernos.Service.VFL;
using Ralsanex.Kernos.UI;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.UI.Framework.Diagnostics;
using Ralsanex.Kernos.UI.Framework.KeyboardShortcut;
using Ralsanex.Kernos.UI.Framework.Service;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.Windows.Forms;

using Ralsanex.Otdr;
using Ralsanex.Otdr.Configuration;
using Ralsanex.Otdr.F200.UI.Configuration;
using Ralsanex.Otdr.F200.UI.Presenter;
using Ralsanex.Otdr.F200.UI.Service;
using static Ralsanex.Otdr.FileConverter;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr.Windows.Forms;
using Ralsanex.Otdr.Windows.Forms.Wizard;

namespace Ralsanex.Otdr.F200.UI.View {
    /// <summary>
    /// Defines a Dialog page builder
    /// </summary>
    /// <typeparam name="TPage">The type of Page to build.</typeparam>
    [CLSCompliant(false)]
    public class DialogPageBuilder<TPage> : NavigableZonePageBuilder<TPage>
        where TPage : NavigableZonePage, IDirtyInformer, new() {

        #region Fields

        /// <summary>
        /// Passed to every page this builder creates, so they all report changes to the same
        /// observer.
        /// </summary>
        IDirtyObserver observer;
        IZoneActivationManager zoneManager;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new DialogPageBuilder instance
        /// </summary>
        /// <param name="workContext">The work context object</param>
        /// <param name="ID">The page ID</param>
        /// <param name="zoneManager">The zone managr</param>
        /// <param name="zonePriority">The zone priority</param>
        [CLSCompliant(false)]
        public DialogPageBuilder(IWorkContext workContext, ViewID ID, IZoneActivationManager zoneManager, int zonePriority, IDirtyObserver observer) :
            base(workContext, ID, zoneManager, zonePriority, true, null) {

            // Keep the parameters
            this.observer = observer;
            // Kept here as well as passed to the base class, so CreateView can assign it to each
            // page.
            this.zoneManager = zoneManager;

        }

        #endregion

        #region Methods

        /// <summary>
        /// Creates the view.
        /// </summary>
        /// <typeparam name="T">Must be the TPage type.</typeparam>
        /// <returns>The created view.</returns>
        public override T CreateView<T>() {

            // Create the view
            TPage view = new TPage();

            // Initialize the view
            IPage page = view;
            // The work context and zone manager are set before OnCreateView, so the page can use
            // them while it builds itself.
            page.SetWorkContext(WorkContext);
            view.ZoneActivationManager = zoneManager;
            view.OnCreateView(ViewID, ViewTag);
            // The observer is attached only after OnCreateView has run on the page.
            view.SetDirtyObserver(observer);

            // Cast the view and return to caller
            T viewCast = view as T;

            // Check that the cast went well
            if (viewCast == null) {
                // The message names both TPage and the requested type; the page already created
                // and initialized is not returned when the cast fails.
                string errorMessage = string.Format(CultureInfo.CurrentCulture,
                                                    OtdrExceptionMessages.UI_CastFailed,
                                                    typeof(TPage),
                                                    typeof(T));
                throw new InvalidCastException(errorMessage);
            }

            // Return the casted view
            return viewCast;
        }
        #endregion
    }
}
