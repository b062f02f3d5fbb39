using System;
using System.Collections.Generic;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// This interface contains the user information.
    /// </summary>
    public interface IUserAuthentication
    {
        /// <summary>
        /// This event is triggered when the users need to relogin for acquiring the token.
        /// </summary>
        event EventHandler<EventArgs<IUser>> UserReLoginRequire;

        /// <summary>
        /// This event is triggered when the token is refreshed.
        /// </summary>
        event EventHandler<EventArgs> TokenRefreshed;

        /// <summary>
        /// This property returns the current login user.
        /// </summary>
        IUser CurrentLoginUser { get; }

        /// <summary>
        /// This property returns the user server sessiontoken.
        /// </summary>
        string ServerSessionToken { get; }

        /// <summary>
        /// This property returns the login failed reason.
        /// </summary>
        string LoginFailedReason { get; }

        /// <summary>
        /// This method returns the account details of the user.
        /// </summary>
        /// <param name="userId">This parameter get the user id.</param>
        /// <param name="password">This parameter get the user password.</param>
        IEnumerable<ITenant> GetAccounts(string userId, string password);

        /// <summary>
        /// This method is used to check if the user logged in or not.
        /// </summary>
        /// <param name="tenant">This get the user tenant details.</param>
        /// <param name="userId">This parameter check the user id.</param>
        /// <param name="password">This parameter check the user password.</param>
        /// <param name="clientName">This parameter get the client name.</param>
        bool LogIn(ITenant tenant, string userId, string password, string clientName);

        /// <summary>
        /// This method is used to check if the user logged in or not.
        /// </summary>
        /// <param name="account">This get the cloud tenant.</param>
        /// <param name="userId">This parameter check the user id.</param>
        /// <param name="password">This parameter check the user password.</param>
        /// <param name="clientName">This parameter get the client name.</param>
        bool LogIn(string account, string userId, string password, string clientName);

        /// <summary>
        /// This method is used to log out of an application.
        /// </summary>
        bool LogOut();
       
        /// <summary>
        /// This method is used to check if the user is logged in.
        /// </summary>
        bool IsLoggedIn();
    }
}
