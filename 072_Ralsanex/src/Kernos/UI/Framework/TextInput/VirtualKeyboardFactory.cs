/*
 * Implements IVirtualKeyboardFactory as a stateless set of creation methods, with one overload
 * family for each kind of input value. Each method builds a new text-input manager from its
 * arguments and returns it through the configurable-manager interface, typed by the settings kind
 * that manager accepts. Bounds given as float, int or long are converted to strings before
 * construction, so every range-based manager receives its bounds as text. The class has no fields,
 * so its methods can be called in any order, and managers returned by separate calls share nothing
 * through the factory.
 */
using System;

using Ralsanex.Kernos.Framework.Types;

using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.UI.Framework.TextInput;

using Ralsanex.Kernos.UI.Framework.TextInput.Properties;

namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    /// <summary>
    /// Class that implement the virtual keyboard factory interface
    /// </summary>
    public class VirtualKeyboardFactory : IVirtualKeyboardFactory
    {
        #region IVirtualKeyboardFactory Members

        /// <summary>
        /// Passes both bounds through unchanged as strings, so they must already be in the text
        /// form the binary manager reads. This overload supplies no presets.
        /// </summary>
        public IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateBinaryTextInputManager(string maskString, string minValue, string maxValue, string textInputValueLabel, TextInputValidationMethod textInputValidationMethod)
        {
            return new BinaryTextInputManager(maskString, minValue, maxValue, textInputValueLabel, textInputValidationMethod);
        }

        /// <summary>
        /// Same as the previous overload, but also forwards a presets object to the manager's
        /// constructor.
        /// </summary>
        public IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateBinaryTextInputManager(string maskString, string minValue, string maxValue, string textInputValueLabel, ITextInputPresets textInputPresets, TextInputValidationMethod textInputValidationMethod)
        {
            return new BinaryTextInputManager(maskString, minValue, maxValue, textInputValueLabel, textInputPresets, textInputValidationMethod);
        }

        /// <summary>
        /// Converts each float bound with parameterless ToString, which follows the current
        /// culture: 0.5f becomes "0.5" or "0,5" depending on the thread's decimal separator. The
        /// manager receives that text as its range.
        /// </summary>
        public IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateFloatTextInputManager(string maskString, float minValue, float maxValue, string textInputValueLabel, TextInputValidationMethod textInputValidationMethod)
        {
            return new FloatTextInputManager(maskString, minValue.ToString(), maxValue.ToString(), textInputValueLabel, textInputValidationMethod);
        }

        /// <summary>
        /// Presets variant of the float-bound overload. The bounds go through the same
        /// culture-dependent ToString conversion.
        /// </summary>
        public IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateFloatTextInputManager(string maskString, float minValue, float maxValue, string textInputValueLabel, ITextInputPresets textInputPresets, TextInputValidationMethod textInputValidationMethod)
        {
            return new FloatTextInputManager(maskString, minValue.ToString(), maxValue.ToString(), textInputValueLabel, textInputPresets, textInputValidationMethod);
        }

        /// <summary>
        /// Takes the bounds as strings and forwards them verbatim, skipping any number formatting,
        /// so the caller controls the exact text the float manager receives.
        /// </summary>
        public IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateFloatTextInputManager(string maskString, string minValue, string maxValue, string textInputValueLabel, TextInputValidationMethod textInputValidationMethod)
        {
            return new FloatTextInputManager(maskString, minValue, maxValue, textInputValueLabel, textInputValidationMethod);
        }

        /// <summary>
        /// String-bound float overload with presets. The bounds pass through unconverted.
        /// </summary>
        public IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateFloatTextInputManager(string maskString, string minValue, string maxValue, string textInputValueLabel, ITextInputPresets textInputPresets, TextInputValidationMethod textInputValidationMethod)
        {
            return new FloatTextInputManager(maskString, minValue, maxValue, textInputValueLabel, textInputPresets, textInputValidationMethod);
        }

        /// <summary>
        /// Integer bounds are turned into decimal strings before the manager is built; for example,
        /// minValue -10 and maxValue 250 become "-10" and "250".
        /// </summary>
        public IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateIntegerTextInputManager(string maskString, int minValue, int maxValue, string textInputValueLabel, TextInputValidationMethod textInputValidationMethod)
        {
            return new IntegerTextInputManager(maskString, minValue.ToString(), maxValue.ToString(), textInputValueLabel, textInputValidationMethod);
        }

        /// <summary>
        /// Presets variant of the int overload, with the same ToString conversion of both bounds.
        /// </summary>
        public IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateIntegerTextInputManager(string maskString, int minValue, int maxValue, string textInputValueLabel, ITextInputPresets textInputPresets, TextInputValidationMethod textInputValidationMethod)
        {
            return new IntegerTextInputManager(maskString, minValue.ToString(), maxValue.ToString(), textInputValueLabel, textInputPresets, textInputValidationMethod);
        }

        /// <summary>
        /// Long overload for ranges beyond int: a maxValue of 5000000000 becomes "5000000000",
        /// which the int overload could not accept. Both overloads create the same manager type
        /// with string bounds.
        /// </summary>
        public IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateIntegerTextInputManager(string maskString, long minValue, long maxValue, string textInputValueLabel, TextInputValidationMethod textInputValidationMethod)
        {
            return new IntegerTextInputManager(maskString, minValue.ToString(), maxValue.ToString(), textInputValueLabel, textInputValidationMethod);
        }

        /// <summary>
        /// Presets variant of the long overload. Like the others, it converts both bounds to text
        /// before construction.
        /// </summary>
        public IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateIntegerTextInputManager(string maskString, long minValue, long maxValue, string textInputValueLabel, ITextInputPresets textInputPresets, TextInputValidationMethod textInputValidationMethod)
        {
            return new IntegerTextInputManager(maskString, minValue.ToString(), maxValue.ToString(), textInputValueLabel, textInputPresets, textInputValidationMethod);
        }

        /// <summary>
        /// Hexadecimal bounds are strings and are forwarded verbatim, so they must already be in
        /// the format the hexadecimal manager parses.
        /// </summary>
        public IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateHexadecimalTextInputManager(string maskString, string minValue, string maxValue, string textInputValueLabel, TextInputValidationMethod textInputValidationMethod)
        {
            return new HexadecimalTextInputManager(maskString, minValue, maxValue, textInputValueLabel, textInputValidationMethod);
        }

        /// <summary>
        /// Presets variant. It passes the mask and bounds unchanged.
        /// </summary>
        public IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateHexadecimalTextInputManager(string maskString, string minValue, string maxValue, string textInputValueLabel, ITextInputPresets textInputPresets, TextInputValidationMethod textInputValidationMethod)
        {
            return new HexadecimalTextInputManager(maskString, minValue, maxValue, textInputValueLabel, textInputPresets, textInputValidationMethod);
        }

        /// <summary>
        /// Unlike the numeric families, the IPv4 manager takes no mask string. Only the bounds,
        /// label and validation method are forwarded.
        /// </summary>
        public IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateIpAddressTextInputManager(string minValue, string maxValue, string textInputValueLabel, TextInputValidationMethod textInputValidationMethod)
        {
            return new IpAddressTextInputManager(minValue, maxValue, textInputValueLabel, textInputValidationMethod);
        }

        /// <summary>
        /// Presets variant of the IPv4 overload.
        /// </summary>
        public IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateIpAddressTextInputManager(string minValue, string maxValue, string textInputValueLabel, ITextInputPresets textInputPresets, TextInputValidationMethod textInputValidationMethod)
        {
            return new IpAddressTextInputManager(minValue, maxValue, textInputValueLabel, textInputPresets, textInputValidationMethod);
        }

        /// <summary>
        /// Calls the IPv6 constructor without a firstHalfAddressEditionMode argument, so whatever
        /// that constructor uses for it applies.
        /// </summary>
        public IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateIpv6AddressTextInputManager(string minValue, string maxValue, string textInputValueLabel, TextInputValidationMethod textInputValidationMethod)
        {
            return new Ipv6AddressTextInputManager(minValue, maxValue, textInputValueLabel, textInputValidationMethod);
        }

        /// <summary>
        /// Forwards firstHalfAddressEditionMode to the manager, so the caller sets it explicitly.
        /// </summary>
        public IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateIpv6AddressTextInputManager(string minValue, string maxValue, bool firstHalfAddressEditionMode, string textInputValueLabel, TextInputValidationMethod textInputValidationMethod)
        {
            return new Ipv6AddressTextInputManager(minValue, maxValue, firstHalfAddressEditionMode, textInputValueLabel, textInputValidationMethod);
        }

        /// <summary>
        /// Presets variant without the edition-mode flag.
        /// </summary>
        public IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateIpv6AddressTextInputManager(string minValue, string maxValue, string textInputValueLabel, ITextInputPresets textInputPresets, TextInputValidationMethod textInputValidationMethod)
        {
            return new Ipv6AddressTextInputManager(minValue, maxValue, textInputValueLabel, textInputPresets, textInputValidationMethod);
        }

        /// <summary>
        /// Most complete IPv6 overload. It forwards the edition-mode flag and the presets together.
        /// </summary>
        public IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateIpv6AddressTextInputManager(string minValue, string maxValue, bool firstHalfAddressEditionMode, string textInputValueLabel, ITextInputPresets textInputPresets, TextInputValidationMethod textInputValidationMethod)
        {
            return new Ipv6AddressTextInputManager(minValue, maxValue, firstHalfAddressEditionMode, textInputValueLabel, textInputPresets, textInputValidationMethod);
        }

        /// <summary>
        /// The MAC manager, like the IP ones, is built without a mask string.
        /// </summary>
        public IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateMacAddressTextInputManager(string minValue, string maxValue, string textInputValueLabel, TextInputValidationMethod textInputValidationMethod)
        {
            return new MacAddressTextInputManager(minValue, maxValue, textInputValueLabel, textInputValidationMethod);
        }

        /// <summary>
        /// Presets variant of the MAC overload.
        /// </summary>
        public IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateMacAddressTextInputManager(string minValue, string maxValue, string textInputValueLabel, ITextInputPresets textInputPresets, TextInputValidationMethod textInputValidationMethod)
        {
            return new MacAddressTextInputManager(minValue, maxValue, textInputValueLabel, textInputPresets, textInputValidationMethod);
        }

        /// <summary>
        /// String managers are limited by a maximum character count instead of a range and return
        /// the string-settings interface. This overload passes no mask, presets or keypad map.
        /// </summary>
        public IConfigurableTextInputManager<IMaskStringTextInputSettings> CreateStringTextInputManager(int maxChar, string textInputValueLabel, TextInputValidationMethod textInputValidationMethod)
        {
            return new StringTextInputManager(maxChar, textInputValueLabel, textInputValidationMethod);
        }
        /// <summary>
        /// Adds a KeypadMap, forwarded as the last constructor argument.
        /// </summary>
        public IConfigurableTextInputManager<IMaskStringTextInputSettings> CreateStringTextInputManager(int maxChar, string textInputValueLabel, TextInputValidationMethod textInputValidationMethod, KeypadMap keypadMap)
        {
            return new StringTextInputManager(maxChar, textInputValueLabel, textInputValidationMethod, keypadMap);
        }

        /// <summary>
        /// Presets go between the label and the validation method, the same position used
        /// throughout this class.
        /// </summary>
        public IConfigurableTextInputManager<IMaskStringTextInputSettings> CreateStringTextInputManager(int maxChar, string textInputValueLabel, ITextInputPresets textInputPresets, TextInputValidationMethod textInputValidationMethod)
        {
            return new StringTextInputManager(maxChar, textInputValueLabel, textInputPresets, textInputValidationMethod);
        }
        /// <summary>
        /// Presets and keypad map together, still without a mask.
        /// </summary>
        public IConfigurableTextInputManager<IMaskStringTextInputSettings> CreateStringTextInputManager(int maxChar, string textInputValueLabel, ITextInputPresets textInputPresets, TextInputValidationMethod textInputValidationMethod, KeypadMap keypadMap)
        {
            return new StringTextInputManager(maxChar, textInputValueLabel, textInputPresets, textInputValidationMethod, keypadMap);
        }

        /// <summary>
        /// Mask-based string overloads put the mask string first, ahead of maxChar.
        /// </summary>
        public IConfigurableTextInputManager<IMaskStringTextInputSettings> CreateStringTextInputManager(string maskString, int maxChar, string textInputValueLabel, TextInputValidationMethod textInputValidationMethod)
        {
            return new StringTextInputManager(maskString, maxChar, textInputValueLabel, textInputValidationMethod);
        }
        /// <summary>
        /// Mask and keypad map, with no presets.
        /// </summary>
        public IConfigurableTextInputManager<IMaskStringTextInputSettings> CreateStringTextInputManager(string maskString, int maxChar, string textInputValueLabel, TextInputValidationMethod textInputValidationMethod, KeypadMap keypadMap)
        {
            return new StringTextInputManager(maskString, maxChar, textInputValueLabel, textInputValidationMethod, keypadMap);
        }

        /// <summary>
        /// Mask and presets, with no keypad map.
        /// </summary>
        public IConfigurableTextInputManager<IMaskStringTextInputSettings> CreateStringTextInputManager(string maskString, int maxChar, string textInputValueLabel, ITextInputPresets textInputPresets, TextInputValidationMethod textInputValidationMethod)
        {
            return new StringTextInputManager(maskString, maxChar, textInputValueLabel, textInputPresets, textInputValidationMethod);
        }
        /// <summary>
        /// Most complete string overload. It forwards mask, limit, presets and keypad map.
        /// </summary>
        public IConfigurableTextInputManager<IMaskStringTextInputSettings> CreateStringTextInputManager(string maskString, int maxChar, string textInputValueLabel, ITextInputPresets textInputPresets, TextInputValidationMethod textInputValidationMethod, KeypadMap keypadMap)
        {
            return new StringTextInputManager(maskString, maxChar, textInputValueLabel, textInputPresets, textInputValidationMethod, keypadMap);
        }

        /// <summary>
        /// Kept for callers that still pass bounds: minValue and maxValue are accepted but never
        /// forwarded, so this builds exactly what the next overload builds. The Obsolete attribute
        /// makes the compiler warn at each call site.
        /// </summary>
        [Obsolete("Mininum and maximum values are no longer shown in the popup")]
        public IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateTimeTextInputManager(TimeFormatType timeFormatType, string minValue, string maxValue, string textInputValueLabel, TextInputValidationMethod textInputValidationMethod)
        {
            return new TimeTextInputManager(timeFormatType, textInputValueLabel, textInputValidationMethod);
        }

        /// <summary>
        /// Time managers take a TimeFormatType and no range at all.
        /// </summary>
        public IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateTimeTextInputManager(TimeFormatType timeFormatType, string textInputValueLabel, TextInputValidationMethod textInputValidationMethod)
        {
            return new TimeTextInputManager(timeFormatType, textInputValueLabel, textInputValidationMethod);
        }

        /// <summary>
        /// Presets variant of the time overload.
        /// </summary>
        public IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateTimeTextInputManager(TimeFormatType timeFormatType, string textInputValueLabel, ITextInputPresets textInputPresets, TextInputValidationMethod textInputValidationMethod)
        {
            return new TimeTextInputManager(timeFormatType, textInputValueLabel, textInputPresets, textInputValidationMethod);
        }

        /// <summary>
        /// Follows the maxChar-only string pattern but creates a T50StringTextInputManager. The T50
        /// family has no mask or keypad-map overload.
        /// </summary>
        public IConfigurableTextInputManager<IMaskStringTextInputSettings> CreateT50StringTextInputManager(int maxChar, string textInputValueLabel, TextInputValidationMethod textInputValidationMethod)
        {
            return new T50StringTextInputManager(maxChar, textInputValueLabel, textInputValidationMethod);
        }

        /// <summary>
        /// Presets variant of the T50 overload.
        /// </summary>
        public IConfigurableTextInputManager<IMaskStringTextInputSettings> CreateT50StringTextInputManager(int maxChar, string textInputValueLabel, ITextInputPresets textInputPresets, TextInputValidationMethod textInputValidationMethod)
        {
            return new T50StringTextInputManager(maxChar, textInputValueLabel, textInputPresets, textInputValidationMethod);
        }

        /// <summary>
        /// The only password overload. It takes a minimum as well as a maximum character count,
        /// returns the password-settings interface, and has no presets variant.
        /// </summary>
        public IConfigurableTextInputManager<IPasswordStringTextInputSettings> CreatePasswordStringTextInputManager(int minChar, int maxChar, string textInputValueLabel, TextInputValidationMethod textInputValidationMethod)
        {
            return new PasswordStringTextInputManager(minChar, maxChar, textInputValueLabel, textInputValidationMethod);
        }

        /// <summary>
        /// Passes null cast to ITextInputPresets, which selects the constructor overload with that
        /// parameter type. The result matches the next method called with null presets.
        /// </summary>
        public IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateDurationTextInputManager(DurationFormatType durationFormatType, string minValue, string maxValue, string textInputValueLabel, TextInputValidationMethod textInputValidationMethod)
        {
            return new DurationTextInputManager(durationFormatType, minValue, maxValue, textInputValueLabel, (ITextInputPresets)null, textInputValidationMethod);
        }

        /// <summary>
        /// Duration bounds are strings forwarded unchanged, so their text must match what the
        /// chosen DurationFormatType expects.
        /// </summary>
        public IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateDurationTextInputManager(DurationFormatType durationFormatType, string minValue, string maxValue, string textInputValueLabel, ITextInputPresets textInputPresets, TextInputValidationMethod textInputValidationMethod)
        {
            return new DurationTextInputManager(durationFormatType, minValue, maxValue, textInputValueLabel, textInputPresets, textInputValidationMethod);
        }

        #endregion
    }
}
