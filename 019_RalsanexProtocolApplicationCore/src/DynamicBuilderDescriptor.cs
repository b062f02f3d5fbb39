/*
 * Pairs a builder with an adaptive content layout controller and gives the pair value equality, so
 * two descriptors holding the same builder and controller compare equal and hash alike.
 */
#region

using System;
using Castle.DynamicProxy;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;

#endregion

namespace Ralsanex.Protocol.Application.Core
{
    internal class DynamicBuilderDescriptor<T> : IEquatable<DynamicBuilderDescriptor<T>>
    {
        public T Builder { get; set; }
        public IAdaptiveContentLayoutController AdaptiveContent { get; set; }

        public DynamicBuilderDescriptor(T viewBuilder, IAdaptiveContentLayoutController adaptiveContent)
        {
            Builder = viewBuilder;
            AdaptiveContent = adaptiveContent;
        }

        public bool Equals(DynamicBuilderDescriptor<T> other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            // Controllers are compared by reference and builders by their own Equals; this
            // descriptor's Builder must be non-null here.
            if (other.AdaptiveContent != AdaptiveContent)
            {
                return false;
            }
            return Builder.Equals(other.Builder);
        }

        /// <summary>
        /// Example: the builder hash times 397, XORed with the controller hash, with null counted
        /// as 0; unchecked lets the multiplication wrap instead of throwing. Both properties are
        /// settable, so changing either changes the hash.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int result = (Builder != null ? Builder.GetHashCode() : 0);
                result = (result * 397) ^ (AdaptiveContent != null ? AdaptiveContent.GetHashCode() : 0);
                return result;
            }
        }
    }
}
