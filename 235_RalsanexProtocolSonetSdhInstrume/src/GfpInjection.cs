/*
 * Wraps the GFP injection COM object. Error-type, alarm-type and reserved PLI settings and actions
 * are forwarded unchanged, and the lists of available error and alarm types are rebuilt as managed
 * lists on each call.
 */
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	public class GfpInjection : BaseInjection, IGfpInjection
	{
		readonly IGfpInjection comObject;
		
		internal GfpInjection (IGfpInjection comObject) : base (comObject)
		{
			this.comObject = comObject;
		}
		
		protected override void OnNotifyUpdate (string updatedObjectXml)
		{
			GfpInjectionEventArgs e = new GfpInjectionEventArgs ();
			
			OnBaseNotifyUpdate (e);
		}
		
		#region IGfpInjection Member

		public EGfpErrorTypeTx GetErrorType (EErrorGenerationMode errorGenerationMode)
		{
			// The mode is passed through with the query; the COM object decides which error type
			// comes back for that mode.
			return comObject.GetErrorType (errorGenerationMode);
		}

		public void SetErrorType (EErrorGenerationMode errorGenerationMode, EGfpErrorTypeTx errorType)
		{
			comObject.SetErrorType (errorGenerationMode, errorType);
		}

		public EGfpReservedPli ReservedPliType
		{
			get { return comObject.ReservedPliType; }
			set { comObject.ReservedPliType = value; }
		}

		public void SendReservedPli ()
		{
			comObject.SendReservedPli ();
		}

		public ComErrorTypeList GetAvailableErrorTypes (EErrorGenerationMode errorGenerationMode)
		{
			// ErrorTypeList is built from the COM result for the given mode, and each call makes a
			// new list.
			return new ErrorTypeList (comObject.GetAvailableErrorTypes (errorGenerationMode));
		}

		public ComAlarmTypeList GetAvailableAlarmTypes ()
		{
			return new AlarmTypeList (comObject.GetAvailableAlarmTypes ());
		}

		public EGfpAlarmTypeTx AlarmType
		{
			get { return comObject.AlarmType; }
			set { comObject.AlarmType = value; }
		}

		#endregion																			
	}
}
