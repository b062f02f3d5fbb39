using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Kernos.Platform
{
    /// <summary>
    /// One led an application drives (pass/fail, alarm...). Led hands it the led service of the
    /// platform, the HanmSrv one or the F200 one; without a service the led only keeps its state.
    /// </summary>
    public class ApplicativeLed
    {
        /// <summary>
        /// The leds the services know.
        /// </summary>
        public enum LedID
        {
            PassFail = 1,
            Alarm,
            History,
            A1Alarm,
            A2Running,
            A3Injection
        }

        /// <summary>
        /// What a led needs of the HanmSrv led service: one call that shows a led in a state and
        /// color.
        /// </summary>
        internal interface IApplicativeLed
        {
            void SetLed(LedID ledId, LedState state, LedColor color);
        }

        /// <summary>
        /// The F200 led service, as F200ApplicativeLed drives it.
        /// </summary>
        [ComImport, Guid("FFA7A24C-A866-4BFD-929B-885C206DCC31"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
        internal interface IF200ApplicativeLed : F200ApplicativeLed.IF200ApplicativeLed
        {
        }

        private readonly object syncRoot = new object();
        private readonly LedID ledId;
        private IApplicativeLed hanmSrvApplicativeLed;
        private readonly F200ApplicativeLed f200Led;
        private LedState state = LedState.Off;
        private LedColor color = LedColor.Green;
        private string fgLedName = string.Empty;

        /// <summary>
        /// A led with no service behind it.
        /// </summary>
        public ApplicativeLed()
        {
        }

        internal ApplicativeLed(IApplicativeLed hanmSrvApplicativeLed, LedID ledId)
        {
            this.hanmSrvApplicativeLed = hanmSrvApplicativeLed;
            this.ledId = ledId;
        }

        internal ApplicativeLed(IF200ApplicativeLed f200ApplicativeLed, LedID ledId)
        {
            this.ledId = ledId;
            f200Led = new F200ApplicativeLed(f200ApplicativeLed, ToF200LedType(ledId));
        }

        /// <summary>
        /// The HanmSrv service; null once Led has released it.
        /// </summary>
        internal object HanmSrvApplicativeLed
        {
            get { lock (syncRoot) { return hanmSrvApplicativeLed; } }
            set { lock (syncRoot) { hanmSrvApplicativeLed = value as IApplicativeLed; } }
        }

        /// <summary>
        /// The F200 service; null once Led has released it.
        /// </summary>
        internal object F200SrvApplicativeLed
        {
            get { return f200Led != null ? f200Led.F200ServiceApplicativeLed : null; }
            set
            {
                if (f200Led != null)
                {
                    f200Led.F200ServiceApplicativeLed = value;
                }
            }
        }

        /// <summary>
        /// Name of the led on FG-750 units.
        /// </summary>
        public string FgLedName
        {
            get { return fgLedName; }
            set { fgLedName = value ?? string.Empty; }
        }

        public LedState State
        {
            get { lock (syncRoot) { return state; } }
            set
            {
                lock (syncRoot)
                {
                    state = value;
                    Update();
                }
            }
        }

        public LedColor Color
        {
            get { lock (syncRoot) { return color; } }
            set
            {
                lock (syncRoot)
                {
                    color = value;
                    Update();
                }
            }
        }

        /// <summary>
        /// Turns the led off, back to green.
        /// </summary>
        public void Reset()
        {
            lock (syncRoot)
            {
                state = LedState.Off;
                color = LedColor.Green;
                Update();
            }
        }

        /// <summary>
        /// Shows the state on the service. The F200 leds have no blinking: a lit led shows its color
        /// as pass (green), warning (yellow) or fail (red).
        /// </summary>
        private void Update()
        {
            if (hanmSrvApplicativeLed != null)
            {
                hanmSrvApplicativeLed.SetLed(ledId, state, color);
            }
            if (f200Led != null)
            {
                f200Led.State = ToF200LedState(state, color);
            }
        }

        internal static F200LedState ToF200LedState(LedState state, LedColor color)
        {
            if (state == LedState.Off)
            {
                return F200LedState.Off;
            }
            switch (color)
            {
                case LedColor.Red:
                    return F200LedState.Fail;
                case LedColor.Yellow:
                    return F200LedState.Warning;
                default:
                    return F200LedState.Pass;
            }
        }

        private static F200ApplicativeLed.LedType ToF200LedType(LedID ledId)
        {
            switch (ledId)
            {
                case LedID.History:
                    return F200ApplicativeLed.LedType.LedHistory;
                case LedID.A1Alarm:
                    return F200ApplicativeLed.LedType.LedA1Alarm;
                case LedID.A2Running:
                    return F200ApplicativeLed.LedType.LedA2Running;
                case LedID.A3Injection:
                    return F200ApplicativeLed.LedType.LedA3Injection;
                default:
                    return F200ApplicativeLed.LedType.LedPassFail;
            }
        }
    }
}
