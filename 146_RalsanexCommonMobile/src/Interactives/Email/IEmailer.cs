namespace Ralsanex.Common.Mobile.Interactives.Email
{
    /// <summary>
    ///     Represents the interface for an email sender.
    /// </summary>
    public interface IEmailer
    {
        #region Interface

        /// <summary>
        /// Sends the email
        /// </summary>
        void SendEmailTo(string email);

        #endregion
    }
}
