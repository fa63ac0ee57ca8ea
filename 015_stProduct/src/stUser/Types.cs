// Message types of the stUser module that the contract names: the members the client sets and reads; the others
// stand empty as the contract only names them.
namespace stUser {
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class AddUser { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class BatchUpdateUser { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class BatchUpdateUserResponse { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class BatchUpdateUserProfile { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class BatchUpdateUserProfileResponse { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class GetUserProfileListResponse { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class UpdateUserProfile { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class UpdateUserProfileResponse { }
}
