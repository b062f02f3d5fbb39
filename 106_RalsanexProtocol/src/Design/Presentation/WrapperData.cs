using Ralsanex.Kernos.Framework.Core;

using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Instrument;


namespace Ralsanex.Protocol.Design.Presentation
{
	/// <summary>
	/// Summary description for WrapperData.
	/// </summary>
	public class WrapperData
	{
		/// <summary>
		/// Creates an instance of WrapperData.
		/// </summary>
		/// <param name="clone"></param>
		public WrapperData(IBaseObject clone, PageModelNotifyObjectChangedDelegate notifyDelegate) 
		{
			// The delegate is optional; the one-argument constructor passes null.
			m_notifyDelegate = notifyDelegate;
			m_cloneInstance = clone;
		}

		/// <summary>
		/// Creates an instance of WrapperData.
		/// </summary>
		/// <param name="clone"></param>
		public WrapperData(IBaseObject clone) : 
			this(clone, null) 
		{
		}

		#region Properties

		/// <summary>Gets and sets the clone instance of object.</summary>
		public IBaseObject CloneInstance 
		{
			get 
			{ 
				return m_cloneInstance; 
			}
			set  
			{
				m_cloneInstance = value;
			}
		}

		/// <summary>Returns the registration status of the Clone instance to notification.</summary>
		public bool IsRegisteredToNotification 
		{
			get 
			{ 
				return m_isRegisteredToNotification; 
			}
			set  
			{
				// This flag only records state; this class never registers or unregisters anything
				// itself.
				m_isRegisteredToNotification = value;
			}
		}

		#endregion Properties

		/// <summary>
		/// Notify that the intance has changed.
		/// </summary>
		public void Notify()
		{
			// The null check lets instances built without a delegate call Notify harmlessly.
			if (m_notifyDelegate != null)
			{
				m_notifyDelegate();
			}
		}
	
		#region Private Declarations

		/// <summary>
		/// This field contains the clone instance which is edited in the gui.
		/// </summary>
		private IBaseObject m_cloneInstance;

		/// <summary>
		/// Stores the delegate.
		/// </summary>
		private readonly PageModelNotifyObjectChangedDelegate m_notifyDelegate;

		/// <summary>
		/// Stores the state of the notification.
		/// </summary>
		private bool m_isRegisteredToNotification = false;

		#endregion Private Declarations
	}
}
