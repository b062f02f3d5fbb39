using Ralsanex.Olm;

namespace Ralsanex.Catalog.Olm
{
    /// <summary>
    /// Provides data for the QuickSaving event.
    /// </summary>
    public class StorageQuickSaveEventArgs : StorageCancelEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the StorageQuickSaveEventArgs class.
        /// </summary>
        public StorageQuickSaveEventArgs(bool prompt, OlmData olmData)
            : base(olmData)
        {
            Prompt = prompt;
        }

        public bool Prompt { get; private set; }
    }
}
