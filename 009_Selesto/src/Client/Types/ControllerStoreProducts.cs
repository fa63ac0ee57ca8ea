/*
 * Defines the product shapes exchanged with the store API and the code-based identity shared by
 * products, variants and order lines. IIdField carries three alternative codes, and the
 * ProductIdFields value passed to GetCode or SetCode decides which one is read or written.
 * StoreProduct is the read model, and its price is decoded by Helpers.PlDataConverter into a
 * DynamicPriceContainer. For writing, AddOrUpdateStoreProductRequest wraps
 * AddOrUpdateStoreProductDto items and an UpdateStoreProductConfig. StoreProduct and Variant
 * expose a JSON-ignored numeric __id, derived from their string id through
 * Order.ComputeSubIdHashCode.
 */
using Broker.BrokerTypes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Selesto.Client.Types
{
    /// <summary>
    /// Code fields that a ProductIdFields value selects between; product, variant and order-line
    /// types inherit it, so one setting picks the matching field on each.
    /// </summary>
    public class IIdField
    {
        public string code { get; set; }
        public string code2 { get; set; }
        public string code3 { get; set; }

        /// <summary>
        /// Maps Code to code, Code2 to code2 and Code3 to code3. Any other enum value, such as one
        /// cast from an out-of-range integer, throws ArgumentOutOfRangeException.
        /// </summary>
        public string GetCode(Enum.ProductIdFields productIdField)
        {
            switch (productIdField)
            {
                case Enum.ProductIdFields.Code:
                    return code;
                case Enum.ProductIdFields.Code2:
                    return code2;
                case Enum.ProductIdFields.Code3:
                    return code3;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Writes the same field that GetCode reads for that selector, so SetCode(f, x) followed by
        /// GetCode(f) returns x.
        /// </summary>
        public void SetCode(Enum.ProductIdFields productIdField, string code)
        {
            switch (productIdField)
            {
                case Enum.ProductIdFields.Code:
                    // this. is needed because the parameter is also named code.
                    this.code = code;
                    break;
                case Enum.ProductIdFields.Code2:
                    code2 = code;
                    break;
                case Enum.ProductIdFields.Code3:
                    code3 = code;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }

    /// <summary>
    /// Target of PlDataConverter for StoreProduct.price: MainProductPrice holds one price and
    /// VariantPrices holds further prices under string keys. VariantPrices starts empty rather than
    /// null.
    /// </summary>
    public class DynamicPriceContainer
    {
        public StorePrice MainProductPrice { get; set; }
        public Dictionary<string, StorePrice> VariantPrices { get; set; } = new Dictionary<string, StorePrice>();
    }

    public class StoreProduct : IIdField
    {
        public string id { get; set; }
        public Options options { get; set; }
        public long createdAt { get; set; }
        public long updatedAt { get; set; }
        public Name name { get; set; }
        public Url url { get; set; }

        /// <summary>
        /// Json.NET hands the serialization of this property to Helpers.PlDataConverter instead of
        /// mapping it by property name.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Helpers.PlDataConverter))]
        public DynamicPriceContainer price { get; set; }

        public string mainImage { get; set; }
        public string[] images { get; set; }
        public Description description { get; set; }
        public string manufacturer { get; set; }
        public Category[] categories { get; set; }
        public Attribute[] attributes { get; set; }
        public Variant[] variants { get; set; }
        public Langactive langActive { get; set; }

        /// <summary>
        /// Recomputed from id on every read and skipped by Json.NET, so it is neither sent nor
        /// expected in JSON.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public long __id { get => Order.ComputeSubIdHashCode(id); }
    }

    /// <summary>
    /// Has no members, so it serializes as {} and Json.NET ignores whatever members the server
    /// sends for it.
    /// </summary>
    public class Options
    {
    }

    public class Name
    {
        public string pl { get; set; }
    }

    public class Url
    {
        public string pl { get; set; }
    }

    /// <summary>
    /// Prices are nested under the language key pl, like the text in Name, Url and Description.
    /// </summary>
    public class StorePrice
    {
        public Pl pl { get; set; }
    }

    public class Pl
    {
        public decimal brutto { get; set; }
        public decimal discount { get; set; }
        public decimal vat { get; set; }
    }

    public class Description
    {
        public string pl { get; set; }
    }

    public class Langactive
    {
        public bool pl { get; set; }
    }

    public class Category
    {
        public string pl { get; set; }
    }

    /// <summary>
    /// Same shape as StoreAttribute; StoreProduct reads its attributes with this type, while the
    /// update DTO and Variant use StoreAttribute.
    /// </summary>
    public class Attribute
    {
        public Name1 name { get; set; }
        public Value value { get; set; }
    }

    public class Name1
    {
        public string pl { get; set; }
    }

    public class Value
    {
        public string pl { get; set; }
    }

    public class AddOrUpdateStoreProductRequest
    {
        public string type { get; set; }
        public AddOrUpdateStoreProductDto[] updates { get; set; }
        public UpdateStoreProductConfig updateConf { get; set; }
    }

    /// <summary>
    /// Product payload for add-or-update. The _code and _variantCode properties are separate from
    /// the inherited code fields, and all of them are serialized. Nested objects and collections
    /// start non-null, so a new instance sends description and langActive as {} and categories and
    /// attributes as [] rather than null.
    /// </summary>
    public class AddOrUpdateStoreProductDto : IIdField
    {
        public string _code1 { get; set; }
        public string _code2 { get; set; }
        public string _code3 { get; set; }
        public string _variantCode1 { get; set; }
        public string _variantCode2 { get; set; }
        public string _variantCode3 { get; set; }

        public string origin { get; set; }
        public Options options { get; set; }
        public Name name { get; set; }
        public StorePrice price { get; set; }
        public string mainImage { get; set; }
        public string[] images { get; set; }
        public string manufacturer { get; set; }

        public Description description { get; set; } = new Description();

        public Category[] categories { get; set; } = Array.Empty<Category>();

        public StoreAttribute[] attributes { get; set; } = Array.Empty<StoreAttribute>();

        /// <summary>
        /// A new DTO already holds one Variant with null attributes and price and a zero count; Add
        /// appends a second entry, so assign a new list to replace the default one.
        /// </summary>
        public List<Variant> variants { get; set; } = new List<Variant> { new Variant() };

        public Langactive langActive { get; set; } = new Langactive();
    }

    /// <summary>
    /// Each flag is false unless it is set.
    /// </summary>
    public class UpdateStoreProductConfig
    {
        public bool name { get; set; }
        public bool description { get; set; }
        public bool stock { get; set; }
        public bool attributes { get; set; }
        public bool manufacturer { get; set; }
        public bool price { get; set; }
    }

    public class StoreAttribute
    {
        public Name name { get; set; }
        public Value value { get; set; }
    }

    public class Variant : IIdField
    {
        /// <summary>
        /// Attribute names or values equal to this text, compared case-insensitively, are left out
        /// of GetName.
        /// </summary>
        const string empty_variant_name = "none";
        const string empty_variant_value = "none";

        public string idHash { get; set; }
        public StoreAttribute[] attributes { get; set; }
        public decimal count { get; set; }
        public StorePrice price { get; set; }

        /// <summary>
        /// Builds a label from the attribute pairs, written as "name: value" and joined by "; ".
        /// Pairs whose name or value is null, empty or "none" in any case are skipped. Example:
        /// Color/Red, Size/NONE and Fit/"" give "Color: Red". Returns null when attributes is null,
        /// and an empty string when every pair is skipped.
        /// </summary>
        public string GetName()
        {
            if (attributes is null)
                return null;

            return string.Join("; ", attributes.Where(a => !string.IsNullOrEmpty(a.name?.pl) && !string.IsNullOrEmpty(a.value?.pl) && string.Compare(a.name.pl, empty_variant_name, true) != 0 && string.Compare(a.value.pl, empty_variant_value, true) != 0).Select(a => $"{a.name.pl}: {a.value.pl}"));
        }

        /// <summary>
        /// Recomputed from idHash on each read and excluded from JSON.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public long __id { get => Order.ComputeSubIdHashCode(idHash); }
    }
}
