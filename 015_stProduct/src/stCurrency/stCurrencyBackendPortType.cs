namespace stCurrency {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="urn:StWebApi", ConfigurationName="stCurrency.stCurrencyBackendPortType")]
    public interface stCurrencyBackendPortType {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:StWebApiSoapServer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UpdateCurrencyExchangeByShortcutItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BatchUpdate))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BatchError))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UpdateCurrencyExchangeItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GetCurrencyListResponse))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="UpdateCurrencyExchangeResponse")]
        UpdateCurrencyExchangeResponse UpdateCurrencyExchange([System.ServiceModel.MessageParameterAttribute(Name="UpdateCurrencyExchange")] UpdateCurrencyExchange UpdateCurrencyExchange1);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:StWebApiSoapServer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UpdateCurrencyExchangeByShortcutItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BatchUpdate))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BatchError))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UpdateCurrencyExchangeItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GetCurrencyListResponse))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="GetCurrencyResponse")]
        GetCurrencyResponse GetCurrency([System.ServiceModel.MessageParameterAttribute(Name="GetCurrency")] GetCurrency GetCurrency1);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:StWebApiSoapServer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UpdateCurrencyExchangeByShortcutItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BatchUpdate))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BatchError))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UpdateCurrencyExchangeItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GetCurrencyListResponse))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="UpdateCurrencyExchangeByShortcutResponse")]
        UpdateCurrencyExchangeByShortcutResponse UpdateCurrencyExchangeByShortcut([System.ServiceModel.MessageParameterAttribute(Name="UpdateCurrencyExchangeByShortcut")] UpdateCurrencyExchangeByShortcut UpdateCurrencyExchangeByShortcut1);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:StWebApiSoapServer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UpdateCurrencyExchangeByShortcutItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BatchUpdate))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BatchError))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UpdateCurrencyExchangeItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GetCurrencyListResponse))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="GetCurrencyByShortcutResponse")]
        GetCurrencyByShortcutResponse GetCurrencyByShortcut([System.ServiceModel.MessageParameterAttribute(Name="GetCurrencyByShortcut")] GetCurrencyByShortcut GetCurrencyByShortcut1);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:StWebApiSoapServer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UpdateCurrencyExchangeByShortcutItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BatchUpdate))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BatchError))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UpdateCurrencyExchangeItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GetCurrencyListResponse))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="CountCurrencyResponse")]
        CountCurrencyResponse CountCurrency([System.ServiceModel.MessageParameterAttribute(Name="CountCurrency")] CountCurrency CountCurrency1);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:StWebApiSoapServer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UpdateCurrencyExchangeByShortcutItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BatchUpdate))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BatchError))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UpdateCurrencyExchangeItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GetCurrencyListResponse))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="GetCurrencyListResponse")]
        GetCurrencyListResponse[] GetCurrencyList([System.ServiceModel.MessageParameterAttribute(Name="GetCurrencyList")] GetCurrencyList GetCurrencyList1);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:StWebApiSoapServer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UpdateCurrencyExchangeByShortcutItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BatchUpdate))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BatchError))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UpdateCurrencyExchangeItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GetCurrencyListResponse))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="BatchUpdateCurrencyExchangeResponse")]
        BatchUpdateCurrencyExchangeResponse BatchUpdateCurrencyExchange([System.ServiceModel.MessageParameterAttribute(Name="BatchUpdateCurrencyExchange")] BatchUpdateCurrencyExchange BatchUpdateCurrencyExchange1);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:StWebApiSoapServer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UpdateCurrencyExchangeByShortcutItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BatchUpdate))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BatchError))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UpdateCurrencyExchangeItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GetCurrencyListResponse))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="BatchUpdateCurrencyExchangeByShortcutResponse")]
        BatchUpdateCurrencyExchangeByShortcutResponse BatchUpdateCurrencyExchangeByShortcut([System.ServiceModel.MessageParameterAttribute(Name="BatchUpdateCurrencyExchangeByShortcut")] BatchUpdateCurrencyExchangeByShortcut BatchUpdateCurrencyExchangeByShortcut1);
    }
}
