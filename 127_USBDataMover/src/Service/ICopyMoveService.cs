namespace USBDataMover.Service
{
    using System;

    /// <summary>
    /// Service shared by the main view and the copy, move and file replace dialogs while a copy
    /// or move runs. Registered by the main view under ServiceNames.CopyMoveServiceName.
    /// </summary>
    internal interface ICopyMoveService
    {
        event EventHandler CancelCopy;

        event EventHandler CancelMove;

        event EventHandler DisableUsbDataMoverMainView;

        event EventHandler EnableUsbDataMoverMainView;

        event EventHandler ConfirmFileReplaceEvent;

        double TargetFolderSize { get; set; }

        USBDataMoverConstants.FileReplaceConfirmation FileReplaceConfirm { get; set; }

        string FileToReplace { get; set; }

        int NumberOfIteamsToCopy { get; set; }

        void Fire_CancelCopy();

        void Fire_CancelMove();

        void Fire_DisableUsbDataMoverMainView();

        void Fire_EnableUsbDataMoverMainView();

        void Fire_ConfirmFileReplaceEvent();

        bool GetDirectorySize(string strRootFolder, double mediaAvailableSize);
    }
}
