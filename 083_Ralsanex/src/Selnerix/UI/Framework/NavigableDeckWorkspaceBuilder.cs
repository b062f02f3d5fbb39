/*
 * Builds a DeckWorkspace with zone navigation switched on, handing it a zone activation manager
 * and a priority. The shorter constructors chain to the six-argument one, which always passes
 * BorderStyle.None. Only the seven-argument constructor lets the caller choose the border. The
 * manager can be replaced through the property after construction, and CreateView reads the field
 * at call time. The priority is fixed once the builder is built.
 */
#region USING STATEMENTS  
    using System;
    using System.Windows.Forms;

    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos.UI.Automation;
    using Ralsanex.Selnerix.Windows.Controls;
#endregion


namespace Ralsanex.Kernos.UI.Framework
{
	public class NavigableDeckWorkspaceBuilder : DeckWorkspaceBuilder
    {
        /// <summary>
        /// The manager is stored without a null check and passed unchanged to every DeckWorkspace
        /// this builder creates.
        /// </summary>
        private IZoneActivationManager m_zoneActivationManager;
        /// <summary>
        /// The priority is passed unchanged to the workspace, and no range is checked here.
        /// </summary>
        private int m_zonePriority;

        /// <summary>
        /// The shorter constructors fill in false, false and null, ending at the six-argument
        /// constructor.
        /// </summary>
        public NavigableDeckWorkspaceBuilder(ViewID ID,IZoneActivationManager zoneActivationManager, int zonePriority)
            :
            this(ID, zoneActivationManager, zonePriority,false, false, null)
        {
        }

        public NavigableDeckWorkspaceBuilder(ViewID ID, IZoneActivationManager zoneActivationManager, int zonePriority, bool keepAlive)
            :
            this(ID, zoneActivationManager, zonePriority, keepAlive, false, null)
        {
        }

        public NavigableDeckWorkspaceBuilder(ViewID ID, IZoneActivationManager zoneActivationManager, int zonePriority, bool keepAlive, bool rememberSelectedView)
            :
            this(ID, zoneActivationManager, zonePriority, keepAlive, rememberSelectedView, null)
        {
        }

        /// <summary>
        /// BorderStyle.None is passed explicitly here, unlike DeckWorkspaceBuilder's four-argument
        /// constructor, which leaves the border to the base default.
        /// </summary>
        public NavigableDeckWorkspaceBuilder(ViewID ID, IZoneActivationManager zoneActivationManager, int zonePriority, bool keepAlive, bool rememberSelectedView, object viewTag)
            :
            base(ID, keepAlive, rememberSelectedView, viewTag, BorderStyle.None)
        {
            m_zoneActivationManager = zoneActivationManager;
            m_zonePriority = zonePriority;
        }

        public NavigableDeckWorkspaceBuilder(ViewID ID, IZoneActivationManager zoneActivationManager, int zonePriority, bool keepAlive, bool rememberSelectedView, object viewTag, BorderStyle borderStyle)
            :
            base(ID, keepAlive, rememberSelectedView, viewTag, borderStyle)
        {
            m_zoneActivationManager = zoneActivationManager;
            m_zonePriority = zonePriority;
        }

        /// <summary>
        /// Gets/sets the zone activation manager for the navigable deck workspace.
        /// </summary>
        /// <returns></returns>
        public IZoneActivationManager ZoneActivationManager
        {
            get 
            {
                return m_zoneActivationManager; 
            }
            // A new manager applies only to views created after the change; views built earlier
            // were constructed with the previous reference.
            set 
            {
                m_zoneActivationManager = value; 
            }
        }

        /// <summary>
        /// The override does not call base.CreateView, because that would build a workspace without
        /// the manager and turn navigation off.
        /// </summary>
        public override T CreateView<T>()
        {
            DeckWorkspace result;

            result = new DeckWorkspace(this, m_zoneActivationManager, m_zonePriority);
            // Navigation is enabled before OnCreateView, so initialization sees it switched on.
            result.ZoneNavigationEnabled = true;
            result.OnCreateView(this.ViewID, ViewTag);
            
            // The cast happens after the workspace is fully initialized, so a failed cast still
            // leaves a created view behind.
            T castResult = result as T;

            if(castResult == null)
            {
                string message;
                
                message = string.Format("Cannot cast from {0} to {1}", typeof(DeckWorkspace).FullName, typeof(T).FullName);

                Guard.Throw(new InvalidCastException(message));
            }

            return castResult;
        }
    }
}
