/*
 * Event args passed to BaseNotifyUpdate handlers. Each class implements the matching COM interface
 * and so has the same members as the object it reports on. Every member throws
 * NotImplementedException, so the args only tell handlers that an update happened.
 * BaseConfigurationEventArgs and AlarmSummaryEventArgs extend this chain.
 */
using System;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100 {

    #region IBaseObject
    /// <summary>
    /// Marked Serializable, so an instance can be copied by value when it is passed across a
    /// remoting boundary.
    /// </summary>
    [Serializable]
    public class BaseObjectEventArgs : EventArgs, IBaseObject {

	    #region IBaseObject-Members
	    public BaseObjectEventArgs() {}

	    public EObjectState GetObjectState() {
		    throw new NotImplementedException();
	    }

	    public EObjectState GetMemberState(string memberId) {
		    throw new NotImplementedException();
	    }

	    public object GetMemberMinValue(string memberId) {
		    throw new NotImplementedException();
	    }

	    public object GetMemberMaxValue(string memberId) {
		    throw new NotImplementedException();
	    }

	    public ComMemberList GetAvailableMembers() {
		    throw new NotImplementedException();
	    }
	
	    #endregion
    }
    #endregion

    #region IBaseConfiguration
    [Serializable]
    public class BaseConfigurationEventArgs : BaseObjectEventArgs, IBaseConfiguration {
        public BaseConfigurationEventArgs() {}

    }
    #endregion

    #region IAlarmSummary
    [Serializable]
    public class AlarmSummaryEventArgs : BaseConfigurationEventArgs, IAlarmSummary {

    #region IAlarmSummary-Members
		public AlarmSummaryEventArgs() {}
		/// <summary>
		/// Each alarm summary query throws. Alarm data has to be read from the AlarmSummary that
		/// raised the event.
		/// </summary>
		public ComAlarmSummaryLayer GetAlarmSummaryLayer(EAlarmSummaryLayer layer) {
			throw new NotImplementedException();
		}
		public ComAlarmSummaryLayerList GetAlarmSummaryLayerList() {
			throw new NotImplementedException();
		}
		public ComAlarmSummaryLayerIdList GetAvailableAlarmSummaryLayers() {
			throw new NotImplementedException();
		}
		public ComAlarm GetGlobalAlarm() {
			throw new NotImplementedException();
		}
		public ComAlarm GetLogFullAlarm() {
			throw new NotImplementedException();
		}
		public ComAlarm GetSdtAlarm() {
			throw new NotImplementedException();
		}
		public ComAlarm GetLocAlarm() {
			throw new NotImplementedException();
		}
    #endregion

	}
    #endregion
}
