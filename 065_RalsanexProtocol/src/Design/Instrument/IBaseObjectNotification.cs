/*
 * Declares two events that a base object raises, both typed as NotifyObjectChangedEventHandler.
 */
using Ralsanex.Protocol.Design.Instrument;

namespace Ralsanex.Protocol.Design.Instrument
{
	public interface IBaseObjectNotification
	{
		event NotifyObjectChangedEventHandler BaseObjectChanged;

		event NotifyObjectChangedEventHandler BaseNotifyUpdate;
	}
}
