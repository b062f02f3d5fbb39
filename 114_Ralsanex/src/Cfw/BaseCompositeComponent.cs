using System;
using System.Collections;
using System.Collections.Generic;

namespace Ralsanex.Cfw {
  /// <summary>
  /// A component made of children; a subclass gives the list, enumerated in its order.
  /// </summary>
  public abstract class BaseCompositeComponent : BaseComponent, ICompositeComponent {
    protected BaseCompositeComponent(IFramework framework, IComponent parent)
      : base(framework, parent) {
    }

    protected abstract IList<IComponent> GetInnerChildren();

    public IEnumerator<IComponent> GetEnumerator() {
      return GetInnerChildren().GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator() {
      return GetEnumerator();
    }
  }
}
