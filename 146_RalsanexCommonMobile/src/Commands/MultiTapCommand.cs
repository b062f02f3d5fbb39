/*
 * Counts repeated taps and forwards to the wrapped Command only when NumberOfTapsRequired taps
 * arrive with no gap longer than MaximumMillisecondsBetweenTaps. The tap counter and last-tap time
 * persist between Execute calls.
 */
using System;
using System.Windows.Input;

namespace Ralsanex.Common.Mobile.Commands
{
    public class MultiTapCommand : ICommand
    {
        public const int DefaultNumberOfTapsRequired = 1;
        public const int DefaultMaximumMillisecondsBetweenTaps = 500;

        private DateTime _lastTapDateTime = DateTime.MinValue;
        private int _numberOfTaps;

        public int NumberOfTapsRequired { get; set; } = DefaultNumberOfTapsRequired;
        public int MaximumMillisecondsBetweenTaps { get; set; } = DefaultMaximumMillisecondsBetweenTaps;

        public ICommand Command { get; set; }

        public bool CanExecute(object parameter)
        {
            return Command?.CanExecute(parameter) ?? false;
        }

        public void Execute(object parameter)
        {
            // A gap over the limit starts a fresh count. For example, with 2 taps required, taps
            // at 0 ms and 300 ms fire the command, while taps at 0 ms and 700 ms leave the count
            // at 1.
            if (DateTime.UtcNow - _lastTapDateTime > TimeSpan.FromMilliseconds(MaximumMillisecondsBetweenTaps))
            {
                ResetState();
            }
            _numberOfTaps++;
            _lastTapDateTime = DateTime.UtcNow;

            if (_numberOfTaps >= NumberOfTapsRequired)
            {
                // Resetting before forwarding makes a quick third tap start a new sequence instead
                // of firing again.
                ResetState();
                Command?.Execute(parameter);
            }
        }

        public event EventHandler CanExecuteChanged;

        private void ResetState()
        {
            _numberOfTaps = 0;
            _lastTapDateTime = DateTime.MinValue;
        }
    }
}
