namespace stPaymentType {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="urn:StWebApi", ConfigurationName="stPaymentType.stPaymentTypePortType")]
    public interface stPaymentTypePortType {
                
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BatchUpdate))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BatchError))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UpdatePaymentTypeI18nItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GetPaymentTypeI18nListResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GetPaymentTypeListResponse))]
        [System.ServiceModel.OperationContractAttribute(Action="urn:StWebApiSoapServer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="CountPaymentTypeResponse")]
        CountPaymentTypeResponse CountPaymentType([System.ServiceModel.MessageParameterAttribute(Name="CountPaymentType")] CountPaymentType CountPaymentType1);
        
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BatchUpdate))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BatchError))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UpdatePaymentTypeI18nItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GetPaymentTypeI18nListResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GetPaymentTypeListResponse))]
        [System.ServiceModel.OperationContractAttribute(Action="urn:StWebApiSoapServer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="GetPaymentTypeResponse")]
        GetPaymentTypeResponse GetPaymentType([System.ServiceModel.MessageParameterAttribute(Name="GetPaymentType")] GetPaymentType GetPaymentType1);
        
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BatchUpdate))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BatchError))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UpdatePaymentTypeI18nItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GetPaymentTypeI18nListResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GetPaymentTypeListResponse))]
        [System.ServiceModel.OperationContractAttribute(Action="urn:StWebApiSoapServer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="GetPaymentTypeListResponse")]
        GetPaymentTypeListResponse[] GetPaymentTypeList([System.ServiceModel.MessageParameterAttribute(Name="GetPaymentTypeList")] GetPaymentTypeList GetPaymentTypeList1);
        
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BatchUpdate))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BatchError))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UpdatePaymentTypeI18nItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GetPaymentTypeI18nListResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GetPaymentTypeListResponse))]
        [System.ServiceModel.OperationContractAttribute(Action="urn:StWebApiSoapServer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="CountPaymentTypeI18nResponse")]
        CountPaymentTypeI18nResponse CountPaymentTypeI18n([System.ServiceModel.MessageParameterAttribute(Name="CountPaymentTypeI18n")] CountPaymentTypeI18n CountPaymentTypeI18n1);
        
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BatchUpdate))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BatchError))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UpdatePaymentTypeI18nItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GetPaymentTypeI18nListResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GetPaymentTypeListResponse))]
        [System.ServiceModel.OperationContractAttribute(Action="urn:StWebApiSoapServer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="GetPaymentTypeI18nListResponse")]
        GetPaymentTypeI18nListResponse[] GetPaymentTypeI18nList([System.ServiceModel.MessageParameterAttribute(Name="GetPaymentTypeI18nList")] GetPaymentTypeI18nList GetPaymentTypeI18nList1);
        
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BatchUpdate))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BatchError))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UpdatePaymentTypeI18nItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GetPaymentTypeI18nListResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GetPaymentTypeListResponse))]
        [System.ServiceModel.OperationContractAttribute(Action="urn:StWebApiSoapServer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="UpdatePaymentTypeI18nResponse")]
        UpdatePaymentTypeI18nResponse UpdatePaymentTypeI18n([System.ServiceModel.MessageParameterAttribute(Name="UpdatePaymentTypeI18n")] UpdatePaymentTypeI18n UpdatePaymentTypeI18n1);
        
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BatchUpdate))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BatchError))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UpdatePaymentTypeI18nItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GetPaymentTypeI18nListResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GetPaymentTypeListResponse))]
        [System.ServiceModel.OperationContractAttribute(Action="urn:StWebApiSoapServer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="BatchUpdatePaymentTypeI18nResponse")]
        BatchUpdatePaymentTypeI18nResponse BatchUpdatePaymentTypeI18n([System.ServiceModel.MessageParameterAttribute(Name="BatchUpdatePaymentTypeI18n")] BatchUpdatePaymentTypeI18n BatchUpdatePaymentTypeI18n1);
    }
}
