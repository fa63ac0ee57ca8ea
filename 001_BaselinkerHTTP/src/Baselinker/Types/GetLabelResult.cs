/*
 * Holds a label response: status, file extension and label content as a string.
 */
namespace BaselinkerHTTP.Baselinker.Types
{
    public class GetLabelResult
    {
        public string status { get; set; }
        public string extension { get; set; }
        public string label { get; set; }
    };
}
