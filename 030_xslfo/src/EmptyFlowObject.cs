/// <summary>
/// A formatting object that adds no state or behaviour to its base class.
/// </summary>
internal class EmptyFlowObject : FormattingObject
{
   public EmptyFlowObject(PdfWriter rc)
      : base(rc)
   {
   }
}
