namespace Ralsanex.Protocol.Services.UI.Controls
{
    /// <summary>
    /// How a bound control should present a model element, from unsupported through pending.
    /// </summary>
    public enum DisplayState
    {
        Unsupported,
        Unapplicable,
        ReadOnly,
        Editable,
        Pending
    }
}
