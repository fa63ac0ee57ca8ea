/*
 * Carries the courier code and package number used to ask for a shipping label.
 */
namespace BaselinkerHTTP.Baselinker.Types
{
    public class GetLabelRequest
    {
        public string courier_code { get; set; }
        public string package_number { get; set; }
    };
}
