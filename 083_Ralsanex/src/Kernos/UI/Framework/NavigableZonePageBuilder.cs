/*
 * Builds pages of type TPage, a NavigableZonePage with a parameterless constructor. It hands each
 * page the work context, plus a zone activation manager and a zone priority fixed when the builder
 * is constructed. CreateView configures a new page, lets the base builder initialise it, and calls
 * OnCreateView with the builder's ID and tag. It then returns the page cast to the requested view
 * type.
 */
using System;
using Ralsanex.Kernos.Framework.Core;

using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// Responsible for building instances of the specified ZonePage.
    /// </summary>
    public class NavigableZonePageBuilder<TPage> : PageBuilder<TPage>
                where TPage : NavigableZonePage, new()
    {
        /// <summary>
        /// Required non-null; the same manager instance is given to every page this builder
        /// creates.
        /// </summary>
        IZoneActivationManager m_zoneActivationManager;
        int m_zonePriority;

        /// <summary>
        /// The shorter overloads default keepAlive to false and viewTag to null.
        /// </summary>
        /// <summary>A page of zone priority 0.</summary>
        public NavigableZonePageBuilder(IWorkContext workContext, ViewID ID, IZoneActivationManager zoneActivationManager)
            : this(workContext, ID, zoneActivationManager, 0, false, null)
        {
        }

        public NavigableZonePageBuilder(IWorkContext workContext, ViewID ID, IZoneActivationManager zoneActivationManager, int zonePriority)
            : this(workContext, ID, zoneActivationManager, zonePriority, false, null)
        {
        }

        public NavigableZonePageBuilder(IWorkContext workContext, ViewID ID, IZoneActivationManager zoneActivationManager, int zonePriority, bool keepAlive)
            : this(workContext, ID, zoneActivationManager, zonePriority, keepAlive, null)
        {
        }

        /// <summary>
        /// Rejects a null zoneActivationManager through Guard before storing it; zonePriority is
        /// stored as given, with no range check.
        /// </summary>
        public NavigableZonePageBuilder(IWorkContext workContext, ViewID ID, IZoneActivationManager zoneActivationManager, int zonePriority, bool keepAlive, Object viewTag)
            : base(workContext, ID, keepAlive, viewTag)
        {
            Guard.ThrowIfParamNull(zoneActivationManager, "zoneActivationManager");

            m_zoneActivationManager = zoneActivationManager;
            m_zonePriority = zonePriority;
        }

        /// <summary>
        /// Each call makes a new page; base initialisation and OnCreateView run only after the work
        /// context and zone settings are assigned.
        /// </summary>
        public override T CreateView<T>()
        {
            TPage result = new TPage();

            // Configure the returned page.
            IPage resultAsIPage = result as IPage;
            resultAsIPage.SetWorkContext(this.WorkContext);
            result.ZonePriority = m_zonePriority;
            result.ZoneActivationManager = m_zoneActivationManager;

            base.OnInitializeView(result);
            result.OnCreateView(this.ViewID, this.ViewTag);

            // If TPage does not implement T the cast yields null, and an InvalidCastException
            // naming both type names is passed to Guard.Throw.
            T viewAsIView = result as T;

            if (viewAsIView == null)
            {
                string msg = String.Format("Cannot cast from {0} to {1}", typeof(TPage).FullName, typeof(T).FullName);
                Guard.Throw(new InvalidCastException(msg));
            }

            return viewAsIView;
        }
    }
}
