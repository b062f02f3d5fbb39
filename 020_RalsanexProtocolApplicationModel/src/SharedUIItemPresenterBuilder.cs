/*
 * Manages the lifetime of a shared UI item's presenter. CreatePresenter resolves TPresenter from
 * the work context's container, passing the item as its TIView argument, and DestroyPresenter
 * releases it. Activate and Deactivate toggle an active flag. After any of these four calls, the
 * presenter's view is connected only while the item is showing and active, and subclasses then see
 * the same state through OnUpdatePresenterConnections. Callers must deactivate before destroying,
 * since destroy throws while the view is connected, and must not activate or deactivate twice in a
 * row.
 */
using System;
using System.Collections;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Application.ModelViewPresenter
{
	internal class SharedUIItemPresenterBuilder
		<TPresenter, TIView>
		: ISharedUIItemPresenterBuilder
		where TPresenter : class, IApplicationViewPresenter
		where TIView : class, IApplicationViewContent
	{
		private bool m_isActive;
		private bool m_itemIsShowing;
		private bool m_presenterIsConnectedToView;
		private IApplicationViewPresenter m_presenter;
		private ISharedUIItem m_sharedUiItem;
		protected IWorkContext WorkContext { get; private set; }

		internal SharedUIItemPresenterBuilder(IWorkContext workContext)
		{
			WorkContext = workContext;
		}

		void ISharedUIItemPresenterBuilder.CreatePresenter(ISharedUIItem sharedUiItem)
		{
			Guard.ThrowIfParamNull(sharedUiItem, "sharedUiItem");
			m_sharedUiItem = sharedUiItem;
			var arguments = CreatePresenterArguments();
			// The argument table carries the item under TIView plus whatever subclasses added
			// through OnCreatePresenterArguments.
			m_presenter = (IApplicationViewPresenter)WorkContext.Container().Resolve<TPresenter>(ApplicationBuilderHelper.ToArguments(arguments));
			m_itemIsShowing = true;
			UpdatePresenterConnections();
		}

		void ISharedUIItemPresenterBuilder.DestroyPresenter()
		{
			Guard.ThrowIfTrue(m_presenterIsConnectedToView,
				new ApplicationException(
					"Presenter should not be connected to view when destroying."));
			// Clearing the showing flag before the release lets subclasses see itemIsShowing false
			// and undo their own connections while the presenter still exists.
			m_itemIsShowing = false;
			UpdatePresenterConnections();
			m_sharedUiItem = null;
			WorkContext.Container().Release(m_presenter);
			m_presenter = null;
			OnSharedUIItemDestroyed();
		}

		void IActivable.Activate()
		{
			Guard.ThrowIfTrue(m_isActive,
				new ApplicationException(
					"Trying to activate a SharedUIItemPresenterBuilder that is already activated"));
			m_isActive = true;
			UpdatePresenterConnections();
		}

		void IActivable.Deactivate()
		{
			Guard.ThrowIfFalse(m_isActive,
				new ApplicationException(
					"Trying to deactivate a SharedUIItemPresenterBuilder that was not activated"));
			m_isActive = false;
			UpdatePresenterConnections();
		}

		bool IActivable.IsActivated
		{
			get
			{
				return m_isActive;
			}
		}

		/// <summary>
		/// Activate may run before CreatePresenter; showing is still false then, so no view call
		/// reaches the null presenter, and the view connects as soon as CreatePresenter sets
		/// showing.
		/// </summary>
		private void UpdatePresenterConnections()
		{
			if (m_itemIsShowing && m_isActive)
			{
				if (!m_presenterIsConnectedToView)
				{
					m_presenter.ConnectView();
					m_presenterIsConnectedToView = true;
				}
			}
			else if (m_presenterIsConnectedToView)
			{
				m_presenter.DisconnectView();
				m_presenterIsConnectedToView = false;
			}
			OnUpdatePresenterConnections(m_presenter, m_itemIsShowing, m_isActive);
		}

		private Hashtable CreatePresenterArguments()
		{
			Hashtable arguments = new Hashtable();
			ApplicationBuilderHelper.AddParameter<TPresenter>(ref arguments, typeof(TIView), m_sharedUiItem);
			OnCreatePresenterArguments(ref arguments);
			return arguments;
		}

		[CoverageExclude]
		protected virtual void OnUpdatePresenterConnections(
			IApplicationViewPresenter presenter, bool itemIsShowing, bool itemIsActive)
		{
		}

		[CoverageExclude]
		protected virtual void OnCreatePresenterArguments(ref Hashtable parameters)
		{
		}

		[CoverageExclude]
		protected virtual void OnSharedUIItemDestroyed()
		{
		}
	}
}
