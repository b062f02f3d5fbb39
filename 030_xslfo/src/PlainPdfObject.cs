/*
 * Declares an internal PdfDictionary2 subclass that adds no members of its own.
 */
using System.Drawing.Imaging;
using torbera.exceptions;
using torbera.logging;
using xslfo.collections;

internal class PlainPdfObject : PdfDictionary2 {}
