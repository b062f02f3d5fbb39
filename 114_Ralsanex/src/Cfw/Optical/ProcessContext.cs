namespace Ralsanex.Cfw.Optical
{
	using System;

	/// <summary>
	/// Context for process components
	/// </summary>
	[Serializable]
	public class ProcessContext: BaseContext
	{
		///<summary>
		///Constructor
		///</summary>
		public ProcessContext(IContext parentContext): base(parentContext)
		{ 
		}
		///<summary>
		///Returns a new instance of a context
		///</summary>
		public static ProcessContext Create(IContext parentContext)
		{
			if (parentContext == null) throw new ArgumentNullException("parentContext");
			
			//must have an instrument above this level - if not, create one
			if (parentContext.Get<InstrumentContext>() == null)
				parentContext = InstrumentContext.Create(parentContext);

			// When no InstrumentContext existed above, one was inserted over the given parent, and
			// the new process context hangs below it.
			return new ProcessContext(parentContext);
		}		
	}
}
