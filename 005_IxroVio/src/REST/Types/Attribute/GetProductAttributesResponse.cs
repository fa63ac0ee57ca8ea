namespace IxroVio.REST.Types.Attribute
{
    /// <summary>
    /// This class represents the JSON response to a GetProductAttributesRequest. This is an internal
    /// class only used by the REST library.
    /// </summary>
    class GetProductAttributesResponse
    {
        /// <summary>
        /// The total count can exceed this array's length, because the service returns attributes
        /// one page at a time.
        /// </summary>
        public ProductAttributePatchRequestDto[] attributes { get; set; }
        public int totalCount { get; set; }
        public int currentOffset { get; set; }
        public int pageResultCount { get; set; }
    }
}
