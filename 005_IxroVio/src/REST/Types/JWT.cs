/*
 * Holds the exp and jti claims read from a token.
 */
namespace IxroVio.REST.Types
{
    public class JWT
    {
        /// <summary>
        /// Expiry as whole seconds since the Unix epoch, as JWT defines it.
        /// </summary>
        public int exp { get; set; }
        public string jti { get; set; }
    }
}
