using xslfo.properties;

/// <summary>
/// A value that belongs to no particular property, such as a constant of the expression reader:
/// a number or a length of the given kind.
/// </summary>
internal class GenericProperty : Property
{
    public GenericProperty(PropertyKind kind, string specified)
        : base(kind, specified)
    {
    }

    public override string getName()
    {
        return "generic";
    }
}
