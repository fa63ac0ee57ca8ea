/*
 * Pairs a title with a file content string for a custom extra field.
 */
namespace BaselinkerHTTP.Baselinker.Types
{
    class CustomExtaFieldFilePayload
    {
        public string title { get; set; }
        public string file { get; set; }
    }
}
