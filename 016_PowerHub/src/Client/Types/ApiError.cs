/*
 * Shape of an error body with a single Message text.
 */
namespace PowerHub.Client.Types
{
    class ApiError
    {
        public string Message { get; set; }
    }
}
