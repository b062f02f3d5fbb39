using DevComponents.DotNetBar;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.Contracts.Instrument;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.HostApplication.FileSaveAsOperation
{
    /// <summary>
    /// Trying to find a way to utilize the "Save As" method while keeping the Dialog's Customizations
    /// that happen when you call it (Currently, the Host Application doesn't allow manipulating
    /// some parts of it manually).
    /// 
    /// So, when the Host will call the Dialogs once again it will be initiated with the data
    /// stored here.
    /// </summary>
    internal class SaveAsDialogSettings
    {
        /// <summary>
        /// Singleton Design Pattern
        /// </summary>
        private static readonly SaveAsDialogSettings Instance = new SaveAsDialogSettings();

        /// <summary>
        /// Gets the Object Instance
        /// </summary>
        /// <returns></returns>
        public static SaveAsDialogSettings GetInstance()
        {
            // Every call returns the same object, so content stored by one Save As dialog is seen
            // by the next one opened in the same session.
            return Instance;
        }

        /// <summary>
        /// Customized Dialog Items
        /// </summary>
        public ListViewItem[] Items { get; private set; }

        /// <summary>
        /// Customized Dialog Separator
        /// </summary>
        public string Separator { get; private set; }

        /// <summary>
        /// Customized Dialog Custom Field Text
        /// </summary>
        public string CustomFieldText { get; private set; }

        /// <summary>
        /// Flag that indicates a previously customized SaveAs dialog occured
        /// </summary>
        public bool ContentSet { get; private set; }

        /// <summary>
        /// Populates the this object with data
        /// </summary>
        /// <param name="items">The Items</param>
        /// <param name="separator">The Customized Separator Field</param>
        /// <param name="customFieldText">The Customized Custom Separator Field</param>
        public void SetContent(ListViewItem[] items, string separator, string customFieldText)
        {
            // The items array is kept as given, not copied; later changes to those items by the
            // caller show up here too.
            Items = items;
            Separator = separator;
            CustomFieldText = customFieldText;
            // Set only here and never reset, so once any dialog has stored content every later
            // dialog starts from it.
            ContentSet = true;
        }
    }
}
