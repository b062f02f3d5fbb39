/*
 * Describes a runnable component by id, context type, run mode and parent lock, and supplies
 * static lookups that find a child of a composite by id or by predicate. The id and predicate
 * overloads validate their arguments and then funnel into the generic predicate search, which
 * walks the composite's children in enumeration order and returns the first one of the requested
 * type that the predicate accepts.
 */
using System;
using Ralsanex.Cfw.UI;
using Ralsanex.Kernos.Data;
using Ralsanex.Kernos.Reflection;

namespace Ralsanex.Cfw
{
    [Serializable]
    public class CfwRunnableComponent : CfwComponent
    {
        private CfwRun runMethod;
        private CfwLock parentLock;

        /// <summary>
        /// Defaults to CfwRun.Synch and CfwLock.NoLock; both values are fixed once constructed,
        /// since only getters expose them.
        /// </summary>
        public CfwRunnableComponent(string id, Type contextType) :
            this(id, CfwRun.Synch, CfwLock.NoLock, contextType)
        { }

        public CfwRunnableComponent(string id, CfwRun runMethod, Type contextType) :
            this(id, runMethod, CfwLock.NoLock, contextType)
        { }

        public CfwRunnableComponent(string id, CfwRun runMethod, CfwLock parentLock, Type contextType) :
            base(id, contextType)
        {
            this.runMethod = runMethod;
            this.parentLock = parentLock;
        }

        public CfwRun RunMethod
        {
            get { return this.runMethod; }
        }

        public CfwLock ParentLock
        {
            get { return this.parentLock; }
        }

        /// <summary>
        /// Defers to the single-argument generic Get inherited from the base class, asking for this
        /// type.
        /// </summary>
        public static CfwRunnableComponent Get(IRunnableComponent component)
        {
            return CfwRunnableComponent.Get<CfwRunnableComponent>(component);
        }

        public static IComponent Get(ICompositeComponent composite, string id)
        {
            if (composite == null)
                throw new ArgumentNullException("composite");

            if (id == null)
                throw new ArgumentNullException("id");

            // A child matches when Get resolves a descriptor for it and that descriptor's Id
            // equals id; children without a descriptor are skipped rather than failing.
            Predicate<IComponent> isMatch =
                delegate(IComponent comp)
                {
                    return CfwRunnableComponent.Get(comp) != null && CfwRunnableComponent.Get(comp).Id == id;
                };

            return CfwRunnableComponent.Get(composite, isMatch);
        }


        public static ComponentType Get<ComponentType>(ICompositeComponent composite, string id) where ComponentType : IComponent
        {
            if (composite == null)
                throw new ArgumentNullException("composite");

            if (id == null)
                throw new ArgumentNullException("id");

            Predicate<ComponentType> isMatch =
                delegate(ComponentType comp)
                {
                    return CfwRunnableComponent.Get(comp) != null && CfwRunnableComponent.Get(comp).Id == id;
                };

            return CfwRunnableComponent.Get<ComponentType>(composite, isMatch);
        }


        public static IComponent Get(ICompositeComponent composite, Predicate<IComponent> predicate)
        {
            if (composite == null)
                throw new ArgumentNullException("composite");

            if (predicate == null)
                throw new ArgumentNullException("predicate");

            return CfwRunnableComponent.Get<IComponent>(composite, predicate);
        }

        public static ComponentType Get<ComponentType>(ICompositeComponent component, Predicate<ComponentType> predicate) where ComponentType : IComponent
        {
            if (component == null)
                throw new ArgumentNullException("component");

            if (predicate == null)
                throw new ArgumentNullException("predicate");

            // Returns on the first hit, so with duplicate ids the earliest child wins; a composite
            // with no match, or no children, yields default, which is null for reference and
            // interface types.
            foreach (IComponent child in component)
            {
                if (child is ComponentType && predicate((ComponentType)child))
                    return (ComponentType)child;
            }

            return default(ComponentType);
        }
    }
}
