/*
 * Abstraction of a progress dialog. It has write-only Min, Max and Value, message text, an
 * optional cancel button, shown and cancel callbacks, and window-style calls such as ShowDialog,
 * Close and Dispose. InvokeRequired and BeginInvoke let a caller check the thread and post an
 * Action to run.
 */
using System;
using System.Collections.Generic;
using Ralsanex.FastReporter.Contracts;

namespace Ralsanex.FastReporter.ContractLayer.Interfaces
{
    public interface IBaseProgressBar
    {
        List<Object> Properties { get; set; }
        Boolean IsCancelSupported { get; set; }

        BaseProgressBarStyle ProgressBarStyle { set; }

        /// <summary>
        /// These are EventHandler properties, not events, so assigning one replaces any handler
        /// already set.
        /// </summary>
        EventHandler ProgressBarShown { get; set; }
        EventHandler CancelButtonClick { get; set; }

        String SetMessageLine1 { set; }
        Int32 Value { set; }
        Int32 Min { set; }
        Int32 Max { set; }
        String SetMessage { set; }

        void BeginInvoke(Action value);
        void ClearEvents();
        void Close();
        void Dispose();
        void DoEvents();
        void ForceFinish();
        Boolean InvokeRequired { get; }
        void Refresh();
        void ShowDialog();
        void ShowDialog(Object owner);
        Object Owner { get; }
        void Update();
    }
}
