/*
 * Tells a product from a variant by parent_id: 0 means Product, and any other value means Variant.
 */
using System;

namespace SellasistClient.REST.Types {
    public class ProductOrVariant {
        public enum Type {
            Product,
            Variant
        }

        public long id { get; set; }
        public long parent_id { get; set; }
        public Type type {
            get => parent_id == 0 ? Type.Product : Type.Variant;
        }
    }
}
