/*
 * Defines XML-serializable classes for a product map, where each product has an id, name,
 * quantity, EAN, SKU, a variants array and a nested attributes object, and each variant has its
 * own id, name, SKU and EAN. The classes are marked as anonymous XML types, so XmlSerializer
 * writes them as plain nested elements named after their properties, with no type names. Every
 * public property is a plain get/set over a private backing field, with no checks or conversion,
 * so whatever the XML holds is stored as is.
 */
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace BaselinkerHTTP.Baselinker.Types.ProductMapXml
{
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class productsProduct
    {

        /// <summary>
        /// Product ids are long, so ids beyond the int range still deserialize.
        /// </summary>
        private long product_idField;

        private string nameField;

        /// <summary>
        /// Quantity is an int here, while Products.Product uses a long, so very large stock counts
        /// from that model do not fit in this one.
        /// </summary>
        private int quantityField;

        private string eanField;

        private string skuField;

        /// <summary>
        /// Serialized as a wrapper element that holds one variant element per array item; with
        /// IsNullable false, null items are not written as nil elements.
        /// </summary>
        private productsProductVariant[] variantsField;

        /// <summary>
        /// Written as a single nested attributes element inside the product.
        /// </summary>
        private productsProductAttributes attributesField;

        /// <remarks/>
        public long product_id
        {
            get
            {
                return this.product_idField;
            }
            set
            {
                this.product_idField = value;
            }
        }

        /// <remarks/>
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        /// <remarks/>
        public int quantity
        {
            get
            {
                return this.quantityField;
            }
            set
            {
                this.quantityField = value;
            }
        }

        /// <remarks/>
        public string ean
        {
            get
            {
                return this.eanField;
            }
            set
            {
                this.eanField = value;
            }
        }

        /// <remarks/>
        public string sku
        {
            get
            {
                return this.skuField;
            }
            set
            {
                this.skuField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("variant", IsNullable = false)]
        public productsProductVariant[] variants
        {
            get
            {
                return this.variantsField;
            }
            set
            {
                this.variantsField = value;
            }
        }

        /// <remarks/>
        public productsProductAttributes attributes
        {
            get
            {
                return this.attributesField;
            }
            set
            {
                this.attributesField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class productsProductVariant
    {

        /// <summary>
        /// Variant ids are also long and sit beside the variant's own name, SKU and EAN, separate
        /// from the parent product's values.
        /// </summary>
        private long variant_idField;

        private string variant_nameField;

        private string variant_skuField;

        private string variant_eanField;

        /// <remarks/>
        public long variant_id
        {
            get
            {
                return this.variant_idField;
            }
            set
            {
                this.variant_idField = value;
            }
        }

        /// <remarks/>
        public string variant_name
        {
            get
            {
                return this.variant_nameField;
            }
            set
            {
                this.variant_nameField = value;
            }
        }

        /// <remarks/>
        public string variant_sku
        {
            get
            {
                return this.variant_skuField;
            }
            set
            {
                this.variant_skuField = value;
            }
        }

        /// <remarks/>
        public string variant_ean
        {
            get
            {
                return this.variant_eanField;
            }
            set
            {
                this.variant_eanField = value;
            }
        }
    }
}
