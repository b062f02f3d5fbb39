/*
 * Builds a DeckWorkspace with zone navigation switched off, passing keep-alive,
 * remember-selected-view, tag and an optional border style to the SingleViewWorkspaceBuilder base.
 * The shorter constructors chain to the four-argument one. CreateView constructs the workspace,
 * sets the flag, initializes it through OnCreateView, and only then casts it to the requested
 * type.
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
	public class DeckWorkspaceBuilder : SingleViewWorkspaceBuilder
    {
        /// <summary>
        /// The shorter constructors fill in false for keepAlive and rememberSelectedView and null
        /// for the tag.
        /// </summary>
        public DeckWorkspaceBuilder(ViewID ID)
            :
            this(ID, false, false, null)
        {
        }

        public DeckWorkspaceBuilder(ViewID ID, bool keepAlive)
            :
            this(ID, keepAlive, false, null)
        {
        }

        public DeckWorkspaceBuilder(ViewID ID, bool keepAlive, bool rememberSelectedView)
            :
            this(ID, keepAlive, rememberSelectedView, null)
        {
        }

        public DeckWorkspaceBuilder(ViewID ID, bool keepAlive, bool rememberSelectedView, object viewTag)
            :
            base(ID, keepAlive, rememberSelectedView, viewTag)
        {
        }

        /// <summary>
        /// This is the only constructor that forwards a border style; the others use the base
        /// constructor that takes none.
        /// </summary>
        public DeckWorkspaceBuilder(ViewID ID, bool keepAlive, bool rememberSelectedView, object viewTag, BorderStyle borderStyle)
            :
            base(ID, keepAlive, rememberSelectedView, viewTag, borderStyle)
        {
        }

        public override T CreateView<T>()
        {
            DeckWorkspace result;

            result = new DeckWorkspace(this);
            // The flag is set before OnCreateView runs, so it is already in place while the view
            // initializes.
            result.ZoneNavigationEnabled = false;
            result.OnCreateView(this.ViewID, ViewTag);
            
            T castResult = result as T;

            // The `as` cast yields null when DeckWorkspace is not assignable to T, and the message
            // names both types.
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
