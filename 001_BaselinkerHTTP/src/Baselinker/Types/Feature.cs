/*
 * Holds one product feature as a name/value pair.
 */
namespace BaselinkerHTTP.Baselinker.Types
{
    public class Feature
    {
        public string name { get; set; }
        public string value { get; set; }


        public Feature(IdNamePair idNamePair)
        {
            // The pair's id becomes name and its name becomes value.
            this.name = idNamePair.id;
            this.value = idNamePair.name;
        }
    }
}
