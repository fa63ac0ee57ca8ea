/*
 * Carries the token string that the client copies from its context.
 */
namespace PowerHub.Client.Types
{
    class AccessToken
    {
        internal string access_token { get; set; }
    }
}
