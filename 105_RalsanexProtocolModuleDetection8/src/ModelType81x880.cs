namespace Ralsanex.Protocol.ModuleDetection81x880
{
    /// <summary>
    /// Order follows the model constants. Ftb880 is the fallback value.
    /// </summary>
    public enum ModelType81x880
    {
        Ftb810,
        Ftb810G,
        Ftb880
    }
}
