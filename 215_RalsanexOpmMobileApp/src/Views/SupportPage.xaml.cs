/*
 * Builds a support page that lists version rows and keeps the software build row hidden until it
 * is revealed. The constructor removes the build row and then binds the view model, which wires
 * the tap gesture and drops the firmware row when there is no firmware version.
 */
using Ralsanex.Common.Interface;
using Ralsanex.Opm.MobileApp.ViewModels;
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace Ralsanex.Opm.MobileApp.Views
{
    public partial class SupportPage : SafeContentPage
    {
        public SupportPage(SupportViewModel viewModel)
        {
            InitializeComponent();
            // The build row starts out hidden, so the first toggle adds it back.
            VersionsSection.Remove(SoftwareBuildCell);
            // Setting BindingContext raises OnBindingContextChanged, which is where the gesture
            // and firmware row are handled.
            BindingContext = viewModel;
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            if (BindingContext is SupportViewModel viewModel)
            {
                // Five taps on the software version row, counted by MultiTapCommand, run the
                // toggle.
                SoftwareVersionCell.View.GestureRecognizers.Add(new TapGestureRecognizer
                {
                    Command = new Ralsanex.Common.Mobile.Commands.MultiTapCommand
                    {
                        Command = new Command(ToggleSoftwareBuildCellVisibility),                  
                        NumberOfTapsRequired = 5
                    }
                });

                // A null firmware version removes its row, and nothing on this page adds it back.
                if (viewModel.FirmwareVersion == null)
                {
                    VersionsSection.Remove(FirmwareVersionCell);
                }
            }
        }

        private void ToggleSoftwareBuildCellVisibility()
        { 
            // Checking membership makes each call flip the row's state: a hidden row is added, and
            // a visible row is removed.
            if (!VersionsSection.Contains(SoftwareBuildCell))
            {
                VersionsSection.Add(SoftwareBuildCell);
            }
            else
            {
                VersionsSection.Remove(SoftwareBuildCell);
            }
        }
    }
}
