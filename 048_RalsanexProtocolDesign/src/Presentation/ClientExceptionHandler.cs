using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Protocol.Design.UI;

namespace Ralsanex.Protocol.Design.Presentation
{

    /// <summary>
    /// Client exception handler service.
    /// </summary>
    public class ClientExceptionHandler : IClientExceptionHandlerService
    {

        #region Members
        /// <summary>
        /// Every handled exception is signalled to this observer before any dialog is shown.
        /// </summary>
        readonly IExceptionObserver m_exceptionObserver;
        readonly IGlobalizationServices m_globalizationServices;
        readonly String m_title = String.Empty;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="ClientExceptionHandler"/> class.
        /// </summary>
        /// <param name="globalizationServices">Globalization services.</param>
        /// <param name="exceptionObserver">Exception observers.</param>
        /// <exception cref="ArgumentNullException">If <paramref name="globalizationServices"/> or <paramref name="exceptionObserver"/> is <c>null</c>.</exception>
        public ClientExceptionHandler(IGlobalizationServices globalizationServices, IExceptionObserver exceptionObserver)
        {
            Guard.ThrowIfParamNull(globalizationServices, "globalizationServices");
            Guard.ThrowIfParamNull(exceptionObserver, "exceptionObserver");

            m_globalizationServices = globalizationServices;
            m_exceptionObserver = exceptionObserver;

            // The title is looked up once at construction and reused by every exception dialog.
            m_title = m_globalizationServices.GetString(LanguageDesign.ID, "Design.Common.Error");
        }
        #endregion

        #region IClientExceptionHandlerService Members

        /// <summary>
        /// Handle the specified exception.
        /// </summary>
        /// <param name="exception">Exception encountered.</param>
        public void Handle(Exception exception)
        {
            // The observer is told first, so the exception is recorded even if showing the dialog
            // fails.
            m_exceptionObserver.SignalException(exception);
            string messageToShow;
            // special case to provide a more helpful text
            if (exception is InvalidOperationException)
            {
                // An invalid operation shows a fixed localized "cannot edit" text in place of its
                // own message.
                messageToShow =
                    m_globalizationServices.GetString(LanguageDesign.ID,"Design.InvalidOperationException.CannotEdit");
            }
            else
            {
                messageToShow = exception.Message;
            }
            MessageBox.ShowWithKeypadNavigation(messageToShow, m_title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Handle the specified message.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="title">The title.</param>
        public void Handle(string message, string title)
        {
            // No observer signal here; this overload only shows the given text and title.
            var messageToShow = message;
            MessageBox.ShowWithKeypadNavigation(messageToShow, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Handles the specified exception.
        /// </summary>
        /// <param name="exception">The exception.</param>
        /// <param name="minValue">The min value.</param>
        /// <param name="maxValue">The max value.</param>
        public void Handle(Exception exception, string minValue, string maxValue)
        {
            // Range failures get their own localized title rather than the generic error title.
            var title = m_globalizationServices.GetString(LanguageDesign.ID, "Design.OutOfRangeMessage.Title");
            m_exceptionObserver.SignalException(exception);
            // special cases to provide a more helpful text
            if (exception is ArgumentOutOfRangeException || exception is OverflowException || exception is FormatException)
            {
                // The localized text is expected to hold {0} and {1} for the bounds; for example
                // with bounds "0" and "255" both values appear in the message.
                string messageToShow =
                    string.Format(m_globalizationServices.GetString(LanguageDesign.ID,"Design.ArgumentOutOfRangeException"),
                                  minValue, maxValue);
                MessageBox.ShowWithKeypadNavigation(messageToShow, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // Other exceptions go to the general handler, which signals the observer again, so
                // the observer sees them twice.
                Handle(exception);
            }
        }

        #endregion
    }
}
