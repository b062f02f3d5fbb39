namespace Ralsanex.Cfw
{
	using System;
	
	using Ralsanex.Cfw.Core;

	/// <summary>
	/// Base class for context
	/// </summary>
	[Serializable]
	public abstract class BaseContext: IContext
	{
		/// <summary>
		/// Parent context
		/// </summary>
		protected IContext parentContext;
		
		/// <summary>
		/// This context's framework
		/// </summary>
		protected IFramework framework;
		
		/// <summary>
		/// Local data
		/// </summary>
		private Ralsanex.Cfw.Core.ContextLocal localContext = new ContextLocal();
		
		#region Construction
		
		///<summary>
		///Constructor
		///</summary>
		protected BaseContext(IContext parent)
		{
			this.parentContext = parent;
		}
		#endregion
		
		#region IContext Members
		/// <summary>
		/// <see cref="IContext.Get"/>
		/// </summary>
		public ContextType Get<ContextType>()
			where ContextType: IContext
		{	
			return (ContextType)this.Get(typeof(ContextType));
		}
		
		/// <summary>
		/// <see cref="IContext.Get"/>
		/// </summary>
		public IContext Get(Type type)
		{	
			IContext context = null;
			// Walks from this context up through the parents. Only an exact type match counts, so
			// a subclass of the requested type is not returned.
			for (context = this; context != null && context.GetType() != type; context=context.ParentContext);
			// Returns null when no context of that type is on the chain.
			return (context != null && context.GetType() == type) ? context : null;
		}
    
		///<summary>
		/// <see cref="IContext.Find"/>
		///</summary>
		public IContext Find(Predicate<IContext> predicate)
		{
			IContext context = null;
			// The predicate runs again on the match, so it must give the same answer twice and
			// have no side effects.
			for (context = this; context != null && !predicate(context); context = context.ParentContext);
			return (context != null && predicate(context)) ? context : null;
		}
		
		/// <summary>
		/// <see cref="IContext.HasAncestor"/>
		/// </summary>
		public bool HasAncestor(IContext context)
		{
			IContext curContext = null;
			// Comparison is by reference, and a context counts as its own ancestor. A null
			// argument walks past the top and gives false.
			for (curContext = this; curContext != null && curContext != context; curContext = curContext.ParentContext);
			return curContext != null;
		}
		
		/// <summary>
		/// Gets the top context in this context's hierarchy
		/// </summary>
		public IContext Top 
		{ 
			get 
			{
				// Recurses to the context that has no parent.
				if (this.parentContext != null)
					return this.parentContext.Top;
				else
					return this;
			}
		}
		
		/// <summary>
		/// Gets the parent context
		/// </summary>
		public IContext ParentContext { get { return this.parentContext; } }
		
		///<summary>
		///Local data
		///</summary>
		public ContextLocal LocalContext { get { return this.localContext; } }
		
		/// <summary>
		/// <see cref="IContext.Framework"/>
		/// </summary>
		public IFramework Framework
		{
			get
			{
				// Uses the nearest context up the chain that has a framework set. If the top
				// context has none, this throws.
				return (this.framework != null) ? this.framework : this.parentContext.Framework;
			}
		}
		
		/// <summary>
		/// Sets the framework at the FrameworkContext level
		/// </summary>
		internal void SetFramework(IFramework newFramework) { this.framework = newFramework; }

		#endregion
	}
}
