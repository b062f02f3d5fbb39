/*
 * Defines model elements that let a UI read and write settings per traffic stream: each getter
 * takes an ETrafficStreamIdentifier and forwards it to a delegate supplied by the owner, and typed
 * setters pack the stream and value into MultiStreamSetterArgs for the inherited validation
 * method. MultiStreamModelElement hides the single-stream members of ValueModelElement, and
 * MultiStreamValueModelElement and MultiStreamRangeValueModelElement add value, minimum and
 * maximum callbacks. The Int32, Bool and Double elements add string conversion through the
 * inherited Formatter on top of the typed calls. MultiStreamBandwidthModelElement instead reads
 * IBandwidthRate containers and renders them as percent, frames per second, Mbps or Gbps, with a
 * decimal count chosen from the port speed. Every getter callback runs inside a LockingMechanism
 * on the element, and each callback must be assigned before the getter that uses it is called.
 */
using System;
using System.Windows.Forms;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.Ethernet;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Services.UI.Controls;
using BandwidthRateUnit = Ralsanex.Protocol.Design.Presentation.SuiConversion.BandwidthRateUnit;
using PortSpeed = Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed;

namespace Ralsanex.Protocol.Stream.Presentation
{
    /// <summary>
    /// Extension of SetterArgs class to include instrument stream number
    /// </summary>
    public sealed class MultiStreamSetterArgs<T> : SetterArgs<T> 
    {
        /// <summary>
        /// Stream the value belongs to, fixed at construction and read back through
        /// StreamIdentifier by whoever receives these args.
        /// </summary>
        readonly ETrafficStreamIdentifier m_streamIdentifier;

        /// <summary>
        /// Set formatted <paramref name="value"/> and <paramref name="streamIdentifier"/> into <see cref="MultiStreamSetterArgs{T}"/>.
        /// </summary>
        /// <param name="streamIdentifier"><see cref="ETrafficStreamIdentifier"/></param>
        /// <param name="value">Unformatted value.</param>
        public MultiStreamSetterArgs(ETrafficStreamIdentifier streamIdentifier, T value)
            : base(value)
        {
            m_streamIdentifier = streamIdentifier;
        }

        /// <summary>
        /// Gets the <see cref="ETrafficStreamIdentifier"/>
        /// </summary>
        public ETrafficStreamIdentifier StreamIdentifier
        {
            get
            {
                return m_streamIdentifier;
            }
        }
    }

    /// <summary>
    /// Stream dependent model element base.
    /// </summary>
    public class MultiStreamModelElement<TValue> : ValueModelElement<TValue>, IMultiStreamModelElement
    {
        #region Ctors

        /// <summary>
        /// Chains to the access-key constructor with a null key, so both constructors go through
        /// the same base(true, accessKey) call.
        /// </summary>
        public MultiStreamModelElement()
            : this(null)
        {}

        public MultiStreamModelElement(SharedAccessKey accessKey)
            :  base(true, accessKey)
        {}

        #endregion

        #region Properties

        /// <summary>
        /// Supplied by the owner and given the stream by GetDisplayState; if it is still null when
        /// GetDisplayState runs, the delegate invocation throws NullReferenceException.
        /// </summary>
        public GetMultiStreamDisplayStateCallback<ETrafficStreamIdentifier> DisplayStateCallback { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Replaces the parameterless base GetDisplayState: the state for the given stream is asked
        /// of the callback while the element's LockingMechanism is held, and the result is returned
        /// after the using block releases it.
        /// </summary>
        public DisplayState GetDisplayState(ETrafficStreamIdentifier streamNumber)
        {
            DisplayState displayState;

            using (new LockingMechanism(this))
            {
                // No data flow validation. UI changes are valid
                displayState = DisplayStateCallback(streamNumber);
            }

            return displayState;
        }

        #endregion

        #region Non-functional methods

        /// <summary>
        /// Read-only passthrough to the inherited GetLabel; it needs no stream, so it stays usable
        /// here.
        /// </summary>
        public string Label
        {
            get { return GetLabel(); }
        }

        /// <summary>
        /// Each member in this region is marked Obsolete with error set to true, so a call made
        /// through this type is a compile error; the new modifier hides the single-stream base
        /// members. Calls made through a base-class reference still bind to the base members.
        /// </summary>
        [Obsolete("Not allowed to call ValueGetterCallback.", true)]
        public new GetValueCallback<TValue> ValueGetterCallback { get; set; }

        [Obsolete("Not allowed to call ExternalGetEnabled.", true)]
        protected new bool ExternalGetEnabled { get; private set; }

        /// <summary>
        /// Throws NotSupportedException as a run-time guard if this member is reached despite the
        /// compile error.
        /// </summary>
        [Obsolete("Not allowed to call DisplayState.", true)]
        public new DisplayState GetDisplayState()
        {
            // Not appropriate for use; no stream number provided
            throw new NotSupportedException(string.Format("{0}() method not supported in MultiStreamModelElements", "GetDisplayState"));
        }

        /// <summary>
        /// Has an empty body, so a call that gets past the compile error stores nothing.
        /// </summary>
        [Obsolete("Not allowed to call SetValue.", true)]
        public new void SetValue(TValue newValue)
        {
            // Not appropriate for use; no stream number provided
        }

        [Obsolete("Not allowed to call GetValue.", true)]
        public new TValue GetValue()
        {
            // Not appropriate for use; no stream number provided
            throw new NotSupportedException(string.Format("{0}() method not supported in MultiStreamModelElements", "GetValue"));
        }

        [Obsolete("Not allowed to call SetDisplayState.", true)]
        public new void SetDisplayState(DisplayState displayState)
        {
            // Not appropriate for use; no stream number provided
        }

        #endregion
    }

    public class MultiStreamValueModelElement<TValue> : MultiStreamModelElement<TValue>, IMultiStreamValueModelElement<TValue>
    {
        #region Ctors

        public MultiStreamValueModelElement()
        { }

        public MultiStreamValueModelElement(SharedAccessKey accessKey)
            : base(accessKey)
        {}

        #endregion

        #region Properties

        /// <summary>
        /// Hides the base single-stream getter with one that takes the stream identifier; the
        /// explicit GetValue below invokes it, so it must be assigned first.
        /// </summary>
        public new GetMultiStreamValueCallback<ETrafficStreamIdentifier, TValue> ValueGetterCallback { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Explicit implementation, so callers reach it only through an
        /// IMultiStreamValueModelElement&lt;TValue&gt; reference; the string-typed subclasses cast
        /// this to that interface for this reason.
        /// </summary>
        TValue IMultiStreamValueModelElement<TValue>.GetValue(ETrafficStreamIdentifier streamNumber)
        {
            TValue value;

            using (new LockingMechanism(this))
            {
                // No data flow validation. UI changes are valid
                value = ValueGetterCallback(streamNumber);
            }

            return value;
        }

        /// <summary>
        /// Does not store the value itself: it wraps stream and value in MultiStreamSetterArgs and
        /// passes them, with this element as sender, to the inherited ValueValidationMethod. Unlike
        /// the getters, this call is not made inside a LockingMechanism.
        /// </summary>
        void IMultiStreamValueModelElement<TValue>.SetValue(ETrafficStreamIdentifier streamNumber, TValue value)
        {
            ValueValidationMethod(this, new MultiStreamSetterArgs<TValue>(streamNumber, value));
        }

        #endregion
    }

    public class MultiStreamRangeValueModelElement<TValue> : MultiStreamValueModelElement<TValue>, IMultiStreamRangeValueModelElement<TValue>
    {
        #region Ctors

        public MultiStreamRangeValueModelElement()
        { }

        public MultiStreamRangeValueModelElement(SharedAccessKey accessKey)
            : base(accessKey)
        {}

        #endregion

        #region Properties

        /// <summary>
        /// Per-stream lower-bound source used by GetMin; like MaxGetterCallback below, it is
        /// invoked under the element lock and must be set before use.
        /// </summary>
        public GetMultiStreamValueCallback<ETrafficStreamIdentifier, TValue> MinGetterCallback { get; set; }

        public GetMultiStreamValueCallback<ETrafficStreamIdentifier, TValue> MaxGetterCallback { get; set; }

        #endregion

        #region Methods

        TValue IMultiStreamRangeValueModelElement<TValue>.GetMin(ETrafficStreamIdentifier streamNumber)
        {
            TValue value;

            using (new LockingMechanism(this))
            {
                // No data flow validation. UI changes are valid
                value = MinGetterCallback(streamNumber);
            }

            return value;
        }

        TValue IMultiStreamRangeValueModelElement<TValue>.GetMax(ETrafficStreamIdentifier streamNumber)
        {
            TValue value;

            using (new LockingMechanism(this))
            {
                // No data flow validation. UI changes are valid
                value = MaxGetterCallback(streamNumber);
            }

            return value;
        }

        #endregion
    }

    /// <summary>
    /// Implements both the Int32 and the string range interfaces: the string members call the typed
    /// explicit members through an interface cast and convert with Formatter, so text from a
    /// control and numbers from the callbacks meet in one element.
    /// </summary>
    public class MultiStreamInt32ModelElement : MultiStreamRangeValueModelElement<Int32>, IMultiStreamRangeValueModelElement<string>
    {
        #region Ctors

        public MultiStreamInt32ModelElement()
        { }

        public MultiStreamInt32ModelElement(SharedAccessKey accessKey)
            : base(accessKey)
        {
            // Installs the Int32Formatter through which every string member of this class converts
            // values.
            Formatter = new Int32Formatter();
        }

        #endregion

        #region Methods

        string IMultiStreamValueModelElement<string>.GetValue(ETrafficStreamIdentifier streamNumber)
        {
            // Example: if ValueGetterCallback returns 42 for the stream, the typed GetValue yields
            // 42 and Formatter turns it into its display string.
            return Formatter.GetString(((IMultiStreamValueModelElement<Int32>)this).GetValue(streamNumber));
        }

        /// <summary>
        /// Parses the text with Formatter first, then goes through the typed SetValue, so the
        /// validation method receives an Int32 inside MultiStreamSetterArgs.
        /// </summary>
        void IMultiStreamValueModelElement<string>.SetValue(ETrafficStreamIdentifier streamNumber, string value)
        {
            ((IMultiStreamValueModelElement<Int32>)this).SetValue(streamNumber, Formatter.GetValue(value));
        }

        string IMultiStreamRangeValueModelElement<string>.GetMin(ETrafficStreamIdentifier streamNumber)
        {
            return Formatter.GetString(((IMultiStreamRangeValueModelElement<Int32>)this).GetMin(streamNumber));
        }

        string IMultiStreamRangeValueModelElement<string>.GetMax(ETrafficStreamIdentifier streamNumber)
        {
            return Formatter.GetString(((IMultiStreamRangeValueModelElement<Int32>)this).GetMax(streamNumber));
        }

        #endregion
    }

    /// <summary>
    /// Boolean counterpart of the Int32 element: value reads and writes pass through Formatter,
    /// while the range is fixed text rather than fetched from the range callbacks.
    /// </summary>
    public class MultiStreamBoolModelElement : MultiStreamRangeValueModelElement<bool>, IMultiStreamRangeValueModelElement<string>
    {
        #region Ctors

        public MultiStreamBoolModelElement()
        { }

        public MultiStreamBoolModelElement(SharedAccessKey accessKey)
            : base(accessKey)
        {
            // Boolean.FalseString and Boolean.TrueString are "False" and "True", so these are the
            // texts the formatter is built with for the two values.
            Formatter = new BoolFormatter(Boolean.FalseString, Boolean.TrueString);
        }

        #endregion

        #region Methods
        string IMultiStreamValueModelElement<string>.GetValue(ETrafficStreamIdentifier streamNumber)
        {
            return Formatter.GetString(((IMultiStreamValueModelElement<bool>)this).GetValue(streamNumber));
        }

        void IMultiStreamValueModelElement<string>.SetValue(ETrafficStreamIdentifier streamNumber, string value)
        {
            ((IMultiStreamValueModelElement<bool>)this).SetValue(streamNumber, Formatter.GetValue(value));
        }

        string IMultiStreamRangeValueModelElement<string>.GetMin(ETrafficStreamIdentifier streamNumber)
        {
            // Ignores the stream and MinGetterCallback: the minimum is the formatter's false text.
            // The cast goes through object, which the compiler accepts whatever Formatter's
            // declared type is; it succeeds when Formatter holds a BoolFormatter.
            return ((BoolFormatter)(object)Formatter).FalseString;
        }

        string IMultiStreamRangeValueModelElement<string>.GetMax(ETrafficStreamIdentifier streamNumber)
        {
            // Likewise the maximum is the formatter's true text, with no callback involved.
            return ((BoolFormatter)(object)Formatter).TrueString;
        }

        #endregion
    }

    /// <summary>
    /// Its value, minimum and maximum come from IBandwidthRate callbacks declared here rather than
    /// from the inherited bool members, and every read takes port speed and display unit besides
    /// the stream.
    /// </summary>
    public class MultiStreamBandwidthModelElement : MultiStreamModelElement<bool>, IMultiStreamBandwidthModelElement<string> 
    {
        #region Ctors

        public MultiStreamBandwidthModelElement(SharedAccessKey accessKey)
            : base(accessKey)
        {
            // One DoubleFormatter per unit family; the Mbps and Gbps paths share BpsFormatter and
            // set its decimal count before each use.
            BpsFormatter = new DoubleFormatter();
            FpsFormatter = new DoubleFormatter();
            IfgFormatter = new DoubleFormatter();
            PercentFormatter = new DoubleFormatter();
        }

        #endregion

        #region Properties

        /// <summary>
        /// The setters let the owner swap formatters, while the private getters keep them readable
        /// only inside this class.
        /// </summary>
        public DoubleFormatter BpsFormatter { private get; set; }

        public DoubleFormatter FpsFormatter { private get; set; }

        public DoubleFormatter IfgFormatter { private get; set; }

        public DoubleFormatter PercentFormatter { private get; set; }

        /// <summary>
        /// Gets or sets the method for validating the bandwith value
        /// </summary>
        public MultiStreamBandwidthMethodCallback BandwidthValidationMethod { get; set; }

        /// <summary>
        /// Gets or sets the method for returning the maximum bandwith value
        /// </summary>
        public GetMultiStreamValueCallback<ETrafficStreamIdentifier, IBandwidthRate> MaxGetterCallback { get; set; }

        /// <summary>
        /// Gets or sets the method for returning the minimum bandwith value
        /// </summary>
        public GetMultiStreamValueCallback<ETrafficStreamIdentifier, IBandwidthRate> MinGetterCallback { get; set; }

        /// <summary>
        /// Gets or sets the method for returning the current bandwith value
        /// </summary>
        public new GetMultiStreamValueCallback<ETrafficStreamIdentifier, IBandwidthRate> ValueGetterCallback { get; set; }
        #endregion

        #region Methods

        /// <summary>
        /// Picks the container field matching the unit: Percent and Fps are formatted as stored,
        /// while Bps is scaled down, by 1e6 for Mbps and by 1e9 for Gbps. Example: Bps 123456789
        /// shown as Mbps on Speed1Gbps becomes 123.456789, passed with MaxDisplayDecimal 3.
        /// </summary>
        private string GetValueFromContainer(PortSpeed speed, BandwidthRateUnit bandwidthRateUnit, IBandwidthRate containerRate)
        {
            switch (bandwidthRateUnit)
            {
                case BandwidthRateUnit.Percent: return PercentFormatter.GetString(containerRate.Percent);
                case BandwidthRateUnit.fps: return FpsFormatter.GetString(containerRate.Fps);
                case BandwidthRateUnit.Mbps:
                    // Standard resolution: the five listed speeds get up to three decimals and any
                    // other speed none. MaxDisplayDecimal is set immediately before GetString, so
                    // a value left by an earlier call, including a HiRes one, never carries over.
                    switch (speed)
                    {
                        case PortSpeed.Speed10Mbps:
                        case PortSpeed.Speed100Mbps:
                        case PortSpeed.Speed1Gbps:
                        case PortSpeed.Speed10Gbps:
                        case PortSpeed.Speed10GbpsWan:
                            BpsFormatter.MaxDisplayDecimal = 3;
                            break;
                        default:
                            BpsFormatter.MaxDisplayDecimal = 0;
                            break;
                    }
                    return BpsFormatter.GetString(containerRate.Bps / 1e6);
                case BandwidthRateUnit.Gbps:
                    switch (speed)
                    {
                        case PortSpeed.Speed10Mbps:
                        case PortSpeed.Speed100Mbps:
                        case PortSpeed.Speed1Gbps:
                        case PortSpeed.Speed10Gbps:
                        case PortSpeed.Speed10GbpsWan:
                            BpsFormatter.MaxDisplayDecimal = 3;
                            break;
                        default:
                            BpsFormatter.MaxDisplayDecimal = 0;
                            break;
                    }
                    return BpsFormatter.GetString(containerRate.Bps / 1e9); 
                // Any unit other than the four handled ones throws NotImplementedException.
                default: throw new NotImplementedException("Invalid maximum rate unit type.");
            }
        }

        /// <summary>
        /// Same unit handling and scaling as GetValueFromContainer, but with the Bps decimal count
        /// tuned to each port speed.
        /// </summary>
        private string GetValueFromContainerHiRes(PortSpeed speed, BandwidthRateUnit bandwidthRateUnit, IBandwidthRate containerRate)
        {
            switch (bandwidthRateUnit)
            {
                case BandwidthRateUnit.Percent: return PercentFormatter.GetString(containerRate.Percent);
                case BandwidthRateUnit.fps: return FpsFormatter.GetString(containerRate.Fps);
                case BandwidthRateUnit.Mbps:
                    // Mbps decimals fall as the port gets faster: 3 at 10 Mbps, 2 at 100 Mbps, 1
                    // at 1 Gbps, and 0 at 10 Gbps and for every other speed, including the WAN
                    // variant.
                    switch (speed)
                    {
                        case PortSpeed.Speed10Mbps:
                            BpsFormatter.MaxDisplayDecimal = 3;
                            break;
                        case PortSpeed.Speed100Mbps:
                            BpsFormatter.MaxDisplayDecimal = 2;
                            break;
                        case PortSpeed.Speed1Gbps:
                            BpsFormatter.MaxDisplayDecimal = 1;
                            break;
                        case PortSpeed.Speed10Gbps:
                            BpsFormatter.MaxDisplayDecimal = 0;
                            break;
                        default:
                            BpsFormatter.MaxDisplayDecimal = 0;
                            break;
                    }
                    return BpsFormatter.GetString(containerRate.Bps / 1e6);
                case BandwidthRateUnit.Gbps:
                    // Gbps uses 3 decimals for the listed speeds, 4 for 1 Gbps and 0 for the rest.
                    // Example: Bps 987654321 on Speed1Gbps becomes 0.987654321, passed with
                    // MaxDisplayDecimal 4.
                    switch (speed)
                    {
                        case PortSpeed.Speed10Mbps:
                        case PortSpeed.Speed100Mbps:
                        case PortSpeed.Speed10Gbps:
                        case PortSpeed.Speed10GbpsWan:
                            BpsFormatter.MaxDisplayDecimal = 3;
                            break;
                        case PortSpeed.Speed1Gbps:
                            BpsFormatter.MaxDisplayDecimal = 4;
                            break;
                        default:
                            BpsFormatter.MaxDisplayDecimal = 0;
                            break;
                    }
                    return BpsFormatter.GetString(containerRate.Bps / 1e9);
                default: throw new NotImplementedException("Invalid maximum rate unit type.");
            }
        }

        /// <summary>
        /// Fetches the container under the lock, then formats it after the lock is released; the
        /// Min, Max and HiRes variants below follow the same two steps with a different callback or
        /// formatting routine.
        /// </summary>
        string IMultiStreamBandwidthModelElement<string>.GetValue(ETrafficStreamIdentifier streamNumber, PortSpeed speed, BandwidthRateUnit bandwidthRateUnit)
        {
            IBandwidthRate value;

            using (new LockingMechanism(this))
            {
                // No data flow validation. UI changes are valid
                value = ValueGetterCallback(streamNumber);
            }

            return GetValueFromContainer(speed, bandwidthRateUnit, value);
        }

        /// <summary>
        /// Same fetch as GetValue, but the result goes through the per-speed decimal table of
        /// GetValueFromContainerHiRes.
        /// </summary>
        string IMultiStreamBandwidthModelElement<string>.GetValueHiRes(ETrafficStreamIdentifier streamNumber,
                                                                       PortSpeed speed, BandwidthRateUnit bandwidthRateUnit)
        {
            IBandwidthRate value;

            using (new LockingMechanism(this))
            {
                // No data flow validation. UI changes are valid
                value = ValueGetterCallback(streamNumber);
            }

            return GetValueFromContainerHiRes(speed, bandwidthRateUnit, value);
        }

        /// <summary>
        /// Converts the text into a container unit and number before validating: Percent stays a
        /// percentage, while Mbps and Gbps are both sent as BandwidthRateBps after scaling.
        /// Example: "2.5" in Gbps becomes 2.5e9 bps.
        /// </summary>
        void IMultiStreamBandwidthModelElement<string>.SetValue(ETrafficStreamIdentifier streamNumber, BandwidthRateUnit bandwidthRateUnit, string value)
        {
            double containerValue;
            EBandwidthRate containerUnit;

            switch (bandwidthRateUnit)
            {
                case BandwidthRateUnit.Percent:
                    containerUnit = EBandwidthRate.BandwidthRatePercent;
                    containerValue = PercentFormatter.GetValue(value);
                    break;
                case BandwidthRateUnit.Mbps:
                    containerUnit = EBandwidthRate.BandwidthRateBps;
                    containerValue = BpsFormatter.GetValue(value) * 1e6;
                    break;
                case BandwidthRateUnit.Gbps:
                    containerUnit = EBandwidthRate.BandwidthRateBps;
                    containerValue = BpsFormatter.GetValue(value) * 1e9;
                    break;
                // Only Percent, Mbps and Gbps are accepted for writing; fps and any other unit
                // throw NotImplementedException.
                default: throw new NotImplementedException("Invalid maximum rate unit type.");
            }

            // With no validation callback set, the converted value is not passed on and nothing
            // further happens; when set, the callback runs under the element lock.
            if (BandwidthValidationMethod != null)
            {
                using (new LockingMechanism(this))
                {
                    BandwidthValidationMethod(streamNumber,
                                              containerUnit,
                                              containerValue);
                }
            }
        }

        /// <summary>
        /// Reads the per-stream minimum container and formats it at standard resolution.
        /// </summary>
        string IMultiStreamBandwidthModelElement<string>.GetMin(ETrafficStreamIdentifier streamNumber, PortSpeed speed, BandwidthRateUnit bandwidthRateUnit)
        {
            IBandwidthRate value;

            using (new LockingMechanism(this))
            {
                // No data flow validation. UI changes are valid
                value = MinGetterCallback(streamNumber);
            }

            return GetValueFromContainer(speed, bandwidthRateUnit, value);
        }

        /// <summary>
        /// Reads the per-stream minimum container and formats it with the HiRes decimal table.
        /// </summary>
        string IMultiStreamBandwidthModelElement<string>.GetMinHiRes(ETrafficStreamIdentifier streamNumber,
                                                                     PortSpeed speed, BandwidthRateUnit bandwidthRateUnit)
        {
            IBandwidthRate value;

            using (new LockingMechanism(this))
            {
                // No data flow validation. UI changes are valid
                value = MinGetterCallback(streamNumber);
            }

            return GetValueFromContainerHiRes(speed, bandwidthRateUnit, value);
        }

        /// <summary>
        /// Reads the per-stream maximum container and formats it at standard resolution.
        /// </summary>
        string IMultiStreamBandwidthModelElement<string>.GetMax(ETrafficStreamIdentifier streamNumber, PortSpeed speed, BandwidthRateUnit bandwidthRateUnit)
        {
            IBandwidthRate value;

            using (new LockingMechanism(this))
            {
                // No data flow validation. UI changes are valid
                value = MaxGetterCallback(streamNumber);
            }

            return GetValueFromContainer(speed, bandwidthRateUnit, value);
        }

        /// <summary>
        /// Reads the per-stream maximum container and formats it with the HiRes decimal table.
        /// </summary>
        string IMultiStreamBandwidthModelElement<string>.GetMaxHiRes(ETrafficStreamIdentifier streamNumber,
                                                                     PortSpeed speed, BandwidthRateUnit bandwidthRateUnit)
        {
            IBandwidthRate value;

            using (new LockingMechanism(this))
            {
                // No data flow validation. UI changes are valid
                value = MaxGetterCallback(streamNumber);
            }

            return GetValueFromContainerHiRes(speed, bandwidthRateUnit, value);
        }

        #endregion
    }

    public class MultiStreamDoubleModelElement : MultiStreamRangeValueModelElement<Double>, IMultiStreamRangeValueModelElement<string> 
    {
        #region Ctors

        /// <summary>
        /// Chains to the access-key constructor with a null key, so the DoubleFormatter is
        /// installed whichever constructor is used.
        /// </summary>
        public MultiStreamDoubleModelElement()
            : this(null)
        { }

        public MultiStreamDoubleModelElement(SharedAccessKey accessKey)
            : base(accessKey)
        {
            Formatter = new DoubleFormatter();
        }

        #endregion

        #region Methods

        string IMultiStreamValueModelElement<string>.GetValue(ETrafficStreamIdentifier streamNumber)
        {
            // Formats the Double from ValueGetterCallback; SetValue below does the reverse by
            // parsing with Formatter before the typed SetValue builds MultiStreamSetterArgs.
            return Formatter.GetString(((IMultiStreamValueModelElement<Double>)this).GetValue(streamNumber));
        }

        void IMultiStreamValueModelElement<string>.SetValue(ETrafficStreamIdentifier streamNumber, string value)
        {
            ((IMultiStreamValueModelElement<Double>)this).SetValue(streamNumber, Formatter.GetValue(value));
        }

        string IMultiStreamRangeValueModelElement<string>.GetMin(ETrafficStreamIdentifier streamNumber)
        {
            return Formatter.GetString(((IMultiStreamRangeValueModelElement<Double>)this).GetMin(streamNumber));
        }

        /// <summary>
        /// Minimum and maximum pass through the same Formatter as the value, so the bounds are
        /// displayed the same way as the value.
        /// </summary>
        string IMultiStreamRangeValueModelElement<string>.GetMax(ETrafficStreamIdentifier streamNumber)
        {
            return Formatter.GetString(((IMultiStreamRangeValueModelElement<Double>)this).GetMax(streamNumber));
        }

        #endregion
    }
}
