using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Ralsanex.Protocol.Services.Script.Recorder;

using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	/// <summary>
	/// This class is created whenever the script engine returns an alarm object.  This
	/// alarm object records the state of the alarms at the moment it was created.  It
	/// derives from the native COM object to minimize the scripting changes needed when
	/// migrating away from the COM object.
	/// <P/>
	/// Since it is read only in nature only the attributes have been implemented.
	/// </summary>
	[Recordable(false)]
	public class AlarmSummaryLayer : ComAlarmSummaryLayer, IAlarmSummaryLayer
	{
		//Implementation of the attributes
		private readonly EAlarmState current;
		private readonly EAlarmState history;
		private readonly EAlarmSummaryLayer layerId;

		//Constructors
		internal AlarmSummaryLayer(IAlarmSummaryLayer objectToCopy) : this(objectToCopy, true)
		{
		}

		//Copies all of the attributes and then releases the COM object
		//access to the interface so that all attribute store requests can
		//be handled internally.
		public AlarmSummaryLayer(IAlarmSummaryLayer objectToCopy, Boolean releaseComObject)
		{
			// Read all three values before any release, because a released wrapper can no longer
			// be called.
			current = objectToCopy.Current;
			history = objectToCopy.History;
			layerId = objectToCopy.LayerId;
			// This loops until the count reaches zero, so every other holder of this same wrapper
			// loses access too. Pass false when the caller still needs it.
			if (releaseComObject)
			{
				while (Marshal.ReleaseComObject(objectToCopy) > 0);
			}
		}

		//Can assume that all COM references have been realeased
		public object Clone()
		{
			// This passes false because this is a managed object, and ReleaseComObject throws
			// ArgumentException on non-COM objects.
			return new AlarmSummaryLayer(this, false);
		}


		//Attributes - Read Only
		public new EAlarmState Current
		{
			get { return current; }
		}

		public new EAlarmState History
		{
			get { return history; }
		}

		public new EAlarmSummaryLayer LayerId
		{
			get { return layerId; }
		}
	}
}
