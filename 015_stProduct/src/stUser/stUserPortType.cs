/*
 * Declares the WCF contract for the user and user-profile SOAP operations: add, count, get,
 * delete, list and update for each, plus a batch update for each. A ClientBase proxy for this
 * interface turns each call into one Rpc/Encoded request in urn:StWebApi and deserializes the
 * reply into the named response type. Every operation sends the same Action, so the body's wrapper
 * and part names, set by MessageParameter, tell the server which call it is.
 */
namespace stUser {
    /// <summary>
    /// ConfigurationName is what a configuration-based client uses to find this contract's
    /// endpoint; Namespace puts every operation's messages in urn:StWebApi.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(Namespace="urn:StWebApi", ConfigurationName="stUser.stUserPortType")]
    public interface stUserPortType {
        /// <summary>
        /// The request part is named AddUser and the reply part AddUserResponse; AddUser is
        /// declared empty, so this request sends no user fields.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="urn:StWebApiSoapServer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true, Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="AddUserResponse")]
        AddUserResponse AddUser([System.ServiceModel.MessageParameterAttribute(Name="AddUser")] AddUser AddUser1);

        /// <summary>
        /// Like every operation here, SupportFaults has XmlSerializer also read SOAP fault details,
        /// and a fault ends the call with an exception.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="urn:StWebApiSoapServer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true, Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="CountUserResponse")]
        CountUserResponse CountUser([System.ServiceModel.MessageParameterAttribute(Name="CountUser")] CountUser CountUser1);

        /// <summary>
        /// GetUser answers with one GetUserResponse object rather than an array.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="urn:StWebApiSoapServer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true, Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="GetUserResponse")]
        GetUserResponse GetUser([System.ServiceModel.MessageParameterAttribute(Name="GetUser")] GetUser GetUser1);

        /// <summary>
        /// DeleteUser has the same shape: one request object in, one response object out, both
        /// SOAP-encoded.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="urn:StWebApiSoapServer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true, Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="DeleteUserResponse")]
        DeleteUserResponse DeleteUser([System.ServiceModel.MessageParameterAttribute(Name="DeleteUser")] DeleteUser DeleteUser1);

        /// <summary>
        /// GetUserList's reply is deserialized into an array, one GetUserListResponse per item
        /// element the server returns.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="urn:StWebApiSoapServer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true, Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="GetUserListResponse")]
        GetUserListResponse[] GetUserList([System.ServiceModel.MessageParameterAttribute(Name="GetUserList")] GetUserList GetUserList1);

        /// <summary>
        /// UpdateUser and UpdateUserResponse are separate from the profile update types below,
        /// though both pairs share the same attribute setup.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="urn:StWebApiSoapServer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true, Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="UpdateUserResponse")]
        UpdateUserResponse UpdateUser([System.ServiceModel.MessageParameterAttribute(Name="UpdateUser")] UpdateUser UpdateUser1);

        /// <summary>
        /// The profile operations follow the user ones; AddUserProfile returns a single
        /// AddUserProfileResponse.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="urn:StWebApiSoapServer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true, Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="AddUserProfileResponse")]
        AddUserProfileResponse AddUserProfile([System.ServiceModel.MessageParameterAttribute(Name="AddUserProfile")] AddUserProfile AddUserProfile1);

        /// <summary>
        /// CountUserProfile, like CountUser, returns one object rather than an array.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="urn:StWebApiSoapServer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true, Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="CountUserProfileResponse")]
        CountUserProfileResponse CountUserProfile([System.ServiceModel.MessageParameterAttribute(Name="CountUserProfile")] CountUserProfile CountUserProfile1);

        /// <summary>
        /// DeleteUserProfile sends one request and gets one response back in the same encoded form.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="urn:StWebApiSoapServer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true, Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="DeleteUserProfileResponse")]
        DeleteUserProfileResponse DeleteUserProfile([System.ServiceModel.MessageParameterAttribute(Name="DeleteUserProfile")] DeleteUserProfile DeleteUserProfile1);

        /// <summary>
        /// GetUserProfile answers with one object; the list form of profiles is GetUserProfileList
        /// below.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="urn:StWebApiSoapServer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true, Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="GetUserProfileResponse")]
        GetUserProfileResponse GetUserProfile([System.ServiceModel.MessageParameterAttribute(Name="GetUserProfile")] GetUserProfile GetUserProfile1);

        /// <summary>
        /// GetUserProfileListResponse is declared empty, so each array element reads as an empty
        /// object and only the number of elements tells anything.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="urn:StWebApiSoapServer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true, Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="GetUserProfileListResponse")]
        GetUserProfileListResponse[] GetUserProfileList([System.ServiceModel.MessageParameterAttribute(Name="GetUserProfileList")] GetUserProfileList GetUserProfileList1);

        /// <summary>
        /// UpdateUserProfile and its response are both empty, so the request sends no profile
        /// fields and the reply reads as an empty object.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="urn:StWebApiSoapServer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true, Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="UpdateUserProfileResponse")]
        UpdateUserProfileResponse UpdateUserProfile([System.ServiceModel.MessageParameterAttribute(Name="UpdateUserProfile")] UpdateUserProfile UpdateUserProfile1);

        /// <summary>
        /// BatchUpdateUser and BatchUpdateUserResponse are empty, so a batch sent through this
        /// operation carries no items and returns nothing readable.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="urn:StWebApiSoapServer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true, Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="BatchUpdateUserResponse")]
        BatchUpdateUserResponse BatchUpdateUser([System.ServiceModel.MessageParameterAttribute(Name="BatchUpdateUser")] BatchUpdateUser BatchUpdateUser1);

        /// <summary>
        /// BatchUpdateUserProfile and its response are empty as well, with the same outcome for
        /// profile batches.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="urn:StWebApiSoapServer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true, Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="BatchUpdateUserProfileResponse")]
        BatchUpdateUserProfileResponse BatchUpdateUserProfile([System.ServiceModel.MessageParameterAttribute(Name="BatchUpdateUserProfile")] BatchUpdateUserProfile BatchUpdateUserProfile1);
    }
}
