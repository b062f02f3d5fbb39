/*
 * Declares seven element kinds. Unknown comes first, so it is value zero and the default for an
 * unset field.
 */
namespace Ralsanex.Catalog.Olm
{
  public enum ElementType
  {
    Unknown,
    Connector,
    Splice,
    Splitter,
    OutOfRange,
    Macrobend,
    Unexpected
  }
}
