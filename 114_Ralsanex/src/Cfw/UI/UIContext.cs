/*
 * Defines a UI context built only through Create, which rejects a null parent.
 */
using System;

namespace Ralsanex.Cfw.UI
{
    [Serializable]
    public class UIContext : BaseContext
    {
        private UIContext(IContext parentContext)
            : base(parentContext)
        {
        }

        /// <summary>
        /// Framework.CreateContext invokes this by reflection and casts the result to BaseContext.
        /// </summary>
        public static IContext Create(IContext parentContext)
        {
            if (parentContext == null)
            {
                throw new ArgumentNullException("parentContext");
            }

            return new UIContext(parentContext);
        }
    }
}
