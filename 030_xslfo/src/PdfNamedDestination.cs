/*
 * Declares an empty class with no fields, methods or base type.
 */
using xslfo.collections;

class PdfNamedDestination
{
}
