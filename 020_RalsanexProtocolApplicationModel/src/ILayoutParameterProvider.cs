namespace Ralsanex.Protocol.Application.ModelViewPresenter {

    /// <summary>
    /// Marks a provider of layout parameters handed to a presenter as a constructor argument.
    /// </summary>
    public interface ILayoutParameterProvider {
    }
}
