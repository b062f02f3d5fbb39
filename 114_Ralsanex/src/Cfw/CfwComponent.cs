using System;

namespace Ralsanex.Cfw
{
  /// <summary>
  /// Base class for component attributes applied to components.
  /// This class should be sub-classed by each context specific component attribute class.
  /// </summary>
  [Serializable]
  public class CfwComponent : Attribute
  {
    private String componentId;
    private Type contextType;

    /// <summary>
    /// Constructor assigns a unique ID to the component.  The ID is
    /// used by the framework to find and create the component class.
    /// </summary>
    /// <param name="id">
    /// Unique String id of the component.
    /// </param>
    /// <param name="contextType">
    /// The type of the context to which this component attribute is
    /// applies. This allows CFW to validate components are attached to
    /// the correct context. Cannot be null.
    /// </param>
    public CfwComponent(String id, Type contextType)
    {
      componentId = id;
      this.contextType = contextType;
    }

    /// <summary>
    /// Returns the unique id of the component.
    /// </summary>
    public String Id { get { return componentId; } }

    public Type ContextType { get { return contextType; } }

    /// <summary>
    /// Tests if the Id of the specified component is equal to the Id of this
    /// component attribute.
    /// </summary>
    public bool Match<ComponentType>(ComponentType component)
      where ComponentType : IComponent
    {
      if (component == null) { throw new ArgumentNullException("component"); }

      CfwComponent component2 = Get(component);

      return component2 != null && component2.Id.Equals(componentId);
    }

    public static CfwComponent Get(IComponent component)
    {
      return Get<CfwComponent>(component);
    }

    public static AttributeType Get<AttributeType>(IComponent component) where AttributeType : CfwComponent
    {
      if (component == null) { throw new ArgumentNullException("component"); }

      IComponentProxy proxyComponent = component as IComponentProxy;
      if (proxyComponent != null)
      {
        return Get<AttributeType>(proxyComponent.RootComponent);
      }

      object[] attributes = component.GetType().GetCustomAttributes(true);
      foreach (Object attribute in attributes)
      {
        AttributeType cfwAttribute = attribute as AttributeType;
        if (cfwAttribute != null)
        {
          return cfwAttribute;
        }
      }

      // not found
      return null;
    }
  }
}
