namespace Ralsanex.Otdr.PowerMeter.Cuif
{
    /// <summary>
    /// The view modes the plug-in builds its pages' view IDs in.
    /// </summary>
    public enum EViewMode
    {
        Digital
    }
}
