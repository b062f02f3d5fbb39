using Ralsanex.CalvaVel.App.ViewModels;

namespace Ralsanex.CalvaVel.App.Models
{
    /// <summary>
    /// A port of the terminal being created, checked when it is to be created with the terminal.
    /// </summary>
    public class SelectablePortForNewTerminal : NotifyPropertyChangedBase
    {
        private int portNumber;
        private bool isChecked;

        public int PortNumber { get => portNumber; set => SetProperty(ref portNumber, value); }

        public bool IsChecked { get => isChecked; set => SetProperty(ref isChecked, value); }
    }
}
