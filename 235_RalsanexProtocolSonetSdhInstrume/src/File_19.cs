/*
 * Wraps a COM GFP channel injection object covering error generation settings, management frame
 * settings and the lists of allowed error types and CMF UPIs. Properties and the error type getter
 * and setter forward each call straight to the COM object. The list methods copy the COM result
 * into a new managed list whose constructor releases the COM list. A base-class update
 * notification becomes an empty GfpChannelInjectionEventArgs for OnBaseNotifyUpdate, and that args
 * type throws NotSupportedException from every member. CreateEventHandler returns a delegate
 * through a shim that posts the call with BeginInvoke when the subscriber's target reports
 * InvokeRequired.
 */
using System;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    public class GfpChannelInjection : BaseObject, IGfpChannelInjection
    {
        /// <summary>
        /// Typed reference to the same COM object given to the base, and every member below goes
        /// through it.
        /// </summary>
        readonly IGfpChannelInjection comObject;

        internal GfpChannelInjection(IGfpChannelInjection comObject)
            : base(comObject)
        {
            this.comObject = comObject;
        }

        protected override void OnNotifyUpdate(string updatedObjectXml)
        {
            var eventArgs = new GfpChannelInjectionEventArgs(
            );

            OnBaseNotifyUpdate(eventArgs);
        }


        /// <summary>
        /// Forwarded unchanged in both directions, with no bounds check on this side.
        /// </summary>
        public int AmountOfManualErrors
        {
            get { return comObject.AmountOfManualErrors; }
            set { comObject.AmountOfManualErrors = value; }
        }

        /// <param name="errorGenerationMode">Error generation mode identifier.</param>
        /// <returns>The error type configured for manual and automated error
        /// generation, depending on the method argument.</returns>
        public EGfpChannelErrorTypeTx GetErrorType(EErrorGenerationMode errorGenerationMode)
        {
            return comObject.GetErrorType(errorGenerationMode);
        }

        /// <param name="errorGenerationMode">Error generation mode identifier.</param>
        /// <param name="errorType">The error type to set for manual and automated error
        /// generation.</param>
        public void SetErrorType(EErrorGenerationMode errorGenerationMode, EGfpChannelErrorTypeTx errorType)
        {
            // No check is made that errorType is among GetAvailableErrorTypes for the mode, and
            // the COM object receives the pair as given.
            comObject.SetErrorType(errorGenerationMode, errorType);
        }

        /// <summary>
        /// Returns the list of available channel CMF UPI values.
        /// </summary>
        /// <returns>
        /// Returns an integer list
        /// </returns>
        public ComGfpChannelCmfUpiList GetAvailableChannelCmfUpis()
        {
            // Each call makes a fresh managed copy. The GfpChannelCmfUpiList constructor releases
            // the COM list returned here, so the result is independent of that COM list.
            return (new GfpChannelCmfUpiList(comObject.GetAvailableChannelCmfUpis()));
        }




        public bool AutomatedErrorGenerationStatus
        {
            get { return comObject.AutomatedErrorGenerationStatus; }
            set { comObject.AutomatedErrorGenerationStatus = value; }
        }

        /// <summary>
        /// ManagementFrameUserDefinedUpiValue is a plain int while ManagementFrameUpiValue is an
        /// EGfpChannelCmfUpi enum. Both are forwarded separately, and neither setter touches the
        /// other here.
        /// </summary>
        public int ManagementFrameUserDefinedUpiValue
        {
            get { return comObject.ManagementFrameUserDefinedUpiValue; }
            set { comObject.ManagementFrameUserDefinedUpiValue = value; }
        }

        public EGfpChannelCmfUpi ManagementFrameUpiValue
        {
            get { return comObject.ManagementFrameUpiValue; }
            set { comObject.ManagementFrameUpiValue = value; }
        }

        /// <summary>
        /// Passed through as an int, with no unit conversion on this side.
        /// </summary>
        public int ManagementFrameInterval
        {
            get { return comObject.ManagementFrameInterval; }
            set { comObject.ManagementFrameInterval = value; }
        }

        public bool ManagementFrameStatus
        {
            get { return comObject.ManagementFrameStatus; }
            set { comObject.ManagementFrameStatus = value; }
        }

        /// <param name="errorGenerationMode">Error generation mode identifier.</param>
        /// <returns>Every GFP channel has a set of error types available according to the mode selected for error generation.</returns>
        public ComErrorTypeList GetAvailableErrorTypes(EErrorGenerationMode errorGenerationMode)
        {
            // The mode is handed to the COM object, and the returned list is copied into a new
            // ErrorTypeList, one per call.
            return (new ErrorTypeList(comObject.GetAvailableErrorTypes(errorGenerationMode)));
        }

        public bool ManualErrorGenerationStatus
        {
            get { return comObject.ManualErrorGenerationStatus; }
            set { comObject.ManualErrorGenerationStatus = value; }
        }

        /// <summary>
        /// A double forwarded as is, with no rounding or range check applied here.
        /// </summary>
        public double AutomatedErrorRate
        {
            get { return comObject.AutomatedErrorRate; }
            set { comObject.AutomatedErrorRate = value; }
        }

        public bool AutomatedErrorContinuousModeStatus
        {
            get { return comObject.AutomatedErrorContinuousModeStatus; }
            set { comObject.AutomatedErrorContinuousModeStatus = value; }
        }


    }

    /// <summary>
    /// Implements IGfpChannelInjection but holds no state. Every property accessor and method
    /// throws NotSupportedException, so handlers learn nothing about the injection settings from
    /// it.
    /// </summary>
    [Serializable]
    public class GfpChannelInjectionEventArgs : BaseObjectEventArgs, IGfpChannelInjection
    {
        public GfpChannelInjectionEventArgs()
        {
        }
        public int AmountOfManualErrors
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }
        public EGfpChannelErrorTypeTx GetErrorType(EErrorGenerationMode errorGenerationMode)
        {
            throw new NotSupportedException();
        }
        public void SetErrorType(EErrorGenerationMode errorGenerationMode, EGfpChannelErrorTypeTx errorType)
        {
            throw new NotSupportedException();
        }
        public ComGfpChannelCmfUpiList GetAvailableChannelCmfUpis()
        {
            // Throws before any COM call, so no list is created or released.
            throw new NotSupportedException();
        }
        public bool AutomatedErrorGenerationStatus
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }
        public int ManagementFrameUserDefinedUpiValue
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }
        public EGfpChannelCmfUpi ManagementFrameUpiValue
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }
        public int ManagementFrameInterval
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }
        public bool ManagementFrameStatus
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }
        public ComErrorTypeList GetAvailableErrorTypes(EErrorGenerationMode errorGenerationMode)
        {
            throw new NotSupportedException();
        }
        public bool ManualErrorGenerationStatus
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }
        public double AutomatedErrorRate
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }
        public bool AutomatedErrorContinuousModeStatus
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }
    }

    public sealed class GfpChannelInjectionNotifyUpdateEventHandlerShim
        : MarshalByRefObject
    {
        /// <summary>
        /// Holds the one subscriber handler that this shim forwards to.
        /// </summary>
        GfpChannelInjectionNotifyUpdateEventHandler notifyUpdate;

        private GfpChannelInjectionNotifyUpdateEventHandlerShim(GfpChannelInjectionNotifyUpdateEventHandler target)
        {
            notifyUpdate += target;
        }

        public void OnNotifyUpdate(object sender, GfpChannelInjectionEventArgs e)
        {
            // A null Target, as for a static handler, fails the as-cast, and the call then goes
            // direct.
            var control = notifyUpdate.Target as System.ComponentModel.ISynchronizeInvoke;
            if ((control != null) && control.InvokeRequired)
            {
                // The call is posted without waiting, so the handler can run after this method
                // returns.
                control.BeginInvoke(notifyUpdate, new object[] { sender, e });
            }
            else
            {
                notifyUpdate(sender, e);
            }
        }

        /// <summary>
        /// Subscribers pass their own handler and attach the returned delegate, and the shim it
        /// points to stays reachable only through that delegate.
        /// </summary>
        public static GfpChannelInjectionNotifyUpdateEventHandler CreateEventHandler(GfpChannelInjectionNotifyUpdateEventHandler target)
        {
            var handler = new GfpChannelInjectionNotifyUpdateEventHandlerShim(target);
            return new GfpChannelInjectionNotifyUpdateEventHandler(handler.OnNotifyUpdate);
        }
    }
}
