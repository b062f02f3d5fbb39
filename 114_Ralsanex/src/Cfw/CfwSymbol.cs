namespace Ralsanex.Cfw
{
	using System;
	
	///<summary>
	///Base attribute for all CFW attributes
	///</summary>
	public class CfwSymbol: Attribute
	{
		private string id;
		
		///<summary>Constructor</summary>
		public CfwSymbol()
		{
			// The parameterless form gives an empty Id, never null.
			this.id = string.Empty;
		}
		
		///<summary>Constructor</summary>
		public CfwSymbol(string pName)
		{
			// Stored as given; null is kept as null.
			this.id = pName;
		}
		
		///<summary>Name of a symbol</summary>
		public string Id
		{
			get { return this.id; }
		}
	}
}
