namespace Ralsanex.Protocol.Services.UI.Controls
{
    /// <summary>
    /// How a bound control should present a model element, from unsupported through pending; Unprocessed, a control no model element drives yet.
    /// </summary>
    public enum DisplayState
    {
        Unsupported,
        Unapplicable,
        ReadOnly,
        Editable,
        Pending,
        Unprocessed
    }
}
