namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Text presenter of a float value.
    /// </summary>
    public interface IDbDataFloatTextViewItemPresenter : IDbDataValueTextViewItemPresenter
    {
    }
}
