/*
 * Lists five parameter value kinds; ParamOther has the value zero, so it is the default for an
 * unset field.
 */
namespace Ralsanex.Protocol.Design.DataExtractor
{
    internal enum ParamType
    {
        ParamOther,
        ParamString,
        ParamEnum,
        ParamInt,
        ParamFloat
    }
}
