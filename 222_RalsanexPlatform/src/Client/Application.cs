namespace Ralsanex.Platform.Client
{
    /// <summary>
    /// An application as the platform client knows it. Named by a using alias of
    /// Ralsanex.Kernos.AppModel's ViewModel.cs; no member is called.
    /// </summary>
    public class Application
    {
    }
}
