using System;

namespace Ralsanex.Cfw
{
	/// <summary>
	/// The running framework: the registry of its components and contexts.
	/// </summary>
	public interface IFramework
	{
		ComponentType GetComponent<ComponentType>(Guid pComponentId) where ComponentType : IComponent;

		ComponentType GetComponent<ComponentType>() where ComponentType : IComponent;

		ComponentType GetComponent<ComponentType>(Predicate<ComponentType> pPredicate) where ComponentType : IComponent;

		bool GetComponent<ComponentType>(out ComponentType pComponent, out Guid pGuid) where ComponentType : class, IComponent;

		IComponent GetComponent(Predicate<IComponent> pPredicate);

		ContextType GetContext<ContextType>(Guid pContextId) where ContextType : IContext;

		Guid RegisterComponent(IComponent pComponentInstance);

		IComponent RemoveComponent(Guid pComponentId);

		Guid RegisterContext(IContext pContextInstance);

		Guid RegisterContext(IContext pContextInstance, string pRemoteId);

		IContext RemoveContext(Guid pContextId);

		IContext CreateContext(IContext parentContext, Type contextType);

		IContext GetRemoteContext(string pRemoteId);

		IFramework GetRemoteFramework(string pRemoteId);

		ComponentLoader ComponentLoader { get; }

		IRunnableComponent Validate(IContext context, IRunnableComponent runnable);
	}
}
