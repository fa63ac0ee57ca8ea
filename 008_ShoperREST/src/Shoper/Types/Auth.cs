namespace ShoperREST.Shoper.Types
{
    /// <summary>
    /// The reply of POST auth; only the token is used.
    /// </summary>
    public class Auth
    {
        public string access_token { get; set; }
    }
}
