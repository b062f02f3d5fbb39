/*
 * Groups three keep properties, within-line, within-column and within-page, each initialised at
 * construction; a specified value is copied to all three.
 */
using xslfo.properties;
using torbera.exceptions;

internal abstract class KeepTogetherGroupProperty: Property, CompoundProperty {
private KeepWithinLineProperty withinLine;
	private KeepWithinColumnProperty withinColumn;
		private KeepWithinPageProperty withinPage;
public KeepTogetherGroupProperty(PdfWriter rc):base(rc) {
withinLine=new KeepWithinLineProperty(rc);
		withinColumn=new KeepWithinColumnProperty(rc);
		withinPage=new KeepWithinPageProperty(rc);
_type=1;withinLine.initialise(rc);withinColumn.initialise(rc);withinPage.initialise(rc);}
	/// <summary>
	/// Ids 278, 280 and 279 select the column, line and page parts; any other id throws
	/// TORBERAException.
	/// </summary>
	public override Property get(int id)
	{
		int attr=id;
		switch(attr)
		{
			case 278:return withinColumn;
			case 280:return withinLine;
			case 279:return withinPage;
default:throw new TORBERAException("No such attribute '"+id+"'");}
	}
	
	public override void setSpecified(PdfWriter rc, string s)
	{
		withinLine.setSpecified(rc, s);
withinPage.setSpecified(rc,s);withinColumn.setSpecified(rc,s);
	}
/// <summary>
/// These accessors return the same part objects that get hands out.
/// </summary>
public KeepWithinLineProperty GetWithinLine(){return withinLine;}
	public KeepWithinColumnProperty GetWithinColumn(){return withinColumn;}
		public KeepWithinPageProperty GetWithinPage(){return withinPage;}

/// <summary>
/// Delegates dumping to the parts in the order page, column, line.
/// </summary>
public override void dumpAttributes()
{
withinPage.dumpAttributes();withinColumn.dumpAttributes();
withinLine.dumpAttributes();
}
}
