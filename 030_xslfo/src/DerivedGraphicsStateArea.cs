/// <summary>
/// A GraphicsStateArea subclass that only passes the writer and the prior value to its base.
/// </summary>
class DerivedGraphicsStateArea : GraphicsStateArea
{

	public DerivedGraphicsStateArea(PdfWriter rc, int prior) : base(rc,prior)
	{
	}

}
