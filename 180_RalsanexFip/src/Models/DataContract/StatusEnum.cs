/*
 * Declares four status values; Unknown comes first, so it is the default.
 */
namespace Ralsanex.Fip.Models.DataContract
{
    public enum StatusEnum
    {
        Unknown,
        Pass,
        Fail,
        None
    }
}
