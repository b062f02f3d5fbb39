namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    public class MinMaxCharInputInformationControlPresenter
    {
        public MinMaxCharInputInformationControlPresenter(MinMaxCharInputInformationControl minMaxCharInputInformationControl, IPasswordStringTextInputSettings passwordStringTextInputSettings)
        {
            // Shows the configured character count range in the information control.
            minMaxCharInputInformationControl.MinChar = passwordStringTextInputSettings.MinChar;
            minMaxCharInputInformationControl.MaxChar = passwordStringTextInputSettings.MaxChar;
        }
    }
}
