namespace Ralsanex.Mxp.Module.Common.Validations
{
    /// <summary>
    /// Data types of MDF elements; the member name is the type text the validation compares.
    /// </summary>
    public enum CastType
    {
        String,
        Float,
        Int32,
        Enumeration,
        Octet
    }
}
