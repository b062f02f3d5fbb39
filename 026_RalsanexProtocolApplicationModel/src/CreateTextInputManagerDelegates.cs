/*
 * Delegate signatures for factories that build an ITextInputManager for each kind of value. Each
 * one takes a label and a validation method. They differ in how the value is bounded or shaped: a
 * translator plus a valid range for numbers, a character limit or a mask for strings, and a
 * translator plus a time format for durations.
 */
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// The decimal and double variants pair the mask translator with a DbDataValidRange of the same
    /// type, so the translator and the range must agree on the numeric type.
    /// </summary>
    public delegate ITextInputManager CreateDecimalTextInputManagerDelegate(MaskValueTranslator<decimal> valueTranslator,
                                                                            DbDataValidRange<decimal> dbDataValidRange,
                                                                            string textInputValueLabel,
                                                                            TextInputValidationMethod textInputValidationMethod);

    public delegate ITextInputManager CreateDoubleTextInputManagerDelegate(MaskValueTranslator<double> valueTranslator,
                                                                           DbDataValidRange<double> dbDataValidRange,
                                                                           string textInputValueLabel,
                                                                           TextInputValidationMethod textInputValidationMethod);

    /// <summary>
    /// Only this plain string variant bounds input by character count instead of by a translator or
    /// a range.
    /// </summary>
    public delegate ITextInputManager CreateStringTextInputManagerDelegate(int maxChar,
                                                                           string textInputValueLabel,
                                                                           TextInputValidationMethod textInputValidationMethod);

    /// <summary>
    /// Binary string input is shaped by a mask string and checked against a string-typed valid
    /// range.
    /// </summary>
    public delegate ITextInputManager CreateStringBinaryTextInputManagerDelegate(string maskString,
                                                                                 DbDataValidRange<string> dbDataValidRange,
                                                                                 string textInputValueLabel,
                                                                                 TextInputValidationMethod textInputValidationMethod);

    /// <summary>
    /// The two time span variants differ only in the integer type the translator handles, long or
    /// uint; TimeFormatType picks the display format.
    /// </summary>
    public delegate ITextInputManager CreateTimeSpanLongTextInputManagerDelegate(MaskValueTranslator<long> valueTranslator,
                                                                                string textInputValueLabel,
                                                                                TimeFormatType formatType,
                                                                                TextInputValidationMethod textInputValidationMethod);

    public delegate ITextInputManager CreateTimeSpanUintTextInputManagerDelegate(MaskValueTranslator<uint> valueTranslator,
                                                                                 string textInputValueLabel,
                                                                                 TimeFormatType formatType,
                                                                                 TextInputValidationMethod textInputValidationMethod);
}
