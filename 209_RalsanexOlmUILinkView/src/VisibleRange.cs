using System;
using Ralsanex.OlmLib.Defs.PresentationMacros.Chart;
using Ralsanex.Otdr.Defs.Data;
using Ralsanex.Otdr.Defs.PresentationMacros.Chart;
using Ralsanex.Otdr.Defs.SORHandling;

namespace Ralsanex.Olm.UI.LinkView
{
	using System;

	/// <summary>
	/// Hold the visible onScreen range and register the events that are interested to know.
	/// The real clas VisibleRange is part of the OlmLib.Defs which is not public so we implement a
	/// duplicate class that holds the same data and events which is used by the LinkView
	/// but ensures the compability and the association with the hosting application.
	/// </summary>
	internal class VisibleRange
	{
		private System.Type currentlySelectionType;
		// Handlers detached by UnRegisterAllEvents, restored by RegisterAllEvents
		private VisibleRangeChangeHandler suspendedHandlers;
		// Event on visible range changes
		public event VisibleRangeChangeHandler VisibleRangeChanged;

		#region Public Properties

		/// <summary>
		/// Overwritten with the old index every time SelectedIndex is set.
		/// </summary>
		public int PreviousSelectedIndex { get; set; } = -1;

		public int SelectedYIndex { get; set; } = -1;

		public int SectionWestPercentage { get; set; }

		public int SectionEastPercentage { get; set; }

		/// <summary>
		/// The first assignment, while the field is still null, sets both the current and the
		/// previous type to the new value. Later assignments move the old current type into the
		/// previous type before storing the new one.
		/// </summary>
		public Type CurrentlySelectionType {
			get => this.currentlySelectionType;
      set {
				if (this.currentlySelectionType == null) {
					PreviouslySelectionType = this.currentlySelectionType = value;
					return;
				}
				PreviouslySelectionType = this.currentlySelectionType;
				if (this.currentlySelectionType != value) {
					this.currentlySelectionType = value;
				}
			}
		}

		public Type PreviouslySelectionType { get; private set; }

    /// <summary>
    /// Raises VisibleRangeChanged only when the value actually changes.
    /// </summary>
    public int EndIndex {
      get => this.endIndex;
      set {
        if (this.endIndex != value) {
          this.endIndex = value;
          OnVisibleRangeChanged();
        }
      }
    }

    public int StartIndex {
      get => this.startIndex;
      set {
        if (this.startIndex != value) {
          this.startIndex = value;
          OnVisibleRangeChanged();
        }
      }
    }

    /// <summary>
    /// Unlike StartIndex and EndIndex, this always records the previous value and raises the event,
    /// even when the same index is set again.
    /// </summary>
    public int SelectedIndex {
      get => this.selectedIndex;
      set {
        PreviousSelectedIndex = this.selectedIndex;
        this.selectedIndex = value;
        OnVisibleRangeChanged();
      }
    }
    #endregion Public Properties
    /// <summary>
    /// True only when the start, end and selected indexes are all equal.
    /// </summary>
    public bool SameIndex {
			get {
				bool returnValue = false;
				if (this.startIndex == this.endIndex && this.startIndex == this.selectedIndex) {
					returnValue = true;
				}
				return returnValue;
			}
		}

		public VisibleRange() : this(0, 0, 0)
		{
		}

		public VisibleRange(int startIndex, int endIndex) : this(startIndex, endIndex, 0)
		{
		}

		private int endIndex = -1;
		private int startIndex = -1;
		private int selectedIndex = -1;

    /// <summary>
    /// Assigns the fields directly, so constructing never raises VisibleRangeChanged; the previous
    /// selected index starts at 0 here, not at its initial value of -1.
    /// </summary>
    public VisibleRange(int startIndex, int endIndex, int selectedIndex)
    {
      this.selectedIndex = selectedIndex;
      this.startIndex = startIndex;
      this.endIndex = endIndex;
      PreviousSelectedIndex = 0;
    }

		private void
		OnVisibleRangeChanged()
		{
			if (VisibleRangeChanged != null) {
				VisibleRangeChanged(this);
			}
		}

		/// <summary>
		/// Takes a copy of the invocation list first, so removing handlers does not change the list
		/// being walked.
		/// </summary>
		internal void
		UnRegisterAllEvents()
		{
			if (VisibleRangeChanged != null) {
				suspendedHandlers = VisibleRangeChanged;
				Delegate[] delList = VisibleRangeChanged.GetInvocationList();
				if (delList.Length > 0) {
					for (int i = 0; i < delList.Length; i++) {
						VisibleRangeChanged -= delList[i] as VisibleRangeChangeHandler;
					}
				}
			}
		}

		internal void
		RegisterAllEvents()
		{
			if (suspendedHandlers != null) {
				Delegate[] delList = suspendedHandlers.GetInvocationList();
				if (delList.Length > 0) {
					for (int i = 0; i < delList.Length; i++) {
						VisibleRangeChanged += delList[i] as VisibleRangeChangeHandler;
					}
				}
				suspendedHandlers = null;
			}
		}
	}
}
