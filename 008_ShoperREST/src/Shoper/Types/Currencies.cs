/*
 * One page of the currencies reply, each currency read as its numeric id and its name.
 */
namespace ShoperREST.Shoper.Types
{
    public class Currencies
    {
        public class CurrenciesList
        {
            public int count { get; set; }
            public int pages { get; set; }
            public int page { get; set; }

            public List[] list { get; set; }
        }

        public class List
        {
            public int currency_id { get; set; }
            public string name { get; set; }
        }
    }
}
