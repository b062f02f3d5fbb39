/*
 * Lists five section kinds and, unlike ParamType, is public; ParameterSection has the value zero,
 * so it is the default.
 */
namespace Ralsanex.Protocol.Design.DataExtractor
{
    public enum XMLSectionType
    {
        ParameterSection,
        FixedSection,
        VariableSection,
        VariableBlobSection,
        OtherSection,
    }
}
