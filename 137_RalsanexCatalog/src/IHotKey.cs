using System;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// Gives accessors to HotKey's properties.
    /// </summary>
    public interface IHotKey
    {
        /// <summary>
        /// HotKey ID.
        /// </summary>
        Int32 Id { get;  }
        /// <summary>
        /// HotKey Modifiers.
        /// </summary>
        Int32 Modifiers { get; }
        /// <summary>
        /// HotKey Key.
        /// </summary>
        Int32 Key { get; }
        /// <summary>
        /// HotKey bound key names.
        /// </summary>
        String BoundKeys { get; }
    }
}
