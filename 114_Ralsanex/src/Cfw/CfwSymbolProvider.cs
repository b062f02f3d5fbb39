using System;

using Ralsanex.Cfw.UI;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Data;
using Ralsanex.Kernos.Reflection;


namespace Ralsanex.Cfw
{
    /// <summary>
    /// A custom attribute for labeling <see cref="ISymbolProvider"/> implementations. This assists
    /// in putting symbol reference providers into the symbol namespace. This can be a very helpful 
    /// means of providing assistance with discovering objects, such as integration components, in 
    /// cases where all depending components do not share a common parent context.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited=false)]
    public sealed class CfwSymbolProvider : Attribute
    {
        private String id;
        private string[] symbolNames;
        private string[] selfContainerNames;
        private CfwOutputType outputType;

        /// <summary>
        /// containerId must be non-empty. Dots become slashes, so "a.b" gives the id "a/b". symbol
        /// is always stored first, followed by otherSymbols in order.
        /// </summary>
        public CfwSymbolProvider(string containerId, CfwOutputType outputType, string symbol, params string[] otherSymbols)
        {
            if (string.IsNullOrEmpty(containerId))
                throw new ArgumentNullException(containerId);

            this.id = containerId.Replace('.', '/');
            this.outputType = outputType;

            this.symbolNames = new string[1 + (otherSymbols.Length)];
            this.symbolNames[0] = symbol;
            for (int index = 0; index < otherSymbols.Length; index++)
            {
                this.symbolNames[index + 1] = otherSymbols[index];
            }

            // Each symbol gets an absolute path under the id, so container "a.b" with symbol "x"
            // gives "/a/b/x". Other output types get an empty array, never null.
            if (outputType == CfwOutputType.ForSelfContainer)
            {
                this.selfContainerNames = new string[this.symbolNames.Length];
                for (int i = 0; i < this.symbolNames.Length; i++)
                {
                    this.selfContainerNames[i] = "/" + this.id + "/" + this.symbolNames[i];
                }
            }
            else
            {
                this.selfContainerNames = new string[0];
            }
        }

        public string Id
        {
            get { return this.id; }
        }

        public CfwOutputType OutputType
        {
            get { return this.outputType; }
        }

        public string[] SymbolNames
        {
            get { return symbolNames; }
        }

        public string[] SelfContainerSymbolNames
        {
            get { return this.selfContainerNames; }
        }

        /// <summary>
        /// Per-type cache used by Get(object). Types without the attribute are not added, so they
        /// are reflected over again on every call.
        /// </summary>
        private static WeakDictionary<object, CfwSymbolProvider> localCache = new WeakDictionary<object, CfwSymbolProvider>();

        /// <summary>
        /// Get the <see cref="CfwSymbolProvider"/> for the given type.
        /// </summary>
        /// <param name="pProviderType">The type to search for the CfwSymbolProvider annotation.</param>
        /// <returns>The annotation, if found. Otherwise null.</returns>
        public static CfwSymbolProvider Get(Type pProviderType)
        {
            if (pProviderType == null)
                throw new ArgumentNullException("pProviderType");

            // Because the attribute is declared with Inherited=false, a subclass of an annotated
            // type yields no attribute here even though inherit is true. AllowMultiple=false means
            // there is at most one.
            object[] attributes = pProviderType.GetCustomAttributes(typeof(CfwSymbolProvider), true);

            return (CfwSymbolProvider)(attributes.Length > 0 ? attributes[0] : null);
        }

        /// <summary>
        /// Get the <see cref="CfwSymbolProvider"/> for the given object.
        /// </summary>
        /// <param name="pProviderInstance">The symbol provider instance to search for the CfwSymbolProvider annotation.</param>
        /// <returns>The annotation, if found. Otherwise null.</returns>
        public static CfwSymbolProvider Get(object pProviderInstance)
        {
            if (pProviderInstance == null)
                throw new ArgumentNullException("symbolProvider");

            CfwSymbolProvider attribute;

            object target = pProviderInstance;
            // A proxy is resolved to its root component, so the attribute is read from the
            // implementing type rather than from the proxy type.
            IComponentProxy proxy = pProviderInstance as IComponentProxy;
            if (proxy != null)
            {
                target = proxy.RootComponent;
            }

            if (!localCache.TryGetValue(target.GetType(), out attribute))
            {
                lock (localCache)
                {
                    object[] attributes = target.GetType().GetCustomAttributes(typeof(CfwSymbolProvider), true);
                    attribute = (CfwSymbolProvider)(attributes.Length > 0 ? attributes[0] : null);
                    if (attribute != null)
                        localCache.Add(target.GetType(), attribute);
                }
            }

            return attribute;
        }

        public Symbols GetSymbols(IContext context)
        {
            if (context == null)
                throw new ArgumentNullException("context");

            SymbolManager symbolManager = SymbolManager.Get(context);

            // A self-container provider registers its container with the SymbolManager on first
            // use, before any symbols are resolved under it. Other output types resolve the plain
            // symbol names.
            if (this.outputType == CfwOutputType.ForSelfContainer)
            {
                if (!symbolManager.IsSymbolContainerRegistered(this))
                    symbolManager.RegisterSymbolContainer(this);

                return symbolManager.GetSymbols(this);
            }

            return symbolManager.GetSymbols(this.symbolNames);
        }
    }
}
