/*
 * Exception for failed authentication; its message carries the response status code and raw
 * response content.
 */
using System;
using RestSharp;

namespace ShoploClient.ShoploRESTClient
{
    public class AuthenticationException : Exception
    {
        public AuthenticationException(IRestResponse response) : base(String.Format("Błąd autentykacji ({0}): {1}",response.StatusCode, response.Content) )
        {
            
        }
    }
}
