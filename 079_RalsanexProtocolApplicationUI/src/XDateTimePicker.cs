using System;
using System.Windows.Forms;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// A date-time picker that raises ValueCommitted only when the shown value differs from the
    /// last one recorded.
    /// </summary>
    public class XDateTimePicker : DateTimePicker
    {
        #region Events

        ///<summary>
        ///The value committed event fired when the text changes or the drop-down closes
        ///and the value differs from the last selected date and time.
        ///</summary>
        public event EventHandler ValueCommitted;

        #endregion

        #region Public Methods

        ///<summary>
        /// Constructor
        ///</summary>
        public XDateTimePicker()
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets/Sets the selected date and time, never earlier than MinDate.
        /// </summary>
        public DateTime SelectedDateTime
        {
            get { return m_selectedDateTime; }
            set
            {
                // Clamping first means a value before MinDate becomes MinDate instead of reaching
                // Value.
                m_selectedDateTime = (value < MinDate) ? MinDate : value;
                // The field is updated before Value, so any text change this causes finds them
                // equal and raises no commit. This keeps changes made in code from being reported
                // as commits.
                Value = m_selectedDateTime;
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Updates the selected date and time and notifies a commit when it changed.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnTextChanged(EventArgs e)
        {
            // Typing and spinning reach this path, and repeated text changes for the same value
            // raise no second commit.
            SetSelectedDateTimeAndNotifyCommit(e);
            base.OnTextChanged(e);
        }

        ///<summary>
        ///Raises the ValueCommitted event.
        ///</summary>
        ///<param name="e"></param>
        private void RaiseValueCommitted(EventArgs e)
        {
            if (ValueCommitted != null)
            {
                ValueCommitted(this, e);
            }
        }

        #endregion

        #region Private Fields

        private DateTime m_selectedDateTime;

        #endregion

        #region Protected Methods

        ///<summary>
        ///Updates the selected date and time and notifies a commit when it changed.
        ///</summary>
        ///<param name="e"></param>
        protected override void OnCloseUp(EventArgs e)
        {
            SetSelectedDateTimeAndNotifyCommit(e);
            // The commit is raised before the base close-up handling runs.
            base.OnCloseUp(e);
        }

        #endregion

        private void SetSelectedDateTimeAndNotifyCommit(EventArgs e)
        {
            //set our value and raise our field committed event if we have a new value.
            if(m_selectedDateTime != Value)
            {
                // The field is updated before the event is raised, so a handler that reads
                // SelectedDateTime sees the new value.
                m_selectedDateTime = Value;
                RaiseValueCommitted(e);
            }
        }
    }
}
