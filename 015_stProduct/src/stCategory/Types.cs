// Message types of the stCategory module that the contract names: the members the client sets and reads; the others
// stand empty as the contract only names them.
namespace stCategory {
    /// <summary>
    /// Empty, so XmlSerializer writes it as a bare element and, when reading it, keeps nothing of
    /// what the server put inside.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class BatchError { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class BatchUpdate { }
    /// <summary>
    /// The batch item types are empty too, so a batch built from them sends no category data.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class UpdateCategoryI18nItem { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class UpdateCategoryPositioningI18nItem { }
    /// <summary>
    /// AddCategory and its response carry no members: a call made with them sends no named fields
    /// and reads no id back.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class AddCategory { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class AddCategoryResponse { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class UpdateCategory { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class UpdateCategoryResponse { }
    /// <summary>
    /// GetCategory's answer reads into an empty object, so no category field can be taken from it.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class GetCategory { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class GetCategoryResponse { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class DeleteCategory { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class DeleteCategoryResponse { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class BatchUpdateCategoryI18n { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class BatchUpdateCategoryI18nResponse { }
    /// <summary>
    /// The positioning batch types are empty as well; nothing here fills or reads them.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class BatchUpdateCategoryPositioningI18n { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class BatchUpdateCategoryPositioningI18nResponse { }
}
