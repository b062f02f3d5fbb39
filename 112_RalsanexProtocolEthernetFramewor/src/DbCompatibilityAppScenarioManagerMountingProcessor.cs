/*
 * Mounting processor that does no model work of its own, since both connect hooks are empty. It
 * passes the three selection checks to at most one registered listener and allows every selection
 * change while no listener is registered. Through IActivable it keeps an activation flag and calls
 * overridable hooks that are empty here. A listener must be unregistered before another can be
 * registered.
 */
namespace Ralsanex.Protocol.Ethernet.Framework
{
	using Ralsanex.Kernos.Framework.Core;
	using Ralsanex.Protocol.Application.Core;
	using Ralsanex.Protocol.Application.ModelServices;
	using Ralsanex.Protocol.Client.Framework.Types;

	public class DbCompatibilityAppScenarioManagerMountingProcessor : DbScenarioManagerMountingProcessor<IDbCompatibilityAppScenarioManagerMountingDependenciesProvider>, IDbCompatibilityAppScenarioManagerMountingProcessor, IActivable
	{
		public DbCompatibilityAppScenarioManagerMountingProcessor( IModelDistributionManagerFactory modelDistributionManager ) : 
				base( modelDistributionManager)
		{}

		protected sealed override void OnConnectModels( IDbCompatibilityAppScenarioManagerMountingDependenciesProvider modelProvider )
		{}

		protected sealed override void OnDisconnectModels()
		{}

		/// <summary>
		/// With no listener, any sender may apply, select or deselect any target type; otherwise
		/// the listener alone decides, as in the next two checks.
		/// </summary>
		protected sealed override bool OnVerifyIfCanApplyCurrentSelection( OrganizationID senderId, UnitType targetType )
		{
			if ( m_selectionModelListener == null )
			{
				return true;
			}

			return m_selectionModelListener.VerifyIfCanApplyCurrentSelection( senderId, targetType );
		}

		protected sealed override bool OnVerifyIfCanSelect( OrganizationID senderId, UnitType targetType )
		{
			if ( m_selectionModelListener == null )
			{
				return true;
			}

			return m_selectionModelListener.VerifyIfCanSelect( senderId, targetType );
		}

		protected sealed override bool OnVerifyIfCanDeselect( OrganizationID senderId, UnitType targetType )
		{
			if ( m_selectionModelListener == null )
			{
				return true;
			}

			return m_selectionModelListener.VerifyIfCanDeselect( senderId, targetType );
		}

		#region IActivable

		void IActivable.Activate()
		{
			// The flag is set before OnActivate, so IsActivated already reads true while the hook
			// runs.
			m_isActivated = true;
			this.OnActivate();
		}

		void IActivable.Deactivate()
		{
			// Cleared before OnDeactivate, so an override sees the module as inactive.
			m_isActivated = false;
			this.OnDeactivate();
		}

		bool IActivable.IsActivated
		{
			get
			{
				return m_isActivated;
			}
		}

		/// <summary>
		/// 	Calls when the module is activated.
		/// </summary>
		protected virtual void OnActivate()
		{
		}

		/// <summary>
		/// 	Called when the module is deactivated.
		/// </summary>
		protected virtual void OnDeactivate()
		{
		}

		#endregion

		#region IDbCompatibilityAppScenarioManagerMountingProcessor

		void IDbCompatibilityAppScenarioManagerMountingProcessor.RegisterSelectionModelListener( ISelectionModelListener listener )
		{
			// Throws when a listener is already held, so registering a second one never silently
			// replaces the first.
			Guard.ThrowIfParamNotNull( m_selectionModelListener, "Can't register two listeners on a selection model.  Unregister the first one before registering the new one." );

			m_selectionModelListener = listener;
		}

		void IDbCompatibilityAppScenarioManagerMountingProcessor.UnregisterSelectionModelListener( ISelectionModelListener listener )
		{
			Guard.ThrowIfParamNull( m_selectionModelListener, "There's no listener registered" );
			// Unregistering needs the same instance that was registered, compared by reference;
			// any other listener throws an ArgumentException.
			Guard.ThrowIfFalse( listener == m_selectionModelListener, new System.ArgumentException( "Trying to unregister the wrong selection model listener" ) );

			m_selectionModelListener = null;
		}

		#endregion

		#region Members

		private bool m_isActivated = false;

		private ISelectionModelListener m_selectionModelListener;

		#endregion
	}
}
