/*
 * Restore-defaults view with a reminder boolean item, Yes and No buttons, and a set-only unsigned
 * timer value. Through ISynchronizeInvoke, callers on other threads can marshal calls onto it.
 */
using System;


using System.ComponentModel;




using Ralsanex.Protocol.Application.FrameworkTypes;



namespace Ralsanex.Protocol.Application.Core

{
    public interface IRestoreDefaultView

        : IApplicationViewContent

        , ISynchronizeInvoke

    {

        IBooleanViewItem DisableReminder { get; }



        IButtonViewItem YesButton { get; }



        IButtonViewItem NoButton { get; }



        UInt32 TimerValue { set; }



        /// <summary>
        /// Triggers the No button from code, as if it had been clicked.
        /// </summary>
        void PerformNoButtonClick();

    }

}
