/*
 * JSON request and response shapes for store attributes and the values assigned to products.
 * Creation sends an array of CreateStoreAttributeDto wrapped in CreateStoreAttributePayload, and
 * the reply lists the created attributes as StoreAttributeDto. Reading uses the paged
 * GetAttributeResponse, and product values are changed through PatchProductAttributeRequest. Every
 * type here shares StoreAttributeFeature for the individual values.
 */
namespace IxroVio.REST.Types
{
    using Newtonsoft.Json;

    /// <summary>
    /// Reply to attribute creation; lists the created attributes with their assigned ids.
    /// </summary>
    internal class CreatedStoreAttibuteResponse
    {
        public StoreAttributeDto[] attributes { get; set; }
    }

    /// <summary>
    /// Unlike StoreAttributeDto, this has no id, since the attribute does not exist yet.
    /// </summary>
    internal class CreateStoreAttributeDto
    {
        public int type { get; set; }

        public string name { get; set; }

        public StoreAttributeFeature[] attributeFeatures { get; set; }
    }

    internal class CreateStoreAttributePayload
    {
        public CreateStoreAttributeDto[] attributes { get; set; }
    }

    /// <summary>
    /// One page of attributes; totalCount, currentOffset and pageResultCount are the paging
    /// counters sent with it.
    /// </summary>
    internal class GetAttributeResponse
    {
        public StoreAttribute[] attributes { get; set; }

        public int totalCount { get; set; }

        public int currentOffset { get; set; }

        public int pageResultCount { get; set; }
    }

    /// <summary>
    ///  atrybut 
    /// </summary>
    internal class StoreAttribute
    {
        public int id { get; set; }

        /// <summary>
        ///  1 - tekstowy, 2 - wartości checkbox 
        /// </summary>
        public int type { get; set; }

        public string name { get; set; }

        public StoreAttributeFeature[] attributeFeatures { get; set; }
    }

    /// <summary>
    /// A single attribute value, shared by the create, read, update and patch shapes.
    /// </summary>
    internal class StoreAttributeFeature
    {
        /// <summary>
        /// Nullable, so a value can be sent without an id.
        /// </summary>
        public int? id { get; set; }

        public string value { get; set; }
    }

    /// <summary>
    ///  atrybut 
    /// </summary>
    internal class StoreAttributeDto
    {
        public int id { get; set; }

        /// <summary>
        ///  1 - tekstowy, 2 - wartości checkbox 
        /// </summary>
        public int type { get; set; }

        public string name { get; set; }

        public StoreAttributeFeature[] attributeFeatures { get; set; }
    }

    /// <summary>
    /// Wrapper body holding the attribute changes for products.
    /// </summary>
    internal class PatchProductAttributeRequest
    {
        public ProductAttributePatchRequestDto[] attributes { get; set; }
    }

    internal class ProductAttributePatchRequestDto
    {
        /// <summary>
        ///  id atrybutu 
        /// </summary>
        public int id { get; set; }

        /// <summary>
        ///  id produktu (na potrzeby sortowania) 
        /// </summary>
        public long productId { get; set; }

        /// <summary>
        ///  1 - tekstowy, 2 - wartości checkbox 
        /// </summary>
        public int type { get; set; }

        /// <summary>
        /// The values to set for this attribute on the product, in the shared feature shape.
        /// </summary>
        public StoreAttributeFeature[] values { get; set; }
    }

    /// <summary>
    /// Like CreateStoreAttributeDto, but with the id of the existing attribute to change.
    /// </summary>
    internal class UpdateStoreAttributeDto
    {
        public int id { get; set; }

        public string name { get; set; }

        public int type { get; set; }

        public StoreAttributeFeature[] attributeFeatures { get; set; }
    }
}
