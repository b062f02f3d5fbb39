/*
 * Carries the previous and new page model state for a StateChanged event. As PageModel.SetState
 * builds it, the two states always differ.
 */
using System;


namespace Ralsanex.Protocol.Design.Presentation
{
    public class PageModelStateChangedEventArgs : EventArgs
    {
        private readonly PageModelState m_newState;
        private readonly PageModelState m_oldState;

        public PageModelStateChangedEventArgs(PageModelState oldState, PageModelState newState)
        {
            m_oldState = oldState;
            m_newState = newState;
        }

        public PageModelState OldState
        {
            get { return m_oldState; }
        }

        public PageModelState NewState
        {
            get { return m_newState; }
        }
    }
}
