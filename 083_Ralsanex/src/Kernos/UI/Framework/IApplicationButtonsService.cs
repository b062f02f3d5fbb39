namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// The main form's application buttons; the information button shows once it has an action.
    /// </summary>
    public interface IApplicationButtonsService
    {
        Ralsanex.Kernos.Framework.Core.Action InformationButtonAction { get; set; }
        /// <summary>The action of the virtual keyboard button, which shows in the keyboard modes.</summary>
        Ralsanex.Kernos.Framework.Core.Action KeyboardButtonAction { get; set; }
        ApplicationButtonsMode Mode { get; set; }
    }
}
