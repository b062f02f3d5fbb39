/*
 * Static factory helpers that each create a fresh VirtualKeyboardFactory and ask it for a text
 * input manager of one kind: float, integer, hexadecimal, binary, binary string, time or plain
 * string. No state is kept between calls. The numeric helpers turn a valid range into the bounds
 * the factory takes. Float, hexadecimal and binary bounds become strings via the translator's
 * ValueToString, so they follow its mask and any scaling. Integer bounds are converted to Int64
 * instead. Any exception the translator or conversion raises for a bound, such as a value too wide
 * for the mask, comes out of these calls.
 */
using System;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.Windows.Controls.Keyboards;
using Ralsanex.Kernos.Windows.ValueController;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Framework.Collections;
using Ralsanex.Kernos.Windows.Controls.Controllers;

namespace Ralsanex.Protocol.Application.ModelServices
{
    public static class InputManagerCreatorHelper
    {

        public static ITextInputManager CreateFloatTextInputManager(MaskValueTranslator<double> valueTranslator,
            DbDataValidRange<double> dbDataValidRange, string textInputValueLabel, TextInputValidationMethod textInputValidationMethod)
        {
            // A new factory per call, so each caller gets an independent manager object.
            var virtualKeyboardFactory = new VirtualKeyboardFactory();
            // Min and Max pass through the translator, so they appear in display units. For
            // example, a ValueTranslatorDouble with multiplier 1000 and FloatMask4Decimal turns a
            // range of 0 to 2.5 into "0.0" and "2500.0".
            return virtualKeyboardFactory.CreateFloatTextInputManager(valueTranslator.MaskString,
                                                                            valueTranslator.ValueToString(dbDataValidRange.Min),
                                                                            valueTranslator.ValueToString(dbDataValidRange.Max),
                                                                            textInputValueLabel,
                                                                            textInputValidationMethod);
        }

        /// <summary>
        /// Unlike the other numeric helpers, the bounds bypass the translator and go through
        /// Convert.ToInt64. That rounds a fractional decimal to the nearest whole number with ties
        /// to even, so 2.5 becomes 2 and 3.5 becomes 4, and it throws OverflowException outside the
        /// long range.
        /// </summary>
        public static ITextInputManager CreateIntTextInputManager(MaskValueTranslator<decimal> valueTranslator,
            DbDataValidRange<decimal> dbDataValidRange, string textInputValueLabel, TextInputValidationMethod textInputValidationMethod)
        {
            var virtualKeyboardFactory = new VirtualKeyboardFactory();
            return virtualKeyboardFactory.CreateIntegerTextInputManager(valueTranslator.MaskString,
                                                                        Convert.ToInt64(dbDataValidRange.Min),
                                                                        Convert.ToInt64(dbDataValidRange.Max),
                                                                        textInputValueLabel,
                                                                        textInputValidationMethod);
        }

        public static ITextInputManager CreateHexadecimalTextInputManager(MaskValueTranslator<decimal> valueTranslator,
            DbDataValidRange<decimal> dbDataValidRange, string textInputValueLabel, TextInputValidationMethod textInputValidationMethod)
        {
            var virtualKeyboardFactory = new VirtualKeyboardFactory();
            // The bounds are formatted by the decimal translator, so the factory receives them as
            // the text that translator produces rather than as numbers.
            return virtualKeyboardFactory.CreateHexadecimalTextInputManager(valueTranslator.MaskString,
                                                                            valueTranslator.ValueToString(dbDataValidRange.Min),
                                                                            valueTranslator.ValueToString(dbDataValidRange.Max),
                                                                            textInputValueLabel,
                                                                            textInputValidationMethod);
        }

        public static ITextInputManager CreateBinaryTextInputManager(MaskValueTranslator<decimal> valueTranslator,
            DbDataValidRange<decimal> dbDataValidRange, string textInputValueLabel, TextInputValidationMethod textInputValidationMethod)
        {
            var virtualKeyboardFactory = new VirtualKeyboardFactory();
            // Same factory method as the binary-string helper below; here the bounds come from
            // formatting decimals through the translator.
            return virtualKeyboardFactory.CreateBinaryTextInputManager(valueTranslator.MaskString,
                                                                            valueTranslator.ValueToString(dbDataValidRange.Min),
                                                                            valueTranslator.ValueToString(dbDataValidRange.Max),
                                                                            textInputValueLabel,
                                                                            textInputValidationMethod);
        }

        public static ITextInputManager CreateBinaryStringTextInputManager(string maskString,
            DbDataValidRange<string> dbDataValidRange, string textInputValueLabel, TextInputValidationMethod textInputValidationMethod)
        {
            var virtualKeyboardFactory = new VirtualKeyboardFactory();
            // The range is already held as strings, so Min, Max and the mask string go to the
            // factory unchanged.
            return virtualKeyboardFactory.CreateBinaryTextInputManager(maskString,
                                                                            dbDataValidRange.Min,
                                                                            dbDataValidRange.Max,
                                                                            textInputValueLabel,
                                                                            textInputValidationMethod);
        }

        public static ITextInputManager CreateTimeSpanLongTextInputManager(
            MaskValueTranslator<long> valueTranslator, string textInputValueLabel,
            TimeFormatType formatType, TextInputValidationMethod textInputValidationMethod)
        {
            var virtualKeyboardFactory = new VirtualKeyboardFactory();
            // No bounds reach the factory here; it gets only the time format type, the label and
            // the validation method.
            return virtualKeyboardFactory.CreateTimeTextInputManager(formatType, textInputValueLabel, textInputValidationMethod);
        }

        public static ITextInputManager CreateTimeSpanUintTextInputManager(
            MaskValueTranslator<uint> valueTranslator, string textInputValueLabel,
            TimeFormatType formatType, TextInputValidationMethod textInputValidationMethod)
        {
            var virtualKeyboardFactory = new VirtualKeyboardFactory();
            // Same call as the long-valued variant; the value type of the translator makes no
            // difference to the manager that is built.
            return virtualKeyboardFactory.CreateTimeTextInputManager(formatType, textInputValueLabel, textInputValidationMethod);
        }

        public static ITextInputManager CreateStringTextInputManager(
            int maxChar, string textInputValueLabel, TextInputValidationMethod textInputValidationMethod)
        {
            var virtualKeyboardFactory = new VirtualKeyboardFactory();
            // The parameter order (limit, label, validation method) matches the arguments the
            // string presenter passes to its input-manager delegate.
            return virtualKeyboardFactory.CreateStringTextInputManager(maxChar, textInputValueLabel, textInputValidationMethod);
        }
    }
}
