// Message types of the stProduct module that the contract names: the members the client sets and reads; the others
// stand empty as the contract only names them.
namespace stProduct {
    /// <summary>
    /// Request for one page of tax rates, with session and paging fields as text.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public class GetTaxList {
        public string _session_hash { get; set; }
        public string _offset { get; set; }
        public string _limit { get; set; }
    }

    /// <summary>
    /// One tax rate from the reply: id as text, vat as a number, is_default as text.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public class GetTaxListResponse {
        public string id { get; set; }
        /// <summary>
        /// vat is a double, so a rate written as 23 is read as 23.0; comparing it with a decimal
        /// rate needs a conversion.
        /// </summary>
        public double vat { get; set; }
        /// <summary>
        /// is_default stays text, so a caller tests it by comparing strings; no value is parsed
        /// here.
        /// </summary>
        public string is_default { get; set; }
    }

    /// <summary>
    /// Request for one page of a product's images, chosen by product_id.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public class GetProductImageList {
        public string _session_hash { get; set; }
        public string _offset { get; set; }
        public string _limit { get; set; }
        public string product_id { get; set; }
    }

    /// <summary>
    /// Only the image id is read from each element; DeleteProductImage.id has the same string type,
    /// so a listed id can be passed straight on.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public class GetProductImageListResponse {
        public string id { get; set; }
    }

    /// <summary>
    /// Deletes one image by its id; the empty DeleteProductImageResponse gives nothing back to
    /// check.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public class DeleteProductImage {
        public string _session_hash { get; set; }
        public string id { get; set; }
    }

    /// <summary>
    /// Adds an image to the product named by product_id; every field, image included, is text.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public class AddProductImage {
        public string _session_hash { get; set; }
        public string product_id { get; set; }
        /// <summary>
        /// image is a string, so any encoding of the picture's bytes is done by the caller before
        /// setting it.
        /// </summary>
        public string image { get; set; }
        public string image_filename { get; set; }
        /// <summary>
        /// is_default is text, as in GetTaxListResponse; this type does not check its value.
        /// </summary>
        public string is_default { get; set; }
    }

    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class DeleteProductImageResponse { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class AddProductImageResponse { }
    /// <summary>
    /// The tax add, count, delete, get and update types are empty, so through the types here taxes
    /// can only be listed.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class AddTax { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class AddTaxResponse { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class CountTax { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class CountTaxResponse { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class DeleteTax { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class DeleteTaxResponse { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class GetTax { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class GetTaxResponse { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class UpdateTax { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class UpdateTaxResponse { }
    /// <summary>
    /// The image count and single-image types are empty; images are found through
    /// GetProductImageList.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class CountProductImage { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class CountProductImageResponse { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class GetProductImage { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class GetProductImageResponse { }
    /// <summary>
    /// The availability and positioning translation types are empty and carry no text either way.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class CountAvailabilityI18nResponse { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class GetAvailabilityI18nList { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class GetAvailabilityI18nListResponse { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class UpdateAvailabilityI18n { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class UpdateAvailabilityI18nResponse { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class CountProductPositioningI18n { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class CountProductPositioningI18nResponse { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class GetProductPositioningI18nList { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class GetProductPositioningI18nListResponse { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class UpdateProductPositioningI18n { }
}
