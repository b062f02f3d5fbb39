/*
 * A custom field pairs a read-only name with a writable value.
 */
namespace Ralsanex.Umm
{
   public interface ICustomField
   {
      string Name { get; }

      string Value { get; set; }
   }
}
