using System.ComponentModel;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// Indicates that a method is an AVS enabled main method.
    /// </summary>
    /// <remarks>This is deprecated, since we no longer use methods as AVS main entry points.</remarks>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = false)]
    public class AvsMainAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Ralsanex.Selnerix.UI.Framework.AvsMainAttribute"/> class.
        /// </summary>
        public AvsMainAttribute()
        {
        }
    }
}
