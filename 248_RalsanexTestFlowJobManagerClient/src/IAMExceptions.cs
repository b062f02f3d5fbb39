/*
 * Declares internal authentication and grouping types. A struct bundles a group id, a creation
 * time and a first and last test identifier. An interface covers the identity-service calls, from
 * tenant lookup and token refresh through client and session registration to logout. Two enums
 * list the authentication stages and the server error codes.
 */
using System;
using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.JobManager.Client
{
    internal struct GroupedIdentifiers
    {
        public string GroupId;
        public DateTime CreationTime;
        public TestIdentifier Head;
        public TestIdentifier Tail;
    }

    internal interface IIAMWebAPI
    {
        System.Collections.Generic.IEnumerable<ITenant> GetTenants(string userName, string password);
        UserAuthenticationInfo AuthenticateUser(string userName, string password, string grantType, string scope, string clientId, string clientSecret);
        UserInfo GetUserInfo(string accessToken);
        RefreshTokenResponse RefreshToken(string clientId, string clientSecret, string refreshToken);
        DcrResponse RegisterDynamicClient(string userName, string accountName, string clientName);
        SessionRegistrationResponse RegisterSessionOnServer(UserAuthenticationInfo userAuthenticationInfo, string source, string clientIdentity);
        bool DeRegisterSessionOnServer(string serverSessionToken);
        bool LogOutFromIAM(UserAuthenticationInfo userAuthenticationInfo);
    }

    internal enum AuthenticationTokenStage
    {
        IAMAuthentication,
        ServerSessionRegistration,
        AuthenticationCompleted
    }

    /// <summary>
    /// The numeric values are set explicitly, so each code keeps its number if the members are
    /// reordered.
    /// </summary>
    internal enum ServerExceptionCode
    {
        INVALID_ROLE = 0,
        INACTIVE_USER = 1,
        INVALID_CREDENTIALS = 2
    }
}
