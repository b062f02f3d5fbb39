/*
 * Opens the platform email composer with one recipient filled in and leaves the rest to the user.
 */
using Xamarin.Essentials;

namespace Ralsanex.Common.Mobile.Interactives.Email
{
    public class Emailer :IEmailer
    {
        public void SendEmailTo(string email)
        {
            var message = new EmailMessage()
            {
                To = { email }
            };
            Xamarin.Essentials.Email.ComposeAsync(message);
        }
    }
}
