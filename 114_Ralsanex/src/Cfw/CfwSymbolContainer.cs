using Ralsanex.Cfw.Core;

namespace Ralsanex.Cfw
{
    /// <summary>
    /// Symbol that contains other symbols. This class has a method to abstract the navigation inside the hierarchy of symbols.
    /// </summary>
    public sealed class CfwSymbolContainer : CfwSymbol
    {
        /// <summary>
        /// Empty constructor, use it for partial initialization, for example, in case of xml deserialization. 
        /// </summary>
        public CfwSymbolContainer()
        { }

        /// <summary>
        /// Constructor with identifier.
        /// </summary>
        /// <param name="pId">The symbol identifier.</param>
        public CfwSymbolContainer(string pId)
            : base(pId)
        { }
    }
}
