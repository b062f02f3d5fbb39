/*
 * Two export formats, Sor and Ascii, pinned to values 0 and 1.
 */
namespace Ralsanex.FastReporter.OLMPlug;

public enum ExportMode
{
    Sor=0,
    Ascii=1
}
