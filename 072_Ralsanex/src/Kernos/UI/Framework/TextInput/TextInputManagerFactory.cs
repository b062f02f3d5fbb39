/*
 * Builds text input managers for binary, float, integer, hexadecimal, IPv4, IPv6, MAC address,
 * string, T50 string, password, time and duration values, each returned through a configurable
 * manager interface typed by its settings kind. Every overload that takes a help action constructs
 * the concrete manager class itself, while every overload without one creates a fresh
 * VirtualKeyboardFactory and forwards its arguments to the matching factory method. The class has
 * no fields, so nothing is shared between calls and the methods can be called in any order. Float
 * bounds are turned into strings on both paths, while int and long bounds become strings only when
 * a manager is constructed directly.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;
using Action = Ralsanex.Kernos.Framework.Core.Action;

namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    /// <summary>
    /// Marked obsolete without the error flag, so callers still compile but get a warning. The
    /// Action alias above makes every helpAction parameter the framework's Core Action type.
    /// Without it, the name would be ambiguous with System.Action, because both namespaces are
    /// imported. The class is not declared static, so it can be instantiated, but an instance holds
    /// nothing and offers nothing beyond these static members.
    /// </summary>
    [Obsolete("Please use the VirtualKeyboardFactory class instead, as it is non-static and can be added extension methods.")]
    public class TextInputManagerFactory
    {
        #region Binary

        /// <summary>
        /// Binary overload without presets or help. It builds a VirtualKeyboardFactory for this one
        /// call and returns whatever the factory's matching method returns. The bounds are strings
        /// and are passed through untouched; this class neither parses them nor checks that the
        /// minimum is below the maximum.
        /// </summary>
        public static IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateBinaryTextInputManager(string maskString, string minValue, string maxValue,
            string textInputValueLabel, TextInputValidationMethod textInputValidationMethod)
        {
            // The factory is a local that is dropped after the call. No factory is cached, so two
            // calls to this method use two separate factory instances.
            var factory = new VirtualKeyboardFactory();
            return factory.CreateBinaryTextInputManager(maskString, minValue, maxValue, textInputValueLabel, textInputValidationMethod);
        }

        /// <summary>
        /// Same as the previous overload with a presets object added. It is forwarded unchanged and
        /// sits between the label and the validation method, exactly as in the incoming parameter
        /// list.
        /// </summary>
        public static IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateBinaryTextInputManager(string maskString, string minValue, string maxValue,
            string textInputValueLabel, ITextInputPresets textInputPresets, TextInputValidationMethod textInputValidationMethod)
        {
            var factory = new VirtualKeyboardFactory();
            return factory.CreateBinaryTextInputManager(maskString, minValue, maxValue, textInputValueLabel, textInputPresets, textInputValidationMethod);
        }

        /// <summary>
        /// With a help action the factory is bypassed and a BinaryTextInputManager is constructed
        /// directly. The result comes straight from the constructor rather than through a factory
        /// method, which is the split every help-action overload in this class follows.
        /// </summary>
        public static IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateBinaryTextInputManager(string maskString, string minValue, string maxValue,
            string textInputValueLabel, TextInputValidationMethod textInputValidationMethod, Action helpAction)
        {
            return new BinaryTextInputManager(maskString, minValue, maxValue, textInputValueLabel, textInputValidationMethod, helpAction);
        }

        /// <summary>
        /// Full binary variant: presets and help action both reach the BinaryTextInputManager
        /// constructor, with presets placed before the validation method and the help action last.
        /// </summary>
        public static IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateBinaryTextInputManager(string maskString, string minValue, string maxValue,
            string textInputValueLabel, ITextInputPresets textInputPresets, TextInputValidationMethod textInputValidationMethod, Action helpAction)
        {
            return new BinaryTextInputManager(maskString, minValue, maxValue, textInputValueLabel, textInputPresets, textInputValidationMethod, helpAction);
        }

        #endregion

        #region Float
        
        /// <summary>
        /// Float bounds arrive as float values and are turned into strings with float.ToString()
        /// before forwarding, which formats with the current thread culture. For instance, 2.5f
        /// becomes "2.5" under an English culture and "2,5" under a culture whose decimal separator
        /// is a comma.
        /// </summary>
        public static IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateFloatTextInputManager(string maskString, float minValue, float maxValue,
            string textInputValueLabel, TextInputValidationMethod textInputValidationMethod)
        {
            var factory = new VirtualKeyboardFactory();
            // Because both bounds are converted here, the factory is called with string bounds,
            // the same shape the string-bound float overloads further down use.
            return factory.CreateFloatTextInputManager(maskString, minValue.ToString(), maxValue.ToString(), textInputValueLabel, textInputValidationMethod);
        }

        /// <summary>
        /// Presets variant of the float-bound overload. The same culture-based conversion of both
        /// bounds happens before the factory call, and the presets object is forwarded unchanged.
        /// </summary>
        public static IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateFloatTextInputManager(string maskString, float minValue, float maxValue,
            string textInputValueLabel, ITextInputPresets textInputPresets, TextInputValidationMethod textInputValidationMethod)
        {
            var factory = new VirtualKeyboardFactory();
            return factory.CreateFloatTextInputManager(maskString, minValue.ToString(), maxValue.ToString(), textInputValueLabel, textInputPresets, textInputValidationMethod);
        }

        /// <summary>
        /// Help-action variant. The float bounds are converted to strings and handed to the
        /// FloatTextInputManager constructor directly, in the same string form the factory path
        /// receives.
        /// </summary>
        public static IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateFloatTextInputManager(string maskString, float minValue, float maxValue,
            string textInputValueLabel, TextInputValidationMethod textInputValidationMethod, Action helpAction)
        {
            return new FloatTextInputManager(maskString, minValue.ToString(), maxValue.ToString(), textInputValueLabel, textInputValidationMethod, helpAction);
        }

        /// <summary>
        /// Presets and help action together. Both float bounds are again converted with ToString()
        /// before the manager is constructed, and presets precede the validation method in the
        /// constructor call.
        /// </summary>
        public static IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateFloatTextInputManager(string maskString, float minValue, float maxValue,
            string textInputValueLabel, ITextInputPresets textInputPresets, TextInputValidationMethod textInputValidationMethod, Action helpAction)
        {
            return new FloatTextInputManager(maskString, minValue.ToString(), maxValue.ToString(), textInputValueLabel, textInputPresets, textInputValidationMethod, helpAction);
        }

        /// <summary>
        /// String-bound float overloads let the caller set the exact text of the limits, because no
        /// conversion happens in this class. For example, passing "-10.5" and "10.5" forwards those
        /// texts as given, whatever the current culture.
        /// </summary>
        public static IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateFloatTextInputManager(string maskString, string minValue, string maxValue,
            string textInputValueLabel, TextInputValidationMethod textInputValidationMethod)
        {
            var factory = new VirtualKeyboardFactory();
            return factory.CreateFloatTextInputManager(maskString, minValue, maxValue, textInputValueLabel, textInputValidationMethod);
        }

        /// <summary>
        /// Adds presets to the string-bound float call. All arguments reach the factory in the
        /// order they arrive.
        /// </summary>
        public static IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateFloatTextInputManager(string maskString, string minValue, string maxValue,
            string textInputValueLabel, ITextInputPresets textInputPresets, TextInputValidationMethod textInputValidationMethod)
        {
            var factory = new VirtualKeyboardFactory();
            return factory.CreateFloatTextInputManager(maskString, minValue, maxValue, textInputValueLabel, textInputPresets, textInputValidationMethod);
        }

        /// <summary>
        /// String-bound float with a help action. It constructs FloatTextInputManager directly and
        /// does not touch the factory.
        /// </summary>
        public static IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateFloatTextInputManager(string maskString, string minValue, string maxValue,
            string textInputValueLabel, TextInputValidationMethod textInputValidationMethod, Action helpAction)
        {
            return new FloatTextInputManager(maskString, minValue, maxValue, textInputValueLabel, textInputValidationMethod, helpAction);
        }

        /// <summary>
        /// String-bound float with presets and a help action, built by direct construction with the
        /// strings forwarded untouched.
        /// </summary>
        public static IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateFloatTextInputManager(string maskString, string minValue, string maxValue,
            string textInputValueLabel, ITextInputPresets textInputPresets, TextInputValidationMethod textInputValidationMethod, Action helpAction)
        {
            return new FloatTextInputManager(maskString, minValue, maxValue, textInputValueLabel, textInputPresets, textInputValidationMethod, helpAction);
        }

        #endregion

        #region Integer

        /// <summary>
        /// Integer bounds as int. On this factory path they are passed as numbers, with no string
        /// conversion in this class. A call with int literals such as 0 and 255 binds to this
        /// overload rather than the long one, by ordinary C# overload resolution.
        /// </summary>
        public static IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateIntegerTextInputManager(string maskString, int minValue, int maxValue,
            string textInputValueLabel, TextInputValidationMethod textInputValidationMethod)
        {
            var factory = new VirtualKeyboardFactory();
            return factory.CreateIntegerTextInputManager(maskString, minValue, maxValue, textInputValueLabel, textInputValidationMethod);
        }

        /// <summary>
        /// Presets variant of the int-bound factory path. Bounds stay numeric and presets are
        /// forwarded in the same position the caller gave them.
        /// </summary>
        public static IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateIntegerTextInputManager(string maskString, int minValue, int maxValue,
            string textInputValueLabel, ITextInputPresets textInputPresets, TextInputValidationMethod textInputValidationMethod)
        {
            var factory = new VirtualKeyboardFactory();
            return factory.CreateIntegerTextInputManager(maskString, minValue, maxValue, textInputValueLabel, textInputPresets, textInputValidationMethod);
        }

        /// <summary>
        /// With a help action, the int bounds become strings for the IntegerTextInputManager
        /// constructor. For example, minValue 0 and maxValue 255 become "0" and "255".
        /// </summary>
        public static IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateIntegerTextInputManager(string maskString, int minValue, int maxValue,
            string textInputValueLabel, TextInputValidationMethod textInputValidationMethod, Action helpAction)
        {
            return new IntegerTextInputManager(maskString, minValue.ToString(), maxValue.ToString(), textInputValueLabel, textInputValidationMethod, helpAction);
        }

        /// <summary>
        /// Presets and help together. Both int bounds are converted to strings exactly as in the
        /// overload above before direct construction.
        /// </summary>
        public static IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateIntegerTextInputManager(string maskString, int minValue, int maxValue,
            string textInputValueLabel, ITextInputPresets textInputPresets, TextInputValidationMethod textInputValidationMethod, Action helpAction)
        {
            return new IntegerTextInputManager(maskString, minValue.ToString(), maxValue.ToString(), textInputValueLabel, textInputPresets, textInputValidationMethod, helpAction);
        }

        /// <summary>
        /// Long-bound overload, allowing limits beyond the int range such as 0 to 4294967295.
        /// Callers must pass long-typed values to reach it. The values go to the factory as they
        /// are, without being turned into strings here.
        /// </summary>
        public static IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateIntegerTextInputManager(string maskString, long minValue, long maxValue,
            string textInputValueLabel, TextInputValidationMethod textInputValidationMethod)
        {
            var factory = new VirtualKeyboardFactory();
            return factory.CreateIntegerTextInputManager(maskString, minValue, maxValue, textInputValueLabel, textInputValidationMethod);
        }

        /// <summary>
        /// Long bounds with presets, forwarded to the factory unchanged alongside the presets
        /// object.
        /// </summary>
        public static IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateIntegerTextInputManager(string maskString, long minValue, long maxValue,
            string textInputValueLabel, ITextInputPresets textInputPresets, TextInputValidationMethod textInputValidationMethod)
        {
            var factory = new VirtualKeyboardFactory();
            return factory.CreateIntegerTextInputManager(maskString, minValue, maxValue, textInputValueLabel, textInputPresets, textInputValidationMethod);
        }

        /// <summary>
        /// Long bounds with a help action. They are converted with ToString() and passed to
        /// IntegerTextInputManager with the same argument shape the int variant uses, so both
        /// numeric widths end up as plain digit strings.
        /// </summary>
        public static IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateIntegerTextInputManager(string maskString, long minValue, long maxValue,
            string textInputValueLabel, TextInputValidationMethod textInputValidationMethod, Action helpAction)
        {
            return new IntegerTextInputManager(maskString, minValue.ToString(), maxValue.ToString(), textInputValueLabel, textInputValidationMethod, helpAction);
        }

        /// <summary>
        /// Long bounds with presets and a help action, converted to strings for direct
        /// construction.
        /// </summary>
        public static IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateIntegerTextInputManager(string maskString, long minValue, long maxValue,
            string textInputValueLabel, ITextInputPresets textInputPresets, TextInputValidationMethod textInputValidationMethod, Action helpAction)
        {
            return new IntegerTextInputManager(maskString, minValue.ToString(), maxValue.ToString(), textInputValueLabel, textInputPresets, textInputValidationMethod, helpAction);
        }

        #endregion

        #region Hexadecimal

        /// <summary>
        /// Hexadecimal limits are strings and pass through unchanged. This class neither parses
        /// them as hexadecimal nor compares them.
        /// </summary>
        public static IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateHexadecimalTextInputManager(string maskString, string minValue, string maxValue,
            string textInputValueLabel, TextInputValidationMethod textInputValidationMethod)
        {
            var factory = new VirtualKeyboardFactory();
            return factory.CreateHexadecimalTextInputManager(maskString, minValue, maxValue, textInputValueLabel, textInputValidationMethod);
        }

        /// <summary>
        /// Hexadecimal with presets. It goes through a fresh factory like every overload in this
        /// class that lacks a help action.
        /// </summary>
        public static IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateHexadecimalTextInputManager(string maskString, string minValue, string maxValue,
            string textInputValueLabel, ITextInputPresets textInputPresets, TextInputValidationMethod textInputValidationMethod)
        {
            var factory = new VirtualKeyboardFactory();
            return factory.CreateHexadecimalTextInputManager(maskString, minValue, maxValue, textInputValueLabel, textInputPresets, textInputValidationMethod);
        }

        /// <summary>
        /// Hexadecimal with a help action. HexadecimalTextInputManager is constructed directly from
        /// the untouched strings.
        /// </summary>
        public static IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateHexadecimalTextInputManager(string maskString, string minValue, string maxValue,
            string textInputValueLabel, TextInputValidationMethod textInputValidationMethod, Action helpAction)
        {
            return new HexadecimalTextInputManager(maskString, minValue, maxValue, textInputValueLabel, textInputValidationMethod, helpAction);
        }

        /// <summary>
        /// Hexadecimal with presets and a help action, constructed directly with presets before the
        /// validation method.
        /// </summary>
        public static IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateHexadecimalTextInputManager(string maskString, string minValue, string maxValue,
            string textInputValueLabel, ITextInputPresets textInputPresets, TextInputValidationMethod textInputValidationMethod, Action helpAction)
        {
            return new HexadecimalTextInputManager(maskString, minValue, maxValue, textInputValueLabel, textInputPresets, textInputValidationMethod, helpAction);
        }

        #endregion

        #region Ip Address

        /// <summary>
        /// IPv4 overloads take no mask string, unlike the numeric ones. The caller supplies only
        /// the bounds, label and validation method, and any mask comes from the factory or the
        /// manager.
        /// </summary>
        public static IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateIpAddressTextInputManager(string minValue, string maxValue,
            string textInputValueLabel, TextInputValidationMethod textInputValidationMethod)
        {
            var factory = new VirtualKeyboardFactory();
            return factory.CreateIpAddressTextInputManager(minValue, maxValue, textInputValueLabel, textInputValidationMethod);
        }

        /// <summary>
        /// Help-action IPv4 variant that constructs IpAddressTextInputManager directly. In this
        /// region, help overloads are interleaved with presets overloads, but each one still maps
        /// to the argument list of the same shape.
        /// </summary>
        public static IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateIpAddressTextInputManager(string minValue, string maxValue,
            string textInputValueLabel, TextInputValidationMethod textInputValidationMethod, Action helpAction)
        {
            return new IpAddressTextInputManager(minValue, maxValue, textInputValueLabel, textInputValidationMethod, helpAction);
        }

        /// <summary>
        /// IPv4 with presets, sent through the factory.
        /// </summary>
        public static IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateIpAddressTextInputManager(string minValue, string maxValue,
            string textInputValueLabel, ITextInputPresets textInputPresets, TextInputValidationMethod textInputValidationMethod)
        {
            var factory = new VirtualKeyboardFactory();
            return factory.CreateIpAddressTextInputManager(minValue, maxValue, textInputValueLabel, textInputPresets, textInputValidationMethod);
        }

        /// <summary>
        /// IPv4 with presets and a help action, constructed directly with all five arguments in
        /// incoming order.
        /// </summary>
        public static IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateIpAddressTextInputManager(string minValue, string maxValue,
            string textInputValueLabel, ITextInputPresets textInputPresets, TextInputValidationMethod textInputValidationMethod, Action helpAction)
        {
            return new IpAddressTextInputManager(minValue, maxValue, textInputValueLabel, textInputPresets, textInputValidationMethod, helpAction);
        }

        #endregion

        #region IPv6 Address

        /// <summary>
        /// IPv6 overloads come in pairs, with and without the firstHalfAddressEditionMode flag.
        /// Without the flag, the call goes to a factory method that also lacks it, so whatever mode
        /// then applies is decided there, not here.
        /// </summary>
        public static IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateIpv6AddressTextInputManager(string minValue, string maxValue,
            string textInputValueLabel, TextInputValidationMethod textInputValidationMethod)
        {
            var factory = new VirtualKeyboardFactory();
            return factory.CreateIpv6AddressTextInputManager(minValue, maxValue, textInputValueLabel, textInputValidationMethod);
        }

        /// <summary>
        /// The flag is forwarded unchanged as the third argument, right after the bounds, matching
        /// its place in this method's own parameter list.
        /// </summary>
        public static IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateIpv6AddressTextInputManager(string minValue, string maxValue,
            bool firstHalfAddressEditionMode, string textInputValueLabel, TextInputValidationMethod textInputValidationMethod)
        {
            var factory = new VirtualKeyboardFactory();
            return factory.CreateIpv6AddressTextInputManager(minValue, maxValue, firstHalfAddressEditionMode, textInputValueLabel, textInputValidationMethod);
        }

        /// <summary>
        /// IPv6 with a help action and no flag. Ipv6AddressTextInputManager is constructed directly
        /// through its flag-less constructor.
        /// </summary>
        public static IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateIpv6AddressTextInputManager(string minValue, string maxValue,
            string textInputValueLabel, TextInputValidationMethod textInputValidationMethod, Action helpAction)
        {
            return new Ipv6AddressTextInputManager(minValue, maxValue, textInputValueLabel, textInputValidationMethod, helpAction);
        }

        /// <summary>
        /// IPv6 with the flag and a help action. All values, including the flag, go straight to the
        /// constructor.
        /// </summary>
        public static IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateIpv6AddressTextInputManager(string minValue, string maxValue,
            bool firstHalfAddressEditionMode, string textInputValueLabel, TextInputValidationMethod textInputValidationMethod, Action helpAction)
        {
            return new Ipv6AddressTextInputManager(minValue, maxValue, firstHalfAddressEditionMode, textInputValueLabel, textInputValidationMethod, helpAction);
        }

        /// <summary>
        /// IPv6 with presets and no flag, sent through a fresh factory.
        /// </summary>
        public static IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateIpv6AddressTextInputManager(string minValue, string maxValue,
            string textInputValueLabel, ITextInputPresets textInputPresets, TextInputValidationMethod textInputValidationMethod)
        {
            var factory = new VirtualKeyboardFactory();
            return factory.CreateIpv6AddressTextInputManager(minValue, maxValue, textInputValueLabel, textInputPresets, textInputValidationMethod);
        }

        /// <summary>
        /// IPv6 with flag and presets. Presets follow the label, and the flag sits third, as in
        /// every flagged overload.
        /// </summary>
        public static IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateIpv6AddressTextInputManager(string minValue, string maxValue,
            bool firstHalfAddressEditionMode, string textInputValueLabel, ITextInputPresets textInputPresets, TextInputValidationMethod textInputValidationMethod)
        {
            var factory = new VirtualKeyboardFactory();
            return factory.CreateIpv6AddressTextInputManager(minValue, maxValue, firstHalfAddressEditionMode, textInputValueLabel, textInputPresets, textInputValidationMethod);
        }

        /// <summary>
        /// IPv6 with presets and a help action but no flag, constructed directly.
        /// </summary>
        public static IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateIpv6AddressTextInputManager(string minValue, string maxValue,
            string textInputValueLabel, ITextInputPresets textInputPresets, TextInputValidationMethod textInputValidationMethod, Action helpAction)
        {
            return new Ipv6AddressTextInputManager(minValue, maxValue, textInputValueLabel, textInputPresets, textInputValidationMethod, helpAction);
        }

        /// <summary>
        /// The fullest IPv6 variant: flag, presets and help action all reach the constructor in the
        /// order the parameters are declared.
        /// </summary>
        public static IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateIpv6AddressTextInputManager(string minValue, string maxValue,
            bool firstHalfAddressEditionMode, string textInputValueLabel, ITextInputPresets textInputPresets, TextInputValidationMethod textInputValidationMethod,
            Action helpAction)
        {
            return new Ipv6AddressTextInputManager(minValue, maxValue, firstHalfAddressEditionMode, textInputValueLabel, textInputPresets, textInputValidationMethod, helpAction);
        }

        #endregion

        #region MAC Address

        /// <summary>
        /// MAC address overloads follow the IPv4 shape. They take string bounds and no mask string,
        /// and split between the factory and direct construction depending on whether a help action
        /// is given.
        /// </summary>
        public static IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateMacAddressTextInputManager(string minValue, string maxValue,
            string textInputValueLabel, TextInputValidationMethod textInputValidationMethod)
        {
            var factory = new VirtualKeyboardFactory();
            return factory.CreateMacAddressTextInputManager(minValue, maxValue, textInputValueLabel, textInputValidationMethod);
        }

        /// <summary>
        /// MAC with a help action. MacAddressTextInputManager is constructed directly.
        /// </summary>
        public static IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateMacAddressTextInputManager(string minValue, string maxValue,
            string textInputValueLabel, TextInputValidationMethod textInputValidationMethod, Action helpAction)
        {
            return new MacAddressTextInputManager(minValue, maxValue, textInputValueLabel, textInputValidationMethod, helpAction);
        }

        /// <summary>
        /// MAC with presets, forwarded through the factory unchanged.
        /// </summary>
        public static IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateMacAddressTextInputManager(string minValue, string maxValue,
            string textInputValueLabel, ITextInputPresets textInputPresets, TextInputValidationMethod textInputValidationMethod)
        {
            var factory = new VirtualKeyboardFactory();
            return factory.CreateMacAddressTextInputManager(minValue, maxValue, textInputValueLabel, textInputPresets, textInputValidationMethod);
        }

        /// <summary>
        /// MAC with presets and a help action, constructed directly with presets before the
        /// validation method.
        /// </summary>
        public static IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateMacAddressTextInputManager(string minValue, string maxValue,
            string textInputValueLabel, ITextInputPresets textInputPresets, TextInputValidationMethod textInputValidationMethod, Action helpAction)
        {
            return new MacAddressTextInputManager(minValue, maxValue, textInputValueLabel, textInputPresets, textInputValidationMethod, helpAction);
        }

        #endregion

        #region String

        /// <summary>
        /// String managers take a maximum character count instead of bounds. They return settings
        /// typed as IMaskStringTextInputSettings rather than the range settings used by the
        /// numeric, address and time regions.
        /// </summary>
        public static IConfigurableTextInputManager<IMaskStringTextInputSettings> CreateStringTextInputManager(int maxChar,
            string textInputValueLabel, TextInputValidationMethod textInputValidationMethod)
        {
            var factory = new VirtualKeyboardFactory();
            return factory.CreateStringTextInputManager(maxChar, textInputValueLabel, textInputValidationMethod);
        }

        /// <summary>
        /// This overload accepts a keypadMap and forwards it.
        /// </summary>
        public static IConfigurableTextInputManager<IMaskStringTextInputSettings> CreateStringTextInputManager(int maxChar,
            string textInputValueLabel, TextInputValidationMethod textInputValidationMethod, KeypadMap keypadMap)
        {
            var factory = new VirtualKeyboardFactory();
            return factory.CreateStringTextInputManager(maxChar, textInputValueLabel, textInputValidationMethod, keypadMap);
        }

        /// <summary>
        /// Presets variant without a keypad map. Presets are forwarded in the position after the
        /// label.
        /// </summary>
        public static IConfigurableTextInputManager<IMaskStringTextInputSettings> CreateStringTextInputManager(int maxChar,
            string textInputValueLabel, ITextInputPresets textInputPresets, TextInputValidationMethod textInputValidationMethod)
        {
            var factory = new VirtualKeyboardFactory();
            return factory.CreateStringTextInputManager(maxChar, textInputValueLabel, textInputPresets, textInputValidationMethod);
        }

        /// <summary>
        /// Presets and keypad map together, both sent to the factory with the map as the last
        /// argument.
        /// </summary>
        public static IConfigurableTextInputManager<IMaskStringTextInputSettings> CreateStringTextInputManager(int maxChar,
            string textInputValueLabel, ITextInputPresets textInputPresets, TextInputValidationMethod textInputValidationMethod, KeypadMap keypadMap)
        {
            var factory = new VirtualKeyboardFactory();
            return factory.CreateStringTextInputManager(maxChar, textInputValueLabel, textInputPresets, textInputValidationMethod, keypadMap);
        }

        /// <summary>
        /// With a help action, StringTextInputManager is built directly. None of the help-action
        /// string overloads has a keypadMap parameter, so a keypad map can only be supplied through
        /// the factory path.
        /// </summary>
        public static IConfigurableTextInputManager<IMaskStringTextInputSettings> CreateStringTextInputManager(int maxChar,
            string textInputValueLabel, TextInputValidationMethod textInputValidationMethod, Action helpAction)
        {
            return new StringTextInputManager(maxChar, textInputValueLabel, textInputValidationMethod, helpAction);
        }

        /// <summary>
        /// Help action plus presets, constructed directly with the maxChar-first argument order.
        /// </summary>
        public static IConfigurableTextInputManager<IMaskStringTextInputSettings> CreateStringTextInputManager(int maxChar,
            string textInputValueLabel, ITextInputPresets textInputPresets, TextInputValidationMethod textInputValidationMethod, Action helpAction)
        {
            return new StringTextInputManager(maxChar, textInputValueLabel, textInputPresets, textInputValidationMethod, helpAction);
        }

        /// <summary>
        /// Mask-string variants put the mask first and maxChar second. Because the first parameter
        /// is a string here and an int in the maxChar-first overloads, the two groups never compete
        /// in overload resolution.
        /// </summary>
        public static IConfigurableTextInputManager<IMaskStringTextInputSettings> CreateStringTextInputManager(string maskString,
            int maxChar, string textInputValueLabel, TextInputValidationMethod textInputValidationMethod)
        {
            var factory = new VirtualKeyboardFactory();
            return factory.CreateStringTextInputManager(maskString, maxChar, textInputValueLabel, textInputValidationMethod);
        }

        /// <summary>
        /// Mask string with presets, sent through a fresh factory.
        /// </summary>
        public static IConfigurableTextInputManager<IMaskStringTextInputSettings> CreateStringTextInputManager(string maskString,
            int maxChar, string textInputValueLabel, ITextInputPresets textInputPresets, TextInputValidationMethod textInputValidationMethod)
        {
            var factory = new VirtualKeyboardFactory();
            return factory.CreateStringTextInputManager(maskString, maxChar, textInputValueLabel, textInputPresets, textInputValidationMethod);
        }

        /// <summary>
        /// Mask string with a help action, passed directly to the StringTextInputManager
        /// constructor in the same order.
        /// </summary>
        public static IConfigurableTextInputManager<IMaskStringTextInputSettings> CreateStringTextInputManager(string maskString,
            int maxChar, string textInputValueLabel, TextInputValidationMethod textInputValidationMethod, Action helpAction)
        {
            return new StringTextInputManager(maskString, maxChar, textInputValueLabel, textInputValidationMethod, helpAction);
        }

        /// <summary>
        /// Mask string, presets and a help action, all forwarded to the constructor in declared
        /// order.
        /// </summary>
        public static IConfigurableTextInputManager<IMaskStringTextInputSettings> CreateStringTextInputManager(string maskString,
            int maxChar, string textInputValueLabel, ITextInputPresets textInputPresets, TextInputValidationMethod textInputValidationMethod, Action helpAction)
        {
            return new StringTextInputManager(maskString, maxChar, textInputValueLabel, textInputPresets, textInputValidationMethod, helpAction);
        }

        #endregion

        #region Time

        /// <summary>
        /// Obsolete overload that still accepts minValue and maxValue but drops them. Only the
        /// format, label and validation method reach the factory, so any bounds a caller passes
        /// have no effect.
        /// </summary>
        [Obsolete("Mininum and maximum values are no longer shown in the popup")]
        public static IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateTimeTextInputManager(TimeFormatType timeFormatType,
            string minValue, string maxValue, string textInputValueLabel, TextInputValidationMethod textInputValidationMethod)
        {
            var factory = new VirtualKeyboardFactory();
            return factory.CreateTimeTextInputManager(timeFormatType, textInputValueLabel, textInputValidationMethod);
        }

        /// <summary>
        /// Time overload without bounds. TimeFormatType, the label and the validation method are
        /// the only inputs, and the factory call is identical to the obsolete one above.
        /// </summary>
        public static IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateTimeTextInputManager(TimeFormatType timeFormatType,
            string textInputValueLabel, TextInputValidationMethod textInputValidationMethod)
        {
            var factory = new VirtualKeyboardFactory();
            return factory.CreateTimeTextInputManager(timeFormatType, textInputValueLabel, textInputValidationMethod);
        }

        /// <summary>
        /// Time with presets, forwarded to the factory with presets between the label and the
        /// validation method.
        /// </summary>
        public static IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateTimeTextInputManager(TimeFormatType timeFormatType,
            string textInputValueLabel, ITextInputPresets textInputPresets, TextInputValidationMethod textInputValidationMethod)
        {
            var factory = new VirtualKeyboardFactory();
            return factory.CreateTimeTextInputManager(timeFormatType, textInputValueLabel, textInputPresets, textInputValidationMethod);
        }

        /// <summary>
        /// Obsolete help-action variant. The bounds are again discarded before TimeTextInputManager
        /// is constructed, so it behaves the same as the overload that follows.
        /// </summary>
        [Obsolete("Mininum and maximum values are no longer shown in the popup")]
        public static IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateTimeTextInputManager(TimeFormatType timeFormatType,
            string minValue, string maxValue, string textInputValueLabel, TextInputValidationMethod textInputValidationMethod, Action helpAction)
        {
            return new TimeTextInputManager(timeFormatType, textInputValueLabel, textInputValidationMethod, helpAction);
        }

        /// <summary>
        /// Time with a help action and no bounds, constructed directly.
        /// </summary>
        public static IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateTimeTextInputManager(TimeFormatType timeFormatType,
            string textInputValueLabel, TextInputValidationMethod textInputValidationMethod, Action helpAction)
        {
            return new TimeTextInputManager(timeFormatType, textInputValueLabel, textInputValidationMethod, helpAction);
        }

        /// <summary>
        /// Time with presets and a help action, constructed directly.
        /// </summary>
        public static IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateTimeTextInputManager(TimeFormatType timeFormatType,
            string textInputValueLabel, ITextInputPresets textInputPresets, TextInputValidationMethod textInputValidationMethod, Action helpAction)
        {
            return new TimeTextInputManager(timeFormatType, textInputValueLabel, textInputPresets, textInputValidationMethod, helpAction);
        }

        #endregion

        #region T50 String

        /// <summary>
        /// T50 string overloads mirror the maxChar-first plain string overloads and return string
        /// settings. This region has no mask-string or keypad-map variants.
        /// </summary>
        public static IConfigurableTextInputManager<IMaskStringTextInputSettings> CreateT50StringTextInputManager(int maxChar,
            string textInputValueLabel, TextInputValidationMethod textInputValidationMethod)
        {
            var factory = new VirtualKeyboardFactory();
            return factory.CreateT50StringTextInputManager(maxChar, textInputValueLabel, textInputValidationMethod);
        }

        /// <summary>
        /// T50 string with presets, sent through a fresh factory.
        /// </summary>
        public static IConfigurableTextInputManager<IMaskStringTextInputSettings> CreateT50StringTextInputManager(int maxChar,
            string textInputValueLabel, ITextInputPresets textInputPresets, TextInputValidationMethod textInputValidationMethod)
        {
            var factory = new VirtualKeyboardFactory();
            return factory.CreateT50StringTextInputManager(maxChar, textInputValueLabel, textInputPresets, textInputValidationMethod);
        }

        /// <summary>
        /// T50 string with a help action. T50StringTextInputManager is constructed directly.
        /// </summary>
        public static IConfigurableTextInputManager<IMaskStringTextInputSettings> CreateT50StringTextInputManager(int maxChar,
            string textInputValueLabel, TextInputValidationMethod textInputValidationMethod, Action helpAction)
        {
            return new T50StringTextInputManager(maxChar, textInputValueLabel, textInputValidationMethod, helpAction);
        }

        /// <summary>
        /// T50 string with presets and a help action, constructed directly in declared order.
        /// </summary>
        public static IConfigurableTextInputManager<IMaskStringTextInputSettings> CreateT50StringTextInputManager(int maxChar,
            string textInputValueLabel, ITextInputPresets textInputPresets, TextInputValidationMethod textInputValidationMethod, Action helpAction)
        {
            return new T50StringTextInputManager(maxChar, textInputValueLabel, textInputPresets, textInputValidationMethod, helpAction);
        }

        #endregion

        #region Password String

        /// <summary>
        /// The only password overload: a minimum and a maximum character count, a label and a
        /// validation method, always sent through the factory. It returns
        /// IPasswordStringTextInputSettings instead of mask settings, and this region has no
        /// presets or help-action variant.
        /// </summary>
        public static IConfigurableTextInputManager<IPasswordStringTextInputSettings> CreatePasswordStringTextInputManager(int minChar, int maxChar,
            string textInputValueLabel, TextInputValidationMethod textInputValidationMethod)
        {
            var factory = new VirtualKeyboardFactory();
            return factory.CreatePasswordStringTextInputManager(minChar, maxChar, textInputValueLabel, textInputValidationMethod);
        }

        #endregion

        #region Duration

        /// <summary>
        /// Duration overloads list the help-action ones first. This one has no presets parameter
        /// and passes null in the presets position of the DurationTextInputManager constructor, so
        /// it uses the same constructor signature as the overload below.
        /// </summary>
        public static IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateDurationTextInputManager(DurationFormatType durationFormatType,
             string minValue, string maxValue, string textInputValueLabel, TextInputValidationMethod textInputValidationMethod, Action helpAction)
        {
            return new DurationTextInputManager(durationFormatType, minValue, maxValue, textInputValueLabel, null, textInputValidationMethod, helpAction );
        }

        /// <summary>
        /// Duration with presets and a help action, constructed directly with the caller's presets
        /// in place of the null used above.
        /// </summary>
        public static IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateDurationTextInputManager(DurationFormatType durationFormatType,
            string minValue, string maxValue, string textInputValueLabel, ITextInputPresets textInputPresets, TextInputValidationMethod textInputValidationMethod, Action helpAction)
        {
            return new DurationTextInputManager(durationFormatType, minValue, maxValue, textInputValueLabel, textInputPresets, textInputValidationMethod, helpAction);
        }

        /// <summary>
        /// Factory path without presets. Null is passed for presets to the factory's presets-taking
        /// method, so both duration factory overloads here call a single factory signature.
        /// </summary>
        public static IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateDurationTextInputManager(DurationFormatType durationFormatType,
             string minValue, string maxValue, string textInputValueLabel, TextInputValidationMethod textInputValidationMethod )
        {
            var factory = new VirtualKeyboardFactory();
            return factory.CreateDurationTextInputManager(durationFormatType, minValue, maxValue, textInputValueLabel, null, textInputValidationMethod);
        }

        /// <summary>
        /// Duration with presets, forwarded to the factory with every argument in incoming order.
        /// </summary>
        public static IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateDurationTextInputManager(DurationFormatType durationFormatType,
            string minValue, string maxValue, string textInputValueLabel, ITextInputPresets textInputPresets, TextInputValidationMethod textInputValidationMethod)
        {
            var factory = new VirtualKeyboardFactory();
            return factory.CreateDurationTextInputManager(durationFormatType, minValue, maxValue, textInputValueLabel, textInputPresets, textInputValidationMethod);
        }

        #endregion
    }
}
