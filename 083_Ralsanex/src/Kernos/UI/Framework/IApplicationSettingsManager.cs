namespace Ralsanex.Kernos.UI.Framework
{
    public interface IApplicationSettingsManager
    {
        ApplicationSettingsInfo Settings { get; }
    }
}
