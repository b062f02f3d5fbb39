/*
 * Base for setters that change one value of a test feature setup. A subclass applies the change in
 * DoSetNewValue, and on success the value is stored in the shared CtrlData before the side effects
 * follow. The owner's IsUpdatingLocalData flag limits those effects to the outermost call, which
 * runs the local update delegate with the flag set, then notifies the test setup handler and sends
 * an object update. Sets made from inside that delegate only run their own delegate.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Database;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
	public abstract class DbDataSetter<T> : IDbDataSetter<T>
	{
		private readonly CtrlTestFeatureSetup m_ownerClass;
		private readonly CtrlData<T> m_ctrlData;
		private readonly IDbObjectID m_objectId;
		private readonly IObjectNotifier m_objectNotifier;
		private readonly LocalDataUpdateDelegate m_localDataUpdateDelegate;

		protected DbDataSetter(CtrlTestFeatureSetup ownerClass, CtrlData<T> ctrlData, IDbObjectID objectId, IWorkContext workContext, 
			LocalDataUpdateDelegate localDataUpdateDelegate)
		{
			Guard.ThrowIfParamNull( ownerClass, "ownerClass" );
			Guard.ThrowIfParamNull( ctrlData, "ctrlData" );

			m_ownerClass = ownerClass;
			m_ctrlData = ctrlData;
			m_objectId = objectId;
			m_objectNotifier = workContext.Services.GetService<IObjectNotifier>();
			m_localDataUpdateDelegate = localDataUpdateDelegate;
		}

		#region IDbDataSetter<T> Members

		void IDbDataSetter<T>.SetNewValue(T newValue)
		{
			// The non-generic interface entry passes a null object as the extra parameter.
			this.SetNewValue<object>(newValue, null);
		}

		#endregion

		public void SetNewValue<P>(T newValue, P param)
		{
			// The check runs before DoSetNewValue, so a refused change leaves both the subclass
			// state and the stored value untouched.
			if( ! m_ctrlData.IsChangeAllowed() ) Guard.Throw( new System.Exception("Not allowed to make changes at this time") );

			// When DoSetNewValue returns false, the stored value is left as it was and nothing is
			// notified.
			if( DoSetNewValue<P>(newValue,param) )
			{
				CurrentValue = newValue;
				if (!m_ownerClass.IsUpdatingLocalData)
				{
					if( m_localDataUpdateDelegate != null )
					{
						m_ownerClass.IsUpdatingLocalData = true;
						m_localDataUpdateDelegate();
						m_ownerClass.IsUpdatingLocalData = false;
					}
				
					m_ownerClass.NotifyTestSetupHandler();
					m_objectNotifier.SendUpdate( m_objectId );
				}
				else
				{
					if (m_localDataUpdateDelegate != null)
					{
						m_localDataUpdateDelegate();
					}
				}
			}
		}

		protected abstract bool DoSetNewValue<P>(T newValue, P param);

		protected CtrlTestFeatureSetup OwnerClass
		{
			get { return m_ownerClass; }
		}

		protected T CurrentValue
		{
			get { return m_ctrlData.Value; }
			set { m_ctrlData.Value = value; }
		}

	}
}
