/// <summary> The is the base class for all *Objects* which are created when XSLFO is parsed.</summary>
using torbera.logging;

abstract class AbstractFoNode : FormattingObject
{
    public AbstractFoNode(PdfWriter rc)
        : base(rc)
    {
    }
}
