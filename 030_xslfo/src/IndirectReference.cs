/// <summary>
/// Writes a reference as the object number followed by " 0 R", with generation zero.
/// </summary>
internal class IndirectReference : PdfValue
{
  private int objectNumber;

  public IndirectReference(int n)
  { this.objectNumber = n; }

  public override void writeAsPDF(PdfWriter rc)
  { rc.WriteInt (this.objectNumber);
    rc.WriteString (" 0 R ");
  }
}
