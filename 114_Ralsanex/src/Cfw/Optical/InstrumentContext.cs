/*
 * Provides a context type that can only be built through its static Create factory, which rejects
 * a null parent.
 */
using System;
using Ralsanex.Cfw;

namespace Ralsanex.Cfw.Optical
{
    [Serializable]
    public class InstrumentContext : BaseContext
    {
        private InstrumentContext(IContext parentContext)
            : base(parentContext)
        {
        }

        /// <summary>
        /// Framework.CreateContext finds a public method named Create by reflection and invokes it
        /// with the parent, so this signature must remain.
        /// </summary>
        public static InstrumentContext Create(IContext parentContext)
        {
            if (parentContext == null)
            {
                throw new ArgumentNullException("parentContext");
            }

            return new InstrumentContext(parentContext);
        }
    }
}
