using System;

namespace Ralsanex.FastReporter.ProbePlug.Classes
{
    /// <summary>
    /// The fibre selected among the fibres of a multi-fibre (FIP-500) measurement, shared by the overview, the image
    /// and the result page so that a selection in one shows in the others. 0 means no fibre selected.
    /// </summary>
    internal sealed class FiberSelectionSynchronizer
    {
        private static readonly FiberSelectionSynchronizer instance = new FiberSelectionSynchronizer();
        private int selectedFiberNumber;

        private FiberSelectionSynchronizer()
        {
        }

        public static FiberSelectionSynchronizer Instance
        {
            get { return instance; }
        }

        /// <summary>Raised when the selected fibre changes.</summary>
        public event EventHandler SelectedFiberNumberChanged;

        public int SelectedFiberNumber
        {
            get
            {
                return selectedFiberNumber;
            }

            set
            {
                if (selectedFiberNumber != value)
                {
                    selectedFiberNumber = value;
                    SelectedFiberNumberChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }
    }
}
