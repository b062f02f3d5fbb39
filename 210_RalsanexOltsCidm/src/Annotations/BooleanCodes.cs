namespace Ralsanex.Kernos.Annotations
{
    /// <summary>
    /// The texts a boolean value of the exchange data model is written with.
    /// </summary>
    public static class BooleanCodes
    {
        public const string True = "true";
        public const string False = "false";
    }
}
