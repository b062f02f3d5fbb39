namespace Ralsanex.Kernos.Plc.Plc.Interop
{
    using Ralsanex.Selnerix.Plc.Plc.Interop;

    /// <summary>
    /// The sink _IBasicPlatformEvents_EventProvider advises for each handler added: the platform calls
    /// it, and it calls the one handler it holds.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _IBasicPlatformEvents_SinkHelper : _IBasicPlatformEvents
    {
        public int m_dwCookie;

        public _IBasicPlatformEvents_OnWakeUpEventHandler m_OnWakeUpDelegate;
        public _IBasicPlatformEvents_OnSleepEventHandler m_OnSleepDelegate;
        public _IBasicPlatformEvents_OnGiveFocusToWindowEventHandler m_OnGiveFocusToWindowDelegate;
        public _IBasicPlatformEvents_OnBeforeSleepEventHandler m_OnBeforeSleepDelegate;
        public _IBasicPlatformEvents_OnBeforeCloseEventHandler m_OnBeforeCloseDelegate;
        public _IBasicPlatformEvents_OnAfterCloseEventHandler m_OnAfterCloseDelegate;
        public _IBasicPlatformEvents_OnBeforeShutdownEventHandler m_OnBeforeShutdownDelegate;
        public _IBasicPlatformEvents_OnWaitForCloseProgressEventHandler m_OnWaitForCloseProgressDelegate;
        public _IBasicPlatformEvents_OnCloseDeniedEventHandler m_OnCloseDeniedDelegate;
        public _IBasicPlatformEvents_OnPlatformUsageModeChangedEventHandler m_OnPlatformUsageModeChangedDelegate;
        public _IBasicPlatformEvents_OnRunningAppCountChangedEventHandler m_OnRunningAppCountChangedDelegate;

        public void OnWakeUp(object pSender)
        {
            if (null != m_OnWakeUpDelegate)
            {
                m_OnWakeUpDelegate(pSender);
            }
        }

        public void OnSleep(object pSender)
        {
            if (null != m_OnSleepDelegate)
            {
                m_OnSleepDelegate(pSender);
            }
        }

        public void OnGiveFocusToWindow(object pSender, int hWnd)
        {
            if (null != m_OnGiveFocusToWindowDelegate)
            {
                m_OnGiveFocusToWindowDelegate(pSender, hWnd);
            }
        }

        public void OnBeforeSleep(object pSender)
        {
            if (null != m_OnBeforeSleepDelegate)
            {
                m_OnBeforeSleepDelegate(pSender);
            }
        }

        public void OnBeforeClose(object pSender)
        {
            if (null != m_OnBeforeCloseDelegate)
            {
                m_OnBeforeCloseDelegate(pSender);
            }
        }

        public void OnAfterClose(object pSender)
        {
            if (null != m_OnAfterCloseDelegate)
            {
                m_OnAfterCloseDelegate(pSender);
            }
        }

        public void OnBeforeShutdown(object pSender)
        {
            if (null != m_OnBeforeShutdownDelegate)
            {
                m_OnBeforeShutdownDelegate(pSender);
            }
        }

        public void OnWaitForCloseProgress(int lPercent)
        {
            if (null != m_OnWaitForCloseProgressDelegate)
            {
                m_OnWaitForCloseProgressDelegate(lPercent);
            }
        }

        public void OnCloseDenied(object pSender, ECloseAction CloseAction)
        {
            if (null != m_OnCloseDeniedDelegate)
            {
                m_OnCloseDeniedDelegate(pSender, CloseAction);
            }
        }

        public void OnPlatformUsageModeChanged(object pSender, EUsageMode ePreviousMode, EUsageMode eNewMode)
        {
            if (null != m_OnPlatformUsageModeChangedDelegate)
            {
                m_OnPlatformUsageModeChangedDelegate(pSender, ePreviousMode, eNewMode);
            }
        }

        public void OnRunningAppCountChanged(object pSender, int lCount)
        {
            if (null != m_OnRunningAppCountChangedDelegate)
            {
                m_OnRunningAppCountChangedDelegate(pSender, lCount);
            }
        }

        internal _IBasicPlatformEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }
}
