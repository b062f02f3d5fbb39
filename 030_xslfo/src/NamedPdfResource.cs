/*
 * Base for PDF stream resources that need a generated resource name, with helpers that add float
 * and boolean array entries and skip null input.
 */
using System.Text;
internal abstract class NamedPdfResource: PdfStream, INamed {
	/// <summary>
	/// Shared defaults filled by the static constructor: a domain of 0 to 1, and two-element extend
	/// arrays that are all false or all true.
	/// </summary>
	protected static float[] DefaultDomain;
	protected static bool[] DefaultExtendOff;
	protected static bool[] DefaultExtendOn;
	private string name;
	private static int nameCounter;
	static NamedPdfResource(){
	DefaultDomain=new float[2];
	DefaultExtendOff=new bool[2];
	DefaultExtendOn=new bool[2];
	DefaultDomain[0]=0f;
	DefaultDomain[1]=1f;
	DefaultExtendOff[0]=false;
	DefaultExtendOff[1]=false;
	DefaultExtendOn[0]=true;
	DefaultExtendOn[1]=true;
}
	/// <summary>
	/// Names are MO plus a static counter: MO0, MO1 and so on up to MO10000, after which the
	/// counter wraps to 0 and names repeat.
	/// </summary>
	public NamedPdfResource():base(0){
	StringBuilder sb=new StringBuilder("MO");
	sb.Append(nameCounter++);
	if(nameCounter>10000){nameCounter=0;}
	name=sb.ToString();
}
	public string getName(){return name;}
	protected void AddFloatArray(PdfName key, float[] values)
	{
		if (values == null)
		{
			return;
		}

		addEntry(key, new PdfFloatArray(values));
	}
	        protected void AddBoolArray(PdfName key, bool[] values)
		{
			if (values == null)
			{
				return;
			}

			addEntry(key, new PdfBoolArray(values));
		}

		        protected void AddFloatList(PdfName key, VisitableList values)
			{
				if ((object)values == null)
				{
					return;
				}

				int length = values.Size();
				float[] array = new float[length];
				int index = 0;
				double number;
				foreach (object item in values)
				{
					number = NumberParser.ToDouble(item);
					array[index++] = (float)number;
				}

				AddFloatArray(key, array);
			}

			        protected void AddBoolList(PdfName key, VisitableList values)
				{
					if ((object)values == null)
					{
						return;
					}

					int length = values.Size();
					bool[] array = new bool[length];
					int index = 0;
					foreach (object item in values)
					{
						array[index++] = BooleanParser.ToBool(item);
					}

					AddBoolArray(key, array);
				}
			}
