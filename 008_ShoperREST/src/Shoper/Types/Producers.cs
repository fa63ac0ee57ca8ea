namespace ShoperREST.Shoper.Types
{
    public class Producers
    {
        public class ProducersList
        {
            public int count { get; set; }
            public int pages { get; set; }
            public int page { get; set; }

            public Producer[] list { get; set; }
        }

        /// <summary>
        /// The id is text: it is compared with the raw reply of POST producers.
        /// </summary>
        public class Producer
        {
            public string producer_id { get; set; }
            public string name { get; set; }
        }
    }
}
