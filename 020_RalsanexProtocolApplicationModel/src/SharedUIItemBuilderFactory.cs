/*
 * Creates shared UI item builders that all use the work context given at construction; each call
 * returns a new SharedUIItemBuilder for the requested item and configuration types.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Application.ModelViewPresenter
{
    /// <summary>
    /// A <see cref="ISharedUIItemBuilderFactory"/> that build the specified UIItem. 
    /// </summary>
    public class SharedUIItemBuilderFactory : ISharedUIItemBuilderFactory
    {
        private IWorkContext WorkContext { get; set; }
        public SharedUIItemBuilderFactory(IWorkContext workContext)
        {
            WorkContext = workContext;
        }
        /// <summary>
        /// Nothing is cached, so two calls with the same type arguments return two separate
        /// builders.
        /// </summary>
        public ISharedUIItemBuilder<TSharedUItem, TSharedUIItemConfiguration>
            CreateSharedUIItemBuilder<TSharedUItem, TSharedUIItemConfiguration>()
            where TSharedUItem : class,ISharedUIItem<TSharedUIItemConfiguration>
            where TSharedUIItemConfiguration : class, ISharedUIItemConfiguration
        {
            return new SharedUIItemBuilder<TSharedUItem, TSharedUIItemConfiguration>(WorkContext);
        }
    }
}
