using System.Text;

class GraphicsStateResource : PdfDictionary2,INamed
{	
	/* 
	PDF Version 1.4 Reference Manual page 90
	
	It contains the name of a graphics state parameter dictionary within the ExtGState sub-dictionary of the current resource dictionary (see Section 3.7.2, 
	"Resource Dictionaries"). 
	Save the current graphics state on the graphics state stack (see operator q).
	Install the parameters from the specified dictionary as the current values in the graphics state. 
	The dictionary can contain entries for any of the graphics state parameters set by the following operators: 
	
	w, J, j, M, d, ri, i,,
	CA, ca, Table 4.7 on page 142
	BM, and SMask, Table 4.47 on page 225. 
	Although not a graphics state parameter, (Font) can also appear in the dictionary
	PDF Reference Manual, version 1.4 143
	The entries in the graphics state parameter dictionary override those in the current graphics state. A 
	NULL value for any of the dictionary entries is equivalent to omitting that entry. 
	The 
	gs operator does not affect parameters not included in the dictionary.
	
    Additionally there is this from 

	PDF Version 1.4 Reference page 119

	the graphics state stack (see 
	Section 4.3.3, "Graphics State Stack"). 
	At any time, there is a current instance of the graphics state, whose 
	parameters define the global aspects of 
	the graphics environment such as the current colour, 
	line width, 
	rendering intent, 
	clipping region, 
	and alpha constant, 
	among others.
	
	*/
	
	public GraphicsStateResource(int sequenceForName):base()
	{
		StringBuilder namer = new StringBuilder("gstate");
		namer.Append(sequenceForName);
		this.stateName = namer.ToString();
		this.addEntry(PdfNames.Type, PdfNames.ExtGState);
	}
	public string getName()
	{
		return this.stateName;
	}
	protected string stateName = null;
}
