/*
 * Extends observable actions with a progress sink. The same listener passed to the base is also
 * kept under its progress-capable type and given to subclasses as an IProgressListener. OnExecute
 * can then report progress while the base class reports start and completion.
 */
namespace Ralsanex.Kernos.Framework.Core
{
    public abstract class ProgressObservableAction<TResults> : ObservableAction<TResults>
        where TResults : ActionExecutionResults, new()
    {
        #region Data Members

            private readonly IProgressObservableActionListener<TResults> m_listener;

        #endregion // Data Members

        #region Constructors

            protected ProgressObservableAction(IProgressObservableActionListener<TResults> listener)
                : base(listener)
            {
                Guard.ThrowIfParamNull(listener, @"listener");

                m_listener = listener;
            }

        #endregion // Constructors

        #region Protected Properties

            protected IProgressListener ProgressListener
            {
                // The field converts implicitly to IProgressListener, so the progress listener
                // interface must derive from it.
                get { return m_listener; }
            }

        #endregion // Protected Properties
    }
}
