/*
 * Supplies the current user's access token: it reuses the token while more than two minutes
 * remain, and otherwise renews it from the stored refresh tokens and saves the updated user
 * locally. A missing token or refresh entry raises UserUnauthenticatedException.
 */
using System;
using Ralsanex.FastReporter.HostApplication.Exchange.WebApi;


namespace Ralsanex.FastReporter.HostApplication.Exchange
{
    sealed class AuthTokenService : IAuthTokenService
    {
        private readonly RefreshTokenRepository refreshTokens;
        private readonly ILocalUserRepository localUsers;
        private readonly LoginUser user;

        public AuthTokenService(LoginUser user, RefreshTokenRepository refreshTokens,
            ILocalUserRepository localUsers)
        {
            this.refreshTokens = refreshTokens;
            this.user = user;
            this.localUsers = localUsers;
        }

        public String GetToken()
        {
            if (this.user.AuthToken == null)
            {
                throw new UserUnauthenticatedException();
            }
            
            // A token that expires within 120 seconds is renewed early, so one about to lapse is
            // not handed out.
            if (!this.user.AuthToken.ExpiresInLessThan(TimeSpan.FromSeconds(120)))
            {
                return this.user.AuthToken.Value;
            }

            AuthUserInfo tokens;
            if (!this.refreshTokens.TryGet(out tokens))
            {
                throw new UserUnauthenticatedException();
            }
            this.user.Update(tokens);
            // The local store is saved after the in-memory update so that it keeps the renewed
            // token.
            this.localUsers.Update(this.user);
            
            return this.user.AuthToken.Value;
        }
    }
}
