/*
 * Backs the technical support contact screen. The toll-free number, the international number and
 * the support email are read from resources once at construction and exposed for display. Each
 * command hands the same value to the dialer or the emailer. The international support site opens
 * through Launcher as an async command. No session is involved, as the class derives from
 * ViewModelBase instead of the session base.
 */
using DryIoc;
using Easy.MessageHub;
using Ralsanex.Common.Mobile.Commands;
using Ralsanex.Common.Mobile.Interactives.Email;
using Ralsanex.Common.Mobile.Interactives.Phone;
using Ralsanex.Common.Mobile.ViewModels;
using Ralsanex.Opm.MobileApp.Resources;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Ralsanex.Opm.MobileApp.ViewModels
{
    public class TechnicalSupportViewModel : ViewModelBase
    {
        private readonly IDialer _phoneDialer;
        private readonly IEmailer _emailer;

        public ICommand CallTollFreeCommand { get; }
        public ICommand CallInternationalCommand { get; }
        public ICommand SendEmailToSupportCommand { get; }
        public IAsyncCommand InternationalSupportCommand { get; }

        public string TollFreeNumber { get; }
        public string InternationalNumber { get; }
        public string SupportEmail { get; }

        public TechnicalSupportViewModel(IMessageHub hub,
                                         IDialer phoneDialer,
                                         IEmailer emailer) : base(hub)
        {
            this._phoneDialer = phoneDialer;
            this._emailer = emailer;

            // The displayed text and the dialed or mailed value come from the same property, so
            // they cannot differ.
            this.TollFreeNumber = AppResources.DorlerexTollFreeNumber;
            this.InternationalNumber = AppResources.DorlerexInternationalNumber;
            this.SupportEmail = AppResources.DorlerexSupportEmail;

            this.CallTollFreeCommand = new Command(this.CallTollFree);
            this.CallInternationalCommand = new Command(this.CallInternational);
            this.SendEmailToSupportCommand = new Command(this.SendEmailToSupport);
            this.InternationalSupportCommand = new AsyncCommand(this.GoToInternationalSupportWebsite);
        }

        private void CallTollFree()
        {
            this._phoneDialer.Dial(this.TollFreeNumber);
        }

        private void CallInternational()
        {
            this._phoneDialer.Dial(this.InternationalNumber);
        }

        private void SendEmailToSupport()
        {
            this._emailer.SendEmailTo(this.SupportEmail);
        }

        private Task GoToInternationalSupportWebsite()
        {
            // The resource must hold an absolute URI, or the Uri constructor throws before the
            // browser opens.
            return Launcher.OpenAsync(new Uri(AppResources.InternationalSupportWebsiteUrl));
        }
    }
}
