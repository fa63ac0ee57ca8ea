using Broker.BrokerTypes;
using System.Collections.Generic;

namespace Broker.BrokerCommands
{
    //Klasa GetProductsCommand obsługiwana przez Shopera
    public class GetProductsCommand : Command
    {
        //Utworzenie konstruktora klasy GetProductsCommand
        public GetProductsCommand()
        {
            //Utworzenie dwóch nowych list w obiekcie typu long dla product_ids i variant_ids
            product_ids = new List<long>();
            // Both id lists start empty rather than null.
            variant_ids = new List<long>();

            //Ustawienie wartości parametrów dla opisu, zdjęć produktu oraz store_id i lang_id
            include_descriptions = true;
            // By default descriptions and images are requested, and store and language ids are
            // zero.
            include_images = true;
            store_id = 0;
            lang_id = 0;
        }

        //Deklaracja publiczna dla list product_ids i variant_ids
        public List<long> product_ids { get; set; }
        public List<long> variant_ids { get; set; }

        //Deklaracja publiczna dla sekcji product_ids: include_descriptions, include_images, store_ids, lang_ids
        public bool include_descriptions { get; set; }
        public bool include_images { get; set; }
        public int store_id { get; set; }
        public int lang_id { get; set; }
    }
}
