using System;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Design.Instrument
{
	///<summary>The BurstInjection class implements the IBurstInjection interface, 
	///which provides a way of access and control of the instrument's Burst Injection facility.</summary>
	public abstract class BurstInjection : BaseInjection, IBurstInjection
	{
        private readonly IBurstInjection comObject;

		internal BurstInjection(object comObject)
			: base((IBurstInjection)comObject)
		{
            this.comObject = (IBurstInjection)comObject;
		}
        
        internal BurstInjection(IBurstInjection comObject)
            : base(comObject)
        {
            this.comObject = comObject;
        } 
		#region Alarm Burst Setting Configurations

		/// <summary> Retrive the available Alarm Burst modes. </summary>
		/// <returns>ISequence of literals denoting available modes.</returns>
		public ComBurstInjectionModeList GetAvailableAlarmBurstModes()
		{
			// The wrapper list copies the COM list and then releases it, so the COM list returned
			// here is not reusable afterwards.
			return new BurstInjectionModeList(comObject.GetAvailableAlarmBurstModes());
		}

		/// <summary> Retrive the available Alarm Burst unit. </summary>
		/// <returns><see cref="BurstInjectionUnitList"/> denoting available units.</returns>
		public ComBurstInjectionUnitList GetAvailableAlarmBurstUnits()
		{
			return new BurstInjectionUnitList(comObject.GetAvailableAlarmBurstUnits());
		}

		/// <summary> Retrieves the Alarm Burst duration.</summary>
		/// <returns><see cref="IBurst" /> containing the Alarm Burst duration in either frames or seconds.</returns>
		public IBurst GetAlarmBurstDuration()
		{
			return comObject.GetAlarmBurstDuration();
		}

		/// <summary> Sets the Alarm Burst duration in either frames or seconds, depending on the user selection.</summary>
		/// <param name="alarmBurstUnit"><see cref="EBurstInjectionUnit"/> representing the new Alarm Burst unit to be used.</param>
		/// <param name="alarmBurstDuration">A numeric value representing the new Alarm Burst duration.</param>
		public void SetAlarmBurstDuration(EBurstInjectionUnit alarmBurstUnit , double alarmBurstDuration)
		{
			comObject.SetAlarmBurstDuration(alarmBurstUnit, alarmBurstDuration);
		}

		/// <summary> Retrieves the Alarm Burst Period.</summary>
		/// <returns><see cref="IBurst" /> containing the Alarm Burst Period in either frames or seconds.</returns>
		public IBurst GetAlarmBurstPeriod()
		{		
			return comObject.GetAlarmBurstPeriod();
		}

		/// <summary> Sets the Alarm Burst Period in either frames or seconds, depending on the user selection.</summary>
		/// <param name="alarmBurstUnit"><see cref="EBurstInjectionUnit"/> representing the new Alarm Burst unit to be used.</param>
		/// <param name="alarmBurstPeriod">A numeric value representing the new Alarm Burst Period.</param>
		public void SetAlarmBurstPeriod(EBurstInjectionUnit alarmBurstUnit , double alarmBurstPeriod)
		{
			comObject.SetAlarmBurstPeriod(alarmBurstUnit, alarmBurstPeriod);
		}

		/// <summary> Gets or sets the Alarm Burst mode.</summary>
		/// <returns><see cref="EBurstInjectionMode" /> containing the Alarm Burst mode.</returns>
		/// <seealso cref="EBurstInjectionMode" />
		public EBurstInjectionMode AlarmBurstMode
		{	
			get {return comObject.AlarmBurstMode;}
			set {comObject.AlarmBurstMode = value;}
		}
		/// <summary> Sets or gets the Alarm Burst status.</summary>
		/// <returns>A Boolean specifying if the Alarm Burst is On or Off.</returns>
		public bool AlarmBurstStatus
		{	
			get {return comObject.AlarmBurstStatus;}
			set {comObject.AlarmBurstStatus=value;}
		}
		#endregion

		#region Error Burst Setting Configurations

		/// <summary> Retrive the available Error Burst modes. </summary>
		/// <returns>ISequence of literals denoting available modes.</returns>
		public ComBurstInjectionModeList GetAvailableErrorBurstModes()
		{
			return new BurstInjectionModeList(comObject.GetAvailableErrorBurstModes());
		}

		/// <summary> Retrive the available Error Burst unit. </summary>
		/// <returns><see cref="BurstInjectionUnitList"/> denoting available units.</returns>
		public ComBurstInjectionUnitList GetAvailableErrorBurstUnits()
		{		
			return new BurstInjectionUnitList(comObject.GetAvailableErrorBurstUnits());
		}
		
		/// <summary> Gets or sets the Error Burst mode.</summary>
		/// <returns><see cref="EBurstInjectionMode" /> containing the Error Burst mode.</returns>
		public EBurstInjectionMode ErrorBurstMode
		{
			set {comObject.ErrorBurstMode = value;}
			get {return comObject.ErrorBurstMode;}
		}
		
		/// <summary> Retrieves the Error Burst duration.</summary>
		/// <returns><see cref="IBurst" /> containing the Error Burst duration in either frames or seconds.</returns>
		public IBurst GetErrorBurstDuration()
		{
			return comObject.GetErrorBurstDuration();
		}

		/// <summary> Sets the Error Burst duration in either frames or seconds, depending on the user selection.</summary>
		/// <param name="errorBurstUnit"><see cref="EBurstInjectionUnit"/> representing the new Error Burst unit to be used.</param>
		/// <param name="errorBurstDuration">A numeric value representing the new Error Burst duration.</param>
		public void SetErrorBurstDuration(EBurstInjectionUnit errorBurstUnit , double errorBurstDuration)
		{
			comObject.SetErrorBurstDuration(errorBurstUnit, errorBurstDuration);
		}

		/// <summary> Retrieves the Error Burst Period.</summary>
		/// <returns><see cref="IBurst" /> containing the Error Burst Period in either frames or seconds.</returns>
		public IBurst GetErrorBurstPeriod()
		{
			return comObject.GetErrorBurstPeriod();
		}
		
		/// <summary> Sets the Error Burst Period in either frames or seconds, depending on the user selection.</summary>
		/// <param name="errorBurstUnit"><see cref="EBurstInjectionUnit"/> representing the new Error Burst unit to be used.</param>
		/// <param name="errorBurstPeriod">A numeric value representing the new Error Burst Period</param>
		public void SetErrorBurstPeriod(EBurstInjectionUnit errorBurstUnit , double errorBurstPeriod)
		{
			comObject.SetErrorBurstPeriod(errorBurstUnit, errorBurstPeriod);
		}

		/// <summary> Sets or gets the Error Burst status.</summary>
		/// <returns>A Boolean specifying if the Error Burst is On or Off.</returns>
		public bool ErrorBurstStatus
		{
			get {return comObject.ErrorBurstStatus;}
			set {comObject.ErrorBurstStatus=value;}
		}
		#endregion

        /// <summary>Gets the minimum value for a writable value in <see cref="IExpertMode"/> with a numeric type.</summary>
        /// <param name="memberId">Member of the specified <see cref="IExpertMode"/> object.</param>
        /// <returns>The minimum value.</returns>
        public override object GetMemberMinValue(string memberId)
        {
            //Workaround for calling time.Seconds and time.Frames instead of time.Value
            object minValue = null;
            // StartsWith lets ids such as "AlarmBurstDuration.Frames" reach this branch; the COM
            // call always receives the bare member name.
            if (memberId.StartsWith("AlarmBurstDuration"))
            {
                // IndexOf greater than zero requires "Frames" after the first character; any other
                // suffix, or none, returns Seconds.
                if (memberId.IndexOf("Frames")>0)
                    minValue = ((IBurst)comObject.GetMemberMinValue("AlarmBurstDuration")).Frames;
                else
                    minValue = ((IBurst)comObject.GetMemberMinValue("AlarmBurstDuration")).Seconds;
            }
            else if (memberId.StartsWith("AlarmBurstPeriod"))
            {
                if (memberId.IndexOf("Frames")>0)
                    minValue = ((IBurst)comObject.GetMemberMinValue("AlarmBurstPeriod")).Frames;
                else
                    minValue = ((IBurst)comObject.GetMemberMinValue("AlarmBurstPeriod")).Seconds;
            }
            else if (memberId.StartsWith("ErrorBurstDuration"))
            {
                if (memberId.IndexOf("Frames")>0)
                    minValue = ((IBurst)comObject.GetMemberMinValue("ErrorBurstDuration")).Frames;
                else
                    minValue = ((IBurst)comObject.GetMemberMinValue("ErrorBurstDuration")).Seconds;
            }
            else if (memberId.StartsWith("ErrorBurstPeriod"))
            {
                if (memberId.IndexOf("Frames")>0)
                    minValue = ((IBurst)comObject.GetMemberMinValue("ErrorBurstPeriod")).Frames;
                else
                    minValue = ((IBurst)comObject.GetMemberMinValue("ErrorBurstPeriod")).Seconds;
            }
            else
                minValue = base.GetMemberMinValue(memberId);
            
            return minValue;
        }

        /// <summary>Gets the maximum value for a writable value in <see cref="IExpertMode"/> with a numeric type.</summary>
        /// <param name="memberId">Member of the specified <see cref="IExpertMode"/> object.</param>
        /// <returns>The maximum value.</returns>
        public override object GetMemberMaxValue(string memberId)
        {
            //Workaround for calling time.Seconds and time.Frames instead of time.Value
            object maxValue = null;
            // Same prefix matching as the minimum lookup; the COM maximum is an IBurst from which
            // only Frames or Seconds is returned.
            if (memberId.StartsWith("AlarmBurstDuration"))
            {
                // Any suffix not containing "Frames" after position zero selects Seconds.
                if (memberId.IndexOf("Frames")>0)
                    maxValue = ((IBurst)comObject.GetMemberMaxValue("AlarmBurstDuration")).Frames;
                else
                    maxValue = ((IBurst)comObject.GetMemberMaxValue("AlarmBurstDuration")).Seconds;
            }
            else if (memberId.StartsWith("AlarmBurstPeriod"))
            {
                if (memberId.IndexOf("Frames")>0)
                    maxValue = ((IBurst)comObject.GetMemberMaxValue("AlarmBurstPeriod")).Frames;
                else
                    maxValue = ((IBurst)comObject.GetMemberMaxValue("AlarmBurstPeriod")).Seconds;
            }
            else if (memberId.StartsWith("ErrorBurstDuration"))
            {
                if (memberId.IndexOf("Frames")>0)
                    maxValue = ((IBurst)comObject.GetMemberMaxValue("ErrorBurstDuration")).Frames;
                else
                    maxValue = ((IBurst)comObject.GetMemberMaxValue("ErrorBurstDuration")).Seconds;
            }
            else if (memberId.StartsWith("ErrorBurstPeriod"))
            {
                if (memberId.IndexOf("Frames")>0)
                    maxValue = ((IBurst)comObject.GetMemberMaxValue("ErrorBurstPeriod")).Frames;
                else
                    maxValue = ((IBurst)comObject.GetMemberMaxValue("ErrorBurstPeriod")).Seconds;
            }
            else
                maxValue = base.GetMemberMaxValue(memberId);
            
            return maxValue;
        }
	}
}
