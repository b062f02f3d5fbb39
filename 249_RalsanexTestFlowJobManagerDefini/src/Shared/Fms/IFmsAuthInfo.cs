namespace Ralsanex.TestFlow.JobManager.Definitions.Shared.Fms
{
    /// <summary>
    /// Represents a type that stores auth-related information retrieved after a successful sign in.
    /// </summary>
    public interface IFmsAuthInfo
    {
        /// <summary>
        /// Gets or sets the access token.
        /// </summary>
        /// <value>The access token.</value>
        string AccessToken { get; set; }
        /// <summary>
        /// Gets or sets the refresh token.
        /// </summary>
        /// <value>The refresh token.</value>
        string RefreshToken { get; set; }
        /// <summary>
        /// Gets or sets the scope.
        /// </summary>
        /// <value>The scope.</value>
        string Scope { get; set; }
        /// <summary>
        /// Gets or sets the identifier token.
        /// </summary>
        /// <value>The identifier token.</value>
        string IdToken { get; set; }
        /// <summary>
        /// Gets or sets the type of the token.
        /// </summary>
        /// <value>The type of the token.</value>
        string TokenType { get; set; }
        /// <summary>
        /// Gets or sets the expires in.
        /// </summary>
        /// <value>The expires in.</value>
        int ExpiresIn { get; set; }
        /// <summary>
        /// Gets or sets the expiry date ticks.
        /// </summary>
        /// <value>The expiry date ticks.</value>
        long ExpiryDateTicks { get; set; }

        /// <summary>
        /// Returns a value indicating whether the auth info is empty.
        /// </summary>
        bool IsEmpty();

        /// <summary>
        /// Returns the access token.
        /// </summary>
        string ToString();
    }
}
