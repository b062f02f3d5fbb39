/*
 * Connects .NET event handlers to a COM object's connection point. The object passed to the
 * constructor is held as a connection point container, and the first add_ call looks up one
 * connection point through Init. Every add_ accessor creates its own sink helper, advises it on
 * that connection point, stores the returned cookie and the handler in the helper, and appends it
 * to a shared list. Every remove_ accessor finds the first helper whose field for that event
 * equals the handler, drops it from the list and unadvises its cookie. When it was the only helper
 * left, the connection point is released and both fields are reset to null, so a later add_ starts
 * over through Init. All accessors lock on this instance.
 */
using System;

namespace Ralsanex.Kernos.Plc.Plc.Interop
{
	/// <summary>
	/// Kernos.Plc._IBasicPlatformEvents_EventProvider のインターフェイス変換を行うラッパー クラスです。
	/// </summary>
	internal sealed partial class _IBasicPlatformEvents_EventProvider : _IBasicPlatformEvents_Event, IDisposable
	{
		/// <summary>
		/// Set once by the constructor and kept for the life of the object. Init asks it for the
		/// connection point again each time the connection is rebuilt after the last handler was
		/// removed.
		/// </summary>
		private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// Holds one sink helper per registered handler across all event kinds, in the order they
		/// were added. It is null before the first add_ and again after the last helper is removed,
		/// so readers must check for null, as the remove_ accessors do.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// Null means no connection is active. The add_ accessors test this field, not the list, to
		/// decide whether to call Init.
		/// </summary>
		private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// 変換ラッパー クラスのコンストラクタです。
		/// </summary>
		public _IBasicPlatformEvents_EventProvider( object container )
		{
			// The cast runs at construction, so an object that does not implement the container
			// interface fails here with InvalidCastException rather than on the first add_.
			m_ConnectionPointContainer = (System.Runtime.InteropServices.UCOMIConnectionPointContainer)container;
		}
		
		/// <summary>
		/// 変換ラッパー クラスの初期化処理を行います。
		/// </summary>
		private void Init()
		{
			// Called only from add_ accessors while holding the lock, and only when
			// m_ConnectionPoint is null. It replaces both the connection point and the list
			// together.
			System.Runtime.InteropServices.UCOMIConnectionPoint tempConnectionPoint = null;
			// The sixteen bytes form the interface identifier that FindConnectionPoint uses to
			// select which of the container's connection points to return.
			System.Guid tempGuid = new System.Guid(new byte[] { 
																  0xf7, 0xf7, 0x2e, 0x4, 0x2b, 0x83, 0x77, 0x49,
																  0x9d, 0xf3, 0xeb, 0xf8, 0xc0, 0xcc, 0x83, 0x68 } );
			m_ConnectionPointContainer.FindConnectionPoint(ref tempGuid, out tempConnectionPoint);
			m_ConnectionPoint = (System.Runtime.InteropServices.UCOMIConnectionPoint)tempConnectionPoint;
			// A fresh empty list is made together with the new connection point, so the list is
			// non-null exactly while the connection point is non-null.
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		/// <summary>
		/// イベント ハンドラの設定を行います。
		/// </summary>
		/// <param name="newHandler">イベント ハンドラの実装をもつデリゲート</param>
		public void add_OnRunningAppCountChanged(_IBasicPlatformEvents_OnRunningAppCountChangedEventHandler newHandler)
		{
			// Entering the lock before the try means the finally runs Exit only once Enter has
			// succeeded. Every accessor uses this same lock object, so adds and removes for
			// different events are serialized as well.
			System.Threading.Monitor.Enter( this );
			
			try
			{
				// Connects lazily on the first registration, or on the first registration after
				// the last handler was removed and the connection was released.
				if( m_ConnectionPoint == null )
				{
					Init();
				}
				// A separate helper and a separate Advise are used for each handler. Registering
				// the same delegate twice therefore yields two helpers with two cookies, and each
				// remove_ call takes away only one of them.
				_IBasicPlatformEvents_SinkHelper tempSinkHelper = new _IBasicPlatformEvents_SinkHelper();
				int tempCookie = 0;
				// If Advise throws, the exception passes through the finally and the helper is
				// never added to the list.
				m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
				// The cookie is kept so that remove_ can pass it to Unadvise later. It is the only
				// link between this helper and its COM subscription.
				tempSinkHelper.m_dwCookie = tempCookie;
				// Only this one delegate field is set on the helper; its fields for the other
				// events stay null, which lets remove_ accessors for other events skip it.
				tempSinkHelper.m_OnRunningAppCountChangedDelegate = newHandler;
				m_aEventSinkHelpers.Add(tempSinkHelper);
			}
			finally
			{
				System.Threading.Monitor.Exit( this );
			}

		}

		/// <summary>
		/// イベント ハンドラの削除を行います。
		/// </summary>
		/// <param name="oldHandler">イベント ハンドラの実装をもつデリゲート</param>
		public void remove_OnRunningAppCountChanged(_IBasicPlatformEvents_OnRunningAppCountChangedEventHandler oldHandler)
		{
			System.Threading.Monitor.Enter( this );

			try
			{
				// A null list means nothing is registered. In that case tempCount becomes 0, the
				// loop does not run, and removing a handler does nothing and raises no error. The
				// same happens when no helper matches.
				int tempCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				for( int tempIndex = 0; tempIndex < tempCount; tempIndex++ )
				{
					_IBasicPlatformEvents_SinkHelper tempSinkHelper = (_IBasicPlatformEvents_SinkHelper)m_aEventSinkHelpers[tempIndex];
					// The null check skips helpers registered for other events. Equals compares
					// delegates by target and method, so a new delegate built from the same method
					// and object still matches.
					if (tempSinkHelper.m_OnRunningAppCountChangedDelegate != null && tempSinkHelper.m_OnRunningAppCountChangedDelegate.Equals(oldHandler) == true)
					{
						// The helper leaves the list before Unadvise. The loop breaks right after,
						// so the index shift caused by RemoveAt never affects the iteration.
						m_aEventSinkHelpers.RemoveAt(tempIndex);
						
						m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
						
						// tempCount is the count taken before RemoveAt, and it spans helpers of
						// every event kind. For example, with one OnSleep and one OnWakeUp handler
						// registered, tempCount is 2 when the first is removed, so the connection
						// stays. Removing the remaining one sees tempCount 1 and releases it.
						if (tempCount <= 1)
						{
							// ReleaseComObject drops the runtime callable wrapper's reference to
							// the connection point. Nulling both fields afterwards makes the next
							// add_ go through Init again.
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						// Only the first matching helper is removed per call, even when the same
						// handler was added more than once.
						break;
					}
				}
				
			}
			finally
			{
				System.Threading.Monitor.Exit( this );
			}
		}

		/// <summary>
		/// イベント ハンドラの設定を行います。
		/// </summary>
		/// <param name="newHandler">イベント ハンドラの実装をもつデリゲート</param>
		public void add_OnPlatformUsageModeChanged(_IBasicPlatformEvents_OnPlatformUsageModeChangedEventHandler newHandler)
		{
			// This accessor follows the same sequence as the other add_ accessors: lock, lazy
			// Init, Advise, store cookie and delegate, then append.
			System.Threading.Monitor.Enter( this );
			
			try
			{
				if( m_ConnectionPoint == null )
				{
					Init();
				}
				_IBasicPlatformEvents_SinkHelper tempSinkHelper = new _IBasicPlatformEvents_SinkHelper();
				int tempCookie = 0;
				// Each call subscribes a new helper, so the container sees one advise per
				// registered handler, not one per event kind.
				m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
				tempSinkHelper.m_dwCookie = tempCookie;
				tempSinkHelper.m_OnPlatformUsageModeChangedDelegate = newHandler;
				m_aEventSinkHelpers.Add(tempSinkHelper);
			}
			finally
			{
				System.Threading.Monitor.Exit( this );
			}

		}

		/// <summary>
		/// イベント ハンドラの削除を行います。
		/// </summary>
		/// <param name="oldHandler">イベント ハンドラの実装をもつデリゲート</param>
		public void remove_OnPlatformUsageModeChanged(_IBasicPlatformEvents_OnPlatformUsageModeChangedEventHandler oldHandler)
		{
			System.Threading.Monitor.Enter( this );

			try
			{
				int tempCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				for( int tempIndex = 0; tempIndex < tempCount; tempIndex++ )
				{
					_IBasicPlatformEvents_SinkHelper tempSinkHelper = (_IBasicPlatformEvents_SinkHelper)m_aEventSinkHelpers[tempIndex];
					// Only helpers created by add_OnPlatformUsageModeChanged have this field set,
					// so the check passes only for them.
					if (tempSinkHelper.m_OnPlatformUsageModeChangedDelegate != null && tempSinkHelper.m_OnPlatformUsageModeChangedDelegate.Equals(oldHandler) == true)
					{
						m_aEventSinkHelpers.RemoveAt(tempIndex);
						
						m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
						
						// The count covers all helpers, so a connection point first created by an
						// add_ for another event can be released here.
						if (tempCount <= 1)
						{
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
				
			}
			finally
			{
				System.Threading.Monitor.Exit( this );
			}
		}

		/// <summary>
		/// イベント ハンドラの設定を行います。
		/// </summary>
		/// <param name="newHandler">イベント ハンドラの実装をもつデリゲート</param>
		public void add_OnCloseDenied(_IBasicPlatformEvents_OnCloseDeniedEventHandler newHandler)
		{
			// The lock is taken on this instance, which is the same object the other accessors
			// lock on.
			System.Threading.Monitor.Enter( this );
			
			try
			{
				if( m_ConnectionPoint == null )
				{
					Init();
				}
				_IBasicPlatformEvents_SinkHelper tempSinkHelper = new _IBasicPlatformEvents_SinkHelper();
				int tempCookie = 0;
				// The out cookie starts at 0 and is overwritten by Advise before it is stored.
				m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
				tempSinkHelper.m_dwCookie = tempCookie;
				tempSinkHelper.m_OnCloseDeniedDelegate = newHandler;
				m_aEventSinkHelpers.Add(tempSinkHelper);
			}
			finally
			{
				System.Threading.Monitor.Exit( this );
			}

		}

		/// <summary>
		/// イベント ハンドラの削除を行います。
		/// </summary>
		/// <param name="oldHandler">イベント ハンドラの実装をもつデリゲート</param>
		public void remove_OnCloseDenied(_IBasicPlatformEvents_OnCloseDeniedEventHandler oldHandler)
		{
			System.Threading.Monitor.Enter( this );

			try
			{
				// tempCount is read once, before the loop. This is correct only because the loop
				// stops at the first RemoveAt.
				int tempCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				for( int tempIndex = 0; tempIndex < tempCount; tempIndex++ )
				{
					_IBasicPlatformEvents_SinkHelper tempSinkHelper = (_IBasicPlatformEvents_SinkHelper)m_aEventSinkHelpers[tempIndex];
					if (tempSinkHelper.m_OnCloseDeniedDelegate != null && tempSinkHelper.m_OnCloseDeniedDelegate.Equals(oldHandler) == true)
					{
						m_aEventSinkHelpers.RemoveAt(tempIndex);
						
						m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
						
						// If other handlers of any event remain, the connection point and the list
						// are kept.
						if (tempCount <= 1)
						{
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
				
			}
			finally
			{
				System.Threading.Monitor.Exit( this );
			}
		}

		/// <summary>
		/// イベント ハンドラの設定を行います。
		/// </summary>
		/// <param name="newHandler">イベント ハンドラの実装をもつデリゲート</param>
		public void add_OnWaitForCloseProgress(_IBasicPlatformEvents_OnWaitForCloseProgressEventHandler newHandler)
		{
			// Registration changes the shared list and may create the connection point, so it
			// happens entirely inside the lock.
			System.Threading.Monitor.Enter( this );
			
			try
			{
				if( m_ConnectionPoint == null )
				{
					Init();
				}
				_IBasicPlatformEvents_SinkHelper tempSinkHelper = new _IBasicPlatformEvents_SinkHelper();
				int tempCookie = 0;
				m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
				tempSinkHelper.m_dwCookie = tempCookie;
				// The delegate is stored after Advise returns, and the helper joins the list only
				// then.
				tempSinkHelper.m_OnWaitForCloseProgressDelegate = newHandler;
				m_aEventSinkHelpers.Add(tempSinkHelper);
			}
			finally
			{
				System.Threading.Monitor.Exit( this );
			}

		}

		/// <summary>
		/// イベント ハンドラの削除を行います。
		/// </summary>
		/// <param name="oldHandler">イベント ハンドラの実装をもつデリゲート</param>
		public void remove_OnWaitForCloseProgress(_IBasicPlatformEvents_OnWaitForCloseProgressEventHandler oldHandler)
		{
			System.Threading.Monitor.Enter( this );

			try
			{
				int tempCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				for( int tempIndex = 0; tempIndex < tempCount; tempIndex++ )
				{
					_IBasicPlatformEvents_SinkHelper tempSinkHelper = (_IBasicPlatformEvents_SinkHelper)m_aEventSinkHelpers[tempIndex];
					// Helpers with a null field for this event are skipped without calling Equals.
					if (tempSinkHelper.m_OnWaitForCloseProgressDelegate != null && tempSinkHelper.m_OnWaitForCloseProgressDelegate.Equals(oldHandler) == true)
					{
						m_aEventSinkHelpers.RemoveAt(tempIndex);
						
						m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
						
						// After this block, m_aEventSinkHelpers is null, matching the state before
						// the first add_.
						if (tempCount <= 1)
						{
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
				
			}
			finally
			{
				System.Threading.Monitor.Exit( this );
			}
		}

		/// <summary>
		/// イベント ハンドラの設定を行います。
		/// </summary>
		/// <param name="newHandler">イベント ハンドラの実装をもつデリゲート</param>
		public void add_OnBeforeShutdown(_IBasicPlatformEvents_OnBeforeShutdownEventHandler newHandler)
		{
			// This is the same sequence as the other add_ accessors; only the delegate field
			// written at the end differs.
			System.Threading.Monitor.Enter( this );
			
			try
			{
				if( m_ConnectionPoint == null )
				{
					Init();
				}
				_IBasicPlatformEvents_SinkHelper tempSinkHelper = new _IBasicPlatformEvents_SinkHelper();
				int tempCookie = 0;
				m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
				tempSinkHelper.m_dwCookie = tempCookie;
				// The helper's other event fields stay null, so this helper is only found by
				// remove_OnBeforeShutdown.
				tempSinkHelper.m_OnBeforeShutdownDelegate = newHandler;
				m_aEventSinkHelpers.Add(tempSinkHelper);
			}
			finally
			{
				System.Threading.Monitor.Exit( this );
			}

		}

		/// <summary>
		/// イベント ハンドラの削除を行います。
		/// </summary>
		/// <param name="oldHandler">イベント ハンドラの実装をもつデリゲート</param>
		public void remove_OnBeforeShutdown(_IBasicPlatformEvents_OnBeforeShutdownEventHandler oldHandler)
		{
			System.Threading.Monitor.Enter( this );

			try
			{
				int tempCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				for( int tempIndex = 0; tempIndex < tempCount; tempIndex++ )
				{
					_IBasicPlatformEvents_SinkHelper tempSinkHelper = (_IBasicPlatformEvents_SinkHelper)m_aEventSinkHelpers[tempIndex];
					// A handler that was never added leaves the loop without a match, and nothing
					// changes.
					if (tempSinkHelper.m_OnBeforeShutdownDelegate != null && tempSinkHelper.m_OnBeforeShutdownDelegate.Equals(oldHandler) == true)
					{
						m_aEventSinkHelpers.RemoveAt(tempIndex);
						
						m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
						
						// tempCount still holds the count from before RemoveAt, so a value of 1
						// means the list is now empty.
						if (tempCount <= 1)
						{
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
				
			}
			finally
			{
				System.Threading.Monitor.Exit( this );
			}
		}

		/// <summary>
		/// イベント ハンドラの設定を行います。
		/// </summary>
		/// <param name="newHandler">イベント ハンドラの実装をもつデリゲート</param>
		public void add_OnAfterClose(_IBasicPlatformEvents_OnAfterCloseEventHandler newHandler)
		{
			// This accessor lazily connects through Init when no connection point is held.
			System.Threading.Monitor.Enter( this );
			
			try
			{
				if( m_ConnectionPoint == null )
				{
					Init();
				}
				_IBasicPlatformEvents_SinkHelper tempSinkHelper = new _IBasicPlatformEvents_SinkHelper();
				int tempCookie = 0;
				// The cookie returned by Advise is unique to this helper's subscription and is
				// needed later to undo it.
				m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
				tempSinkHelper.m_dwCookie = tempCookie;
				tempSinkHelper.m_OnAfterCloseDelegate = newHandler;
				m_aEventSinkHelpers.Add(tempSinkHelper);
			}
			finally
			{
				System.Threading.Monitor.Exit( this );
			}

		}

		/// <summary>
		/// イベント ハンドラの削除を行います。
		/// </summary>
		/// <param name="oldHandler">イベント ハンドラの実装をもつデリゲート</param>
		public void remove_OnAfterClose(_IBasicPlatformEvents_OnAfterCloseEventHandler oldHandler)
		{
			System.Threading.Monitor.Enter( this );

			try
			{
				int tempCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				for( int tempIndex = 0; tempIndex < tempCount; tempIndex++ )
				{
					_IBasicPlatformEvents_SinkHelper tempSinkHelper = (_IBasicPlatformEvents_SinkHelper)m_aEventSinkHelpers[tempIndex];
					// Matching relies on delegate equality, so the caller must pass an equal
					// delegate to the one it added.
					if (tempSinkHelper.m_OnAfterCloseDelegate != null && tempSinkHelper.m_OnAfterCloseDelegate.Equals(oldHandler) == true)
					{
						m_aEventSinkHelpers.RemoveAt(tempIndex);
						
						m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
						
						// When the last helper of any kind is removed, the COM reference is
						// released here.
						if (tempCount <= 1)
						{
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
				
			}
			finally
			{
				System.Threading.Monitor.Exit( this );
			}
		}

		/// <summary>
		/// イベント ハンドラの設定を行います。
		/// </summary>
		/// <param name="newHandler">イベント ハンドラの実装をもつデリゲート</param>
		public void add_OnBeforeClose(_IBasicPlatformEvents_OnBeforeCloseEventHandler newHandler)
		{
			// Monitor.Enter on this means that outside code locking the same instance would also
			// block these accessors.
			System.Threading.Monitor.Enter( this );
			
			try
			{
				if( m_ConnectionPoint == null )
				{
					Init();
				}
				_IBasicPlatformEvents_SinkHelper tempSinkHelper = new _IBasicPlatformEvents_SinkHelper();
				int tempCookie = 0;
				m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
				tempSinkHelper.m_dwCookie = tempCookie;
				// Assigning the delegate after Advise means it is stored in the helper only once
				// the subscription has succeeded.
				tempSinkHelper.m_OnBeforeCloseDelegate = newHandler;
				m_aEventSinkHelpers.Add(tempSinkHelper);
			}
			finally
			{
				System.Threading.Monitor.Exit( this );
			}

		}

		/// <summary>
		/// イベント ハンドラの削除を行います。
		/// </summary>
		/// <param name="oldHandler">イベント ハンドラの実装をもつデリゲート</param>
		public void remove_OnBeforeClose(_IBasicPlatformEvents_OnBeforeCloseEventHandler oldHandler)
		{
			System.Threading.Monitor.Enter( this );

			try
			{
				int tempCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				for( int tempIndex = 0; tempIndex < tempCount; tempIndex++ )
				{
					_IBasicPlatformEvents_SinkHelper tempSinkHelper = (_IBasicPlatformEvents_SinkHelper)m_aEventSinkHelpers[tempIndex];
					// Like the other remove_ accessors, this one checks only its own delegate
					// field on each helper.
					if (tempSinkHelper.m_OnBeforeCloseDelegate != null && tempSinkHelper.m_OnBeforeCloseDelegate.Equals(oldHandler) == true)
					{
						m_aEventSinkHelpers.RemoveAt(tempIndex);
						
						m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
						
						// The release happens only when this removal empties the shared list.
						if (tempCount <= 1)
						{
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
				
			}
			finally
			{
				System.Threading.Monitor.Exit( this );
			}
		}

		/// <summary>
		/// イベント ハンドラの設定を行います。
		/// </summary>
		/// <param name="newHandler">イベント ハンドラの実装をもつデリゲート</param>
		public void add_OnBeforeSleep(_IBasicPlatformEvents_OnBeforeSleepEventHandler newHandler)
		{
			// An add_ after the connection was released rebuilds both the connection point and the
			// list through Init.
			System.Threading.Monitor.Enter( this );
			
			try
			{
				if( m_ConnectionPoint == null )
				{
					Init();
				}
				_IBasicPlatformEvents_SinkHelper tempSinkHelper = new _IBasicPlatformEvents_SinkHelper();
				int tempCookie = 0;
				m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
				tempSinkHelper.m_dwCookie = tempCookie;
				// Only the sleep-preparation delegate field is filled; the helper's other fields
				// stay null.
				tempSinkHelper.m_OnBeforeSleepDelegate = newHandler;
				m_aEventSinkHelpers.Add(tempSinkHelper);
			}
			finally
			{
				System.Threading.Monitor.Exit( this );
			}

		}

		/// <summary>
		/// イベント ハンドラの削除を行います。
		/// </summary>
		/// <param name="oldHandler">イベント ハンドラの実装をもつデリゲート</param>
		public void remove_OnBeforeSleep(_IBasicPlatformEvents_OnBeforeSleepEventHandler oldHandler)
		{
			System.Threading.Monitor.Enter( this );

			try
			{
				int tempCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				for( int tempIndex = 0; tempIndex < tempCount; tempIndex++ )
				{
					_IBasicPlatformEvents_SinkHelper tempSinkHelper = (_IBasicPlatformEvents_SinkHelper)m_aEventSinkHelpers[tempIndex];
					// Helpers from other add_ accessors carry a null field here and are passed
					// over.
					if (tempSinkHelper.m_OnBeforeSleepDelegate != null && tempSinkHelper.m_OnBeforeSleepDelegate.Equals(oldHandler) == true)
					{
						m_aEventSinkHelpers.RemoveAt(tempIndex);
						
						m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
						
						// A value of 1 or less before removal means this was the only remaining
						// helper.
						if (tempCount <= 1)
						{
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
				
			}
			finally
			{
				System.Threading.Monitor.Exit( this );
			}
		}

		/// <summary>
		/// イベント ハンドラの設定を行います。
		/// </summary>
		/// <param name="newHandler">イベント ハンドラの実装をもつデリゲート</param>
		public void add_OnGiveFocusToWindow(_IBasicPlatformEvents_OnGiveFocusToWindowEventHandler newHandler)
		{
			// Registration takes the shared lock and creates the connection point if it is
			// missing.
			System.Threading.Monitor.Enter( this );
			
			try
			{
				if( m_ConnectionPoint == null )
				{
					Init();
				}
				_IBasicPlatformEvents_SinkHelper tempSinkHelper = new _IBasicPlatformEvents_SinkHelper();
				int tempCookie = 0;
				m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
				tempSinkHelper.m_dwCookie = tempCookie;
				// The stored delegate is what remove_OnGiveFocusToWindow later compares with
				// Equals.
				tempSinkHelper.m_OnGiveFocusToWindowDelegate = newHandler;
				m_aEventSinkHelpers.Add(tempSinkHelper);
			}
			finally
			{
				System.Threading.Monitor.Exit( this );
			}

		}

		/// <summary>
		/// イベント ハンドラの削除を行います。
		/// </summary>
		/// <param name="oldHandler">イベント ハンドラの実装をもつデリゲート</param>
		public void remove_OnGiveFocusToWindow(_IBasicPlatformEvents_OnGiveFocusToWindowEventHandler oldHandler)
		{
			System.Threading.Monitor.Enter( this );

			try
			{
				int tempCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				for( int tempIndex = 0; tempIndex < tempCount; tempIndex++ )
				{
					_IBasicPlatformEvents_SinkHelper tempSinkHelper = (_IBasicPlatformEvents_SinkHelper)m_aEventSinkHelpers[tempIndex];
					// A duplicate registration is removed one helper per call, starting from the
					// earliest.
					if (tempSinkHelper.m_OnGiveFocusToWindowDelegate != null && tempSinkHelper.m_OnGiveFocusToWindowDelegate.Equals(oldHandler) == true)
					{
						m_aEventSinkHelpers.RemoveAt(tempIndex);
						
						m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
						
						// After the release, the next add_ of any event calls Init again.
						if (tempCount <= 1)
						{
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
				
			}
			finally
			{
				System.Threading.Monitor.Exit( this );
			}
		}

		/// <summary>
		/// イベント ハンドラの設定を行います。
		/// </summary>
		/// <param name="newHandler">イベント ハンドラの実装をもつデリゲート</param>
		public void add_OnSleep(_IBasicPlatformEvents_OnSleepEventHandler newHandler)
		{
			// This accessor follows the common add_ sequence for its event.
			System.Threading.Monitor.Enter( this );
			
			try
			{
				if( m_ConnectionPoint == null )
				{
					Init();
				}
				_IBasicPlatformEvents_SinkHelper tempSinkHelper = new _IBasicPlatformEvents_SinkHelper();
				int tempCookie = 0;
				m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
				tempSinkHelper.m_dwCookie = tempCookie;
				// The helper is appended to the same list that the other events use.
				tempSinkHelper.m_OnSleepDelegate = newHandler;
				m_aEventSinkHelpers.Add(tempSinkHelper);
			}
			finally
			{
				System.Threading.Monitor.Exit( this );
			}

		}

		/// <summary>
		/// イベント ハンドラの削除を行います。
		/// </summary>
		/// <param name="oldHandler">イベント ハンドラの実装をもつデリゲート</param>
		public void remove_OnSleep(_IBasicPlatformEvents_OnSleepEventHandler oldHandler)
		{
			System.Threading.Monitor.Enter( this );

			try
			{
				int tempCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				for( int tempIndex = 0; tempIndex < tempCount; tempIndex++ )
				{
					_IBasicPlatformEvents_SinkHelper tempSinkHelper = (_IBasicPlatformEvents_SinkHelper)m_aEventSinkHelpers[tempIndex];
					// Only helpers whose OnSleep field is set can match.
					if (tempSinkHelper.m_OnSleepDelegate != null && tempSinkHelper.m_OnSleepDelegate.Equals(oldHandler) == true)
					{
						m_aEventSinkHelpers.RemoveAt(tempIndex);
						
						m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
						
						// The connection point is released only when no helper of any event
						// remains.
						if (tempCount <= 1)
						{
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
				
			}
			finally
			{
				System.Threading.Monitor.Exit( this );
			}
		}

		/// <summary>
		/// イベント ハンドラの設定を行います。
		/// </summary>
		/// <param name="newHandler">イベント ハンドラの実装をもつデリゲート</param>
		public void add_OnWakeUp(_IBasicPlatformEvents_OnWakeUpEventHandler newHandler)
		{
			// The final pair of accessors follows the same lock, Init and Advise pattern.
			System.Threading.Monitor.Enter( this );
			
			try
			{
				if( m_ConnectionPoint == null )
				{
					Init();
				}
				_IBasicPlatformEvents_SinkHelper tempSinkHelper = new _IBasicPlatformEvents_SinkHelper();
				int tempCookie = 0;
				m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
				tempSinkHelper.m_dwCookie = tempCookie;
				// The stored delegate is what the matching remove_ compares against later.
				tempSinkHelper.m_OnWakeUpDelegate = newHandler;
				m_aEventSinkHelpers.Add(tempSinkHelper);
			}
			finally
			{
				System.Threading.Monitor.Exit( this );
			}

		}

		/// <summary>
		/// イベント ハンドラの削除を行います。
		/// </summary>
		/// <param name="oldHandler">イベント ハンドラの実装をもつデリゲート</param>
		public void remove_OnWakeUp(_IBasicPlatformEvents_OnWakeUpEventHandler oldHandler)
		{
			System.Threading.Monitor.Enter( this );

			try
			{
				int tempCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				for( int tempIndex = 0; tempIndex < tempCount; tempIndex++ )
				{
					_IBasicPlatformEvents_SinkHelper tempSinkHelper = (_IBasicPlatformEvents_SinkHelper)m_aEventSinkHelpers[tempIndex];
					// This check is the same null-then-Equals test used by every remove_ accessor.
					if (tempSinkHelper.m_OnWakeUpDelegate != null && tempSinkHelper.m_OnWakeUpDelegate.Equals(oldHandler) == true)
					{
						m_aEventSinkHelpers.RemoveAt(tempIndex);
						
						m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
						
						// Releasing and nulling both fields returns the object to its freshly
						// constructed state.
						if (tempCount <= 1)
						{
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
				
			}
			finally
			{
				System.Threading.Monitor.Exit( this );
			}
		}

		/// <summary>
		/// Dispose calls Finalize directly and then GC.SuppressFinalize, so the garbage collector
		/// does not run the finalizer again when it later collects this instance.
		/// </summary>
		public void Dispose()
		{
			Finalize();
			GC.SuppressFinalize( this );
		}
	}

}
