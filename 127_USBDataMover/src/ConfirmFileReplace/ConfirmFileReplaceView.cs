/*
 * Asks whether to overwrite an existing file during a copy or move, and reports the answer to the
 * copy-move service. OnCreateView fetches the service, splits its FileToReplace into folder and
 * file name, and fills them into the prompt label. Each button then stores one confirmation value
 * on the service and raises its confirm event.
 */
using System;
using System.IO;
using Ralsanex.Kernos.UI.Framework;
using USBDataMover.Service;

namespace USBDataMover.ConfirmFileReplace
{
    public partial class ConfirmFileReplaceView : NavigableZonePage
    {
        #region data members

        ICopyMoveService m_copyMoveService;

        #endregion

        #region constructor

        public ConfirmFileReplaceView()
        {
            InitializeComponent();
        }

        #endregion

        public override void OnCreateView(ViewID id, object tag)
        {
            // The overridable hook runs before the base view is created.
            OnApplicationCreateView(id, tag);
            base.OnCreateView(id, tag);

            // The click handlers use this field, so they depend on OnCreateView having run first.
            m_copyMoveService = WorkContext.Services.GetService<ICopyMoveService>(USBDataMoverConstants.ServiceNames.CopyMoveServiceName);
            
            //format file name
            var sourcePath = m_copyMoveService.FileToReplace;
            // Cut at the system's separator: for "D:\Data\a.txt" (or "/data/a.txt" under Mono), path
            // is "D:\Data" and fileName is "a.txt".
            var path = sourcePath.Substring(0, sourcePath.LastIndexOf(Path.DirectorySeparatorChar));
            // The +1 skips the separator itself, so fileName does not start with it.
            var fileName = m_copyMoveService.FileToReplace.Substring(m_copyMoveService.FileToReplace.LastIndexOf(Path.DirectorySeparatorChar) + 1);
            // The label's resource text is the format string: any {0} in it receives the folder
            // and {1} the file name.
            label1.Text = String.Format(label1.Text, path , fileName);   
        }

        /// <summary>
        /// Empty virtual hook that a subclass can override to act before the base OnCreateView.
        /// </summary>
        [CoverageExclude]
        protected virtual void OnApplicationCreateView(ViewID ID, object tag)
        {
            
        }

        #region  event handler
        

        /// <summary>
        /// OnClick of m_btYes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_btYes_Click(object sender, EventArgs e)
        {
            // The answer is stored before the event fires so that handlers of that event can read
            // it from the service.
            m_copyMoveService.FileReplaceConfirm = USBDataMoverConstants.FileReplaceConfirmation.Yes;
            m_copyMoveService.Fire_ConfirmFileReplaceEvent();
        }

        /// <summary>
        /// OnClick of btYesToAll
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_btYesToAll_Click(object sender, EventArgs e)
        {
            m_copyMoveService.FileReplaceConfirm = USBDataMoverConstants.FileReplaceConfirmation.YesToAll;
            m_copyMoveService.Fire_ConfirmFileReplaceEvent();
        }

        private void m_btNo_Click(object sender, EventArgs e)
        {
            m_copyMoveService.FileReplaceConfirm = USBDataMoverConstants.FileReplaceConfirmation.No;
            m_copyMoveService.Fire_ConfirmFileReplaceEvent();
        }

        private void m_btCancel_Click(object sender, EventArgs e)
        {
            m_copyMoveService.FileReplaceConfirm = USBDataMoverConstants.FileReplaceConfirmation.Cancel;
            m_copyMoveService.Fire_ConfirmFileReplaceEvent();
        }
        #endregion

    }
}
