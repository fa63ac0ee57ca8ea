/*
 * Reads a price object. Its "pl" property becomes the main product price, and every other property
 * becomes a variant price, keyed by the property's name and built from that property's own "pl"
 * member. For example, {"pl":{...},"7":{"pl":{...}}} fills MainProductPrice and
 * VariantPrices["7"]. Writing hands the value back to the serializer.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Selesto.Client.Types;
using System;

namespace Selesto.Helpers {
    public class PlDataConverter : JsonConverter<DynamicPriceContainer> {
        const string pl = "pl";

        public override void WriteJson(JsonWriter writer, DynamicPriceContainer value, JsonSerializer serializer) {
            serializer.Serialize(writer, value);
        }

        public override DynamicPriceContainer ReadJson(JsonReader reader, Type objectType, DynamicPriceContainer existingValue, bool hasExistingValue, JsonSerializer serializer) {
            var jsonObject = JObject.Load(reader);
            var d = new DynamicPriceContainer();
            foreach (var v in jsonObject.Properties()) {
                if (v.Name == pl) {
                    d.MainProductPrice = new StorePrice() {
                        pl = v.Value.ToObject<Pl>()
                    };
                } else {
                    d.VariantPrices[v.Name] = new StorePrice {
                        pl = v.Value[pl].ToObject<Pl>()
                    };
                }
            }
            return d;
        }
    }
}
