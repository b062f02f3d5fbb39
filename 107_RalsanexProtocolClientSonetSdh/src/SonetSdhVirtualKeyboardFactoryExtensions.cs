/*
 * Extension methods on IVirtualKeyboardFactory that build a SONET/SDH text input manager from the
 * given arguments. Each manager is returned through its IConfigurableTextInputManager interface,
 * so callers reach the settings through the typed Settings property rather than the concrete
 * class. Each call constructs a new manager and none is cached, so two calls never share settings,
 * forms or presenters. Arguments go straight to the manager's constructor, except in
 * CreateSts1TimeslotTextInputManager, which reorders them.
 */
using Ralsanex.Kernos.UI.Framework.TextInput;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    internal static class SonetSdhVirtualKeyboardFactoryExtensions
    {
        /// <summary>
        /// The default value and the network type pass straight through; the S1 manager upper-cases
        /// the default in its constructor.
        /// </summary>
        public static IConfigurableTextInputManager<IS1ByteTextInputSettings> CreateS1ByteEntryTextInputManager(this IVirtualKeyboardFactory applicationUIFactory, string defaultValue, SonetSdhMode networkType, TextInputValidationMethod textInputValidationMethod)
        {
            return new S1ByteTextInputManager(defaultValue, networkType, textInputValidationMethod);
        }

        /// <summary>
        /// Same shape as the S1 method; the V5 manager also upper-cases the default and combines it
        /// with the network type in its settings.
        /// </summary>
        public static IConfigurableTextInputManager<IV5ByteTextInputSettings> CreateV5ByteEntryTextInputManager(this IVirtualKeyboardFactory applicationUIFactory, string defaultValue, SonetSdhMode networkType, TextInputValidationMethod textInputValidationMethod)
        {
            return new V5ByteTextInputManager(defaultValue, networkType, textInputValidationMethod);
        }

        /// <summary>
        /// The minimum, maximum and default arrive as strings; the manager upper-cases all three
        /// and puts them, with the title, into its settings.
        /// </summary>
        public static IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateOhByteTextInputManager(this IVirtualKeyboardFactory applicationUIFactory, string minValue, string maxValue, string defaultValue, string title, TextInputValidationMethod textInputValidationMethod)
        {
            return new OhByteTextInputManager(minValue, maxValue, defaultValue, title, textInputValidationMethod);
        }

        /// <summary>
        /// Only a default value is taken here, with no network type, unlike the S1 and V5 methods.
        /// </summary>
        public static IConfigurableTextInputManager<IH1ByteTextInputSettings> CreateH1ByteTextInputManager(this IVirtualKeyboardFactory applicationUIFactory, string defaultValue, TextInputValidationMethod textInputValidationMethod)
        {
            return new H1ByteTextInputManager(defaultValue, textInputValidationMethod);
        }

        /// <summary>
        /// Only the validation method is taken; the mask comes from the StsNumberTextInputSettings
        /// that the manager creates itself.
        /// </summary>
        public static IConfigurableTextInputManager<IStsNumberTextInputSettings> CreateStsNumberTextInputManager(this IVirtualKeyboardFactory applicationUIFactory, TextInputValidationMethod textInputValidationMethod)
        {
            return new StsNumberTextInputManager(textInputValidationMethod);
        }

        /// <summary>
        /// The argument order differs from the constructor: the label comes after the limits here
        /// but first in Sts1TimeslotTextInputManager. The uint limits become decimal strings only
        /// when that manager creates its settings.
        /// </summary>
        public static IConfigurableTextInputManager<IMaskRangeTextInputSettings> CreateSts1TimeslotTextInputManager(this IVirtualKeyboardFactory applicationUIFactory, uint minValue, uint maxValue, string textInputValueLabel, TextInputValidationMethod textInputValidationMethod)
        {
            return new Sts1TimeslotTextInputManager(textInputValueLabel, minValue, maxValue, textInputValidationMethod);
        }

        public static IConfigurableTextInputManager<IVtNumberTextInputSettings> CreateVtNumberTextInputManager(this IVirtualKeyboardFactory applicationUIFactory, TextInputValidationMethod textInputValidationMethod)
        {
            return new VtNumberTextInputManager(textInputValidationMethod);
        }

        public static IConfigurableTextInputManager<IAuNumberTextInputSettings> CreateAuNumberTextInputManager(this IVirtualKeyboardFactory applicationUIFactory, TextInputValidationMethod textInputValidationMethod)
        {
            return new AuNumberTextInputManager(textInputValidationMethod);
        }

        public static IConfigurableTextInputManager<IDefaultValueTextInputSettings> CreateG1ByteTextInputManager(this IVirtualKeyboardFactory applicationUIFactory, string defaultValue, TextInputValidationMethod textInputValidationMethod)
        {
            return new G1ByteTextInputManager(defaultValue, textInputValidationMethod);
        }

        /// <summary>
        /// Callers of the returned manager read and write comma-separated numbers such as "1,2,3";
        /// the manager converts them to the dotted mask form.
        /// </summary>
        public static IConfigurableTextInputManager<ITuNumberTextInputSettings> CreateTuNumberTextInputManager(this IVirtualKeyboardFactory applicationUIFactory, TextInputValidationMethod textInputValidationMethod)
        {
            return new TuNumberTextInputManager(textInputValidationMethod);
        }
    }
}
