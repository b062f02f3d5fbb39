namespace Ralsanex.Oltsx
{
    /// <summary>
    /// Category and written capability of an auto naming field.
    /// </summary>
    [System.Flags]
    public enum AutoNamingFieldFlags
    {
        None = 0,
        Common = 0x1,
        Custom = 0x2,
        ReadOnly = 0x4,
    }
}
