using System;
using Ralsanex.Cfw.Core;

namespace Ralsanex.Cfw
{
	/// <summary>
	/// A context of the framework: a link of a chain of contexts (framework, module, instrument,
	/// UI...) that each hold their local data.
	/// </summary>
	public interface IContext
	{
		/// <summary>The nearest context of this exact type on the chain, or null.</summary>
		ContextType Get<ContextType>() where ContextType : IContext;

		/// <summary>The nearest context of this exact type on the chain, or null.</summary>
		IContext Get(Type type);

		/// <summary>The nearest context on the chain that the predicate accepts, or null.</summary>
		IContext Find(Predicate<IContext> pPredicate);

		/// <summary>True when the context is this one or one of its parents.</summary>
		bool HasAncestor(IContext context);

		/// <summary>The context at the top of the chain.</summary>
		IContext Top { get; }

		/// <summary>The parent context, null at the top.</summary>
		IContext ParentContext { get; }

		/// <summary>The local data of this context.</summary>
		ContextLocal LocalContext { get; }

		/// <summary>The framework this context runs in.</summary>
		IFramework Framework { get; }
	}
}
