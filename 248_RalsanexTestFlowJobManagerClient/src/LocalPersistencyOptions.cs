/*
 * Carries the settings for local persistency, a name, a storage path and whether history is
 * required, and Copy produces an independent instance of them.
 */
namespace Ralsanex.TestFlow.JobManager.Client
{
    #region Namespace Imports

    using Definitions;

    #endregion // Namespace Imports
    
    public sealed class LocalPersistencyOptions : ILocalPersistencyOptions
    {
        #region Implementation of IPersistencyOptions

        public string Name { get; set; }

        #endregion

        #region Implementation of ILocalPersistencyOptions

        public string Path { get; set; }

        public bool IsHistoryRequire { get; set; }

        #endregion

        #region Implementation of ICopy<out ILocalPersistencyOptions>

        /// <summary>
        /// Copies all three fields into a new object, so changing the copy's settings leaves this
        /// instance unchanged.
        /// </summary>
        public ILocalPersistencyOptions Copy()
        {
            return new LocalPersistencyOptions()
                   {
                       IsHistoryRequire = this.IsHistoryRequire, 
                       Path = this.Path, 
                       Name = this.Name
                   };
        }

        #endregion
    }
}
