/*
 * Describes one return extra field: its numeric id, name, editor type and option values.
 */
namespace BaselinkerHTTP.Baselinker.Types
{
    public class ReturnExtraFields
    {
        public int extra_field_id { get; set; }
        public string name { get; set; }
        public string editor_type { get; set; }
        public string[] options { get; set; }
    }
}
