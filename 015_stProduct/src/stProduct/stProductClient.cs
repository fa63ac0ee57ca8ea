namespace stProduct {
#if false // a second copy of the contract in stProductPortType.cs (other namespace and actions); the client below implements that one
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(UpdateRecommendedList))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(UpdateProductOption))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(GetProductOptionsList))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(CountProductOptionsList))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(GetRecommendedList))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(UpdateAccessoriesList))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(GetAccessoriesList))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(AddProduct))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(CountProduct))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(DeleteProduct))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(GetProduct))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(GetProductByCode))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(GetProductList))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(UpdateProduct))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(UpdateProductByCode))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(CountProductI18n))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(GetProductI18nList))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(UpdateProductI18n))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(AddProductPrice))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(UpdateProductPrice))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(GetProductPrice))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(CountProductPrice))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(GetProductPriceList))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(DeleteProductPrice))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(AssignProductToCategory))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(RemoveProductFromCategory))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(AddAvailability))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(CountAvailability))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(DeleteAvailability))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(GetAvailability))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(GetAvailabilityList))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(UpdateAvailability))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(CountAvailabilityI18n))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(GetAvailabilityI18nList))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(UpdateAvailabilityI18n))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(AddProductImage))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(CountProductImage))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(DeleteProductImage))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(GetProductImage))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(GetProductImageList))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(AddTax))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(CountTax))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(DeleteTax))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(GetTax))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(GetTaxList))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(UpdateTax))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(CountProductPositioningI18n))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(GetProductPositioningI18nList))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(UpdateProductPositioningI18n))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(BatchUpdateRecommendedList))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(BatchUpdateProductOption))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(BatchUpdateAccessoriesList))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(BatchUpdateProduct))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(BatchUpdateProductByCode))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(BatchUpdateProductI18n))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(BatchUpdateProductPrice))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(BatchAssignProductToCategory))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(BatchUpdateAvailability))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(BatchUpdateAvailabilityI18n))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(BatchUpdateTax))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(BatchUpdateProductPositioningI18n))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.ServiceContractAttribute(Namespace="urn:stProduct", ConfigurationName="stProduct.stProductPortType")]
    public interface stProductPortType {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stProduct#UpdateRecommendedList", ReplyAction="urn:stProduct#UpdateRecommendedListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(stProduct.RemoteException), Action="urn:stProduct#UpdateRecommendedListRemoteException", Name="RemoteException", Namespace="urn:stProduct")]
        System.Threading.Tasks.Task<stProduct.UpdateRecommendedListResponse> UpdateRecommendedListAsync(stProduct.UpdateRecommendedList UpdateRecommendedList);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stProduct#UpdateProductOption", ReplyAction="urn:stProduct#UpdateProductOptionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(stProduct.RemoteException), Action="urn:stProduct#UpdateProductOptionRemoteException", Name="RemoteException", Namespace="urn:stProduct")]
        System.Threading.Tasks.Task<stProduct.UpdateProductOptionResponse> UpdateProductOptionAsync(stProduct.UpdateProductOption UpdateProductOption);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stProduct#GetProductOptionsList", ReplyAction="urn:stProduct#GetProductOptionsListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(stProduct.RemoteException), Action="urn:stProduct#GetProductOptionsListRemoteException", Name="RemoteException", Namespace="urn:stProduct")]
        System.Threading.Tasks.Task<stProduct.GetProductOptionsListResponse[]> GetProductOptionsListAsync(stProduct.GetProductOptionsList GetProductOptionsList);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stProduct#CountProductOptionsList", ReplyAction="urn:stProduct#CountProductOptionsListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(stProduct.RemoteException), Action="urn:stProduct#CountProductOptionsListRemoteException", Name="RemoteException", Namespace="urn:stProduct")]
        System.Threading.Tasks.Task<stProduct.CountProductOptionsListResponse> CountProductOptionsListAsync(stProduct.CountProductOptionsList CountProductOptionsList);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stProduct#GetRecommendedList", ReplyAction="urn:stProduct#GetRecommendedListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(stProduct.RemoteException), Action="urn:stProduct#GetRecommendedListRemoteException", Name="RemoteException", Namespace="urn:stProduct")]
        System.Threading.Tasks.Task<stProduct.GetRecommendedListResponse[]> GetRecommendedListAsync(stProduct.GetRecommendedList GetRecommendedList);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stProduct#UpdateAccessoriesList", ReplyAction="urn:stProduct#UpdateAccessoriesListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(stProduct.RemoteException), Action="urn:stProduct#UpdateAccessoriesListRemoteException", Name="RemoteException", Namespace="urn:stProduct")]
        System.Threading.Tasks.Task<stProduct.UpdateAccessoriesListResponse> UpdateAccessoriesListAsync(stProduct.UpdateAccessoriesList UpdateAccessoriesList);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stProduct#GetAccessoriesList", ReplyAction="urn:stProduct#GetAccessoriesListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(stProduct.RemoteException), Action="urn:stProduct#GetAccessoriesListRemoteException", Name="RemoteException", Namespace="urn:stProduct")]
        System.Threading.Tasks.Task<stProduct.GetAccessoriesListResponse[]> GetAccessoriesListAsync(stProduct.GetAccessoriesList GetAccessoriesList);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stProduct#AddProduct", ReplyAction="urn:stProduct#AddProductResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(stProduct.RemoteException), Action="urn:stProduct#AddProductRemoteException", Name="RemoteException", Namespace="urn:stProduct")]
        System.Threading.Tasks.Task<stProduct.AddProductResponse> AddProductAsync(stProduct.AddProduct AddProduct);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stProduct#CountProduct", ReplyAction="urn:stProduct#CountProductResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(stProduct.RemoteException), Action="urn:stProduct#CountProductRemoteException", Name="RemoteException", Namespace="urn:stProduct")]
        System.Threading.Tasks.Task<stProduct.CountProductResponse> CountProductAsync(stProduct.CountProduct CountProduct);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stProduct#DeleteProduct", ReplyAction="urn:stProduct#DeleteProductResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(stProduct.RemoteException), Action="urn:stProduct#DeleteProductRemoteException", Name="RemoteException", Namespace="urn:stProduct")]
        System.Threading.Tasks.Task<stProduct.DeleteProductResponse> DeleteProductAsync(stProduct.DeleteProduct DeleteProduct);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stProduct#GetProduct", ReplyAction="urn:stProduct#GetProductResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(stProduct.RemoteException), Action="urn:stProduct#GetProductRemoteException", Name="RemoteException", Namespace="urn:stProduct")]
        System.Threading.Tasks.Task<stProduct.GetProductResponse> GetProductAsync(stProduct.GetProduct GetProduct);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stProduct#GetProductByCode", ReplyAction="urn:stProduct#GetProductByCodeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(stProduct.RemoteException), Action="urn:stProduct#GetProductByCodeRemoteException", Name="RemoteException", Namespace="urn:stProduct")]
        System.Threading.Tasks.Task<stProduct.GetProductByCodeResponse> GetProductByCodeAsync(stProduct.GetProductByCode GetProductByCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stProduct#GetProductList", ReplyAction="urn:stProduct#GetProductListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(stProduct.RemoteException), Action="urn:stProduct#GetProductListRemoteException", Name="RemoteException", Namespace="urn:stProduct")]
        System.Threading.Tasks.Task<stProduct.GetProductListResponse[]> GetProductListAsync(stProduct.GetProductList GetProductList);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stProduct#UpdateProduct", ReplyAction="urn:stProduct#UpdateProductResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(stProduct.RemoteException), Action="urn:stProduct#UpdateProductRemoteException", Name="RemoteException", Namespace="urn:stProduct")]
        System.Threading.Tasks.Task<stProduct.UpdateProductResponse> UpdateProductAsync(stProduct.UpdateProduct UpdateProduct);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stProduct#UpdateProductByCode", ReplyAction="urn:stProduct#UpdateProductByCodeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(stProduct.RemoteException), Action="urn:stProduct#UpdateProductByCodeRemoteException", Name="RemoteException", Namespace="urn:stProduct")]
        System.Threading.Tasks.Task<stProduct.UpdateProductByCodeResponse> UpdateProductByCodeAsync(stProduct.UpdateProductByCode UpdateProductByCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stProduct#CountProductI18n", ReplyAction="urn:stProduct#CountProductI18nResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(stProduct.RemoteException), Action="urn:stProduct#CountProductI18nRemoteException", Name="RemoteException", Namespace="urn:stProduct")]
        System.Threading.Tasks.Task<stProduct.CountProductI18nResponse> CountProductI18nAsync(stProduct.CountProductI18n CountProductI18n);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stProduct#GetProductI18nList", ReplyAction="urn:stProduct#GetProductI18nListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(stProduct.RemoteException), Action="urn:stProduct#GetProductI18nListRemoteException", Name="RemoteException", Namespace="urn:stProduct")]
        System.Threading.Tasks.Task<stProduct.GetProductI18nListResponse[]> GetProductI18nListAsync(stProduct.GetProductI18nList GetProductI18nList);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stProduct#UpdateProductI18n", ReplyAction="urn:stProduct#UpdateProductI18nResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(stProduct.RemoteException), Action="urn:stProduct#UpdateProductI18nRemoteException", Name="RemoteException", Namespace="urn:stProduct")]
        System.Threading.Tasks.Task<stProduct.UpdateProductI18nResponse> UpdateProductI18nAsync(stProduct.UpdateProductI18n UpdateProductI18n);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stProduct#AddProductPrice", ReplyAction="urn:stProduct#AddProductPriceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(stProduct.RemoteException), Action="urn:stProduct#AddProductPriceRemoteException", Name="RemoteException", Namespace="urn:stProduct")]
        System.Threading.Tasks.Task<stProduct.AddProductPriceResponse> AddProductPriceAsync(stProduct.AddProductPrice AddProductPrice);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stProduct#UpdateProductPrice", ReplyAction="urn:stProduct#UpdateProductPriceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(stProduct.RemoteException), Action="urn:stProduct#UpdateProductPriceRemoteException", Name="RemoteException", Namespace="urn:stProduct")]
        System.Threading.Tasks.Task<stProduct.UpdateProductPriceResponse> UpdateProductPriceAsync(stProduct.UpdateProductPrice UpdateProductPrice);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stProduct#GetProductPrice", ReplyAction="urn:stProduct#GetProductPriceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(stProduct.RemoteException), Action="urn:stProduct#GetProductPriceRemoteException", Name="RemoteException", Namespace="urn:stProduct")]
        System.Threading.Tasks.Task<stProduct.GetProductPriceResponse> GetProductPriceAsync(stProduct.GetProductPrice GetProductPrice);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stProduct#CountProductPrice", ReplyAction="urn:stProduct#CountProductPriceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(stProduct.RemoteException), Action="urn:stProduct#CountProductPriceRemoteException", Name="RemoteException", Namespace="urn:stProduct")]
        System.Threading.Tasks.Task<stProduct.CountProductPriceResponse> CountProductPriceAsync(stProduct.CountProductPrice CountProductPrice);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stProduct#GetProductPriceList", ReplyAction="urn:stProduct#GetProductPriceListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(stProduct.RemoteException), Action="urn:stProduct#GetProductPriceListRemoteException", Name="RemoteException", Namespace="urn:stProduct")]
        System.Threading.Tasks.Task<stProduct.GetProductPriceListResponse[]> GetProductPriceListAsync(stProduct.GetProductPriceList GetProductPriceList);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stProduct#DeleteProductPrice", ReplyAction="urn:stProduct#DeleteProductPriceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(stProduct.RemoteException), Action="urn:stProduct#DeleteProductPriceRemoteException", Name="RemoteException", Namespace="urn:stProduct")]
        System.Threading.Tasks.Task<stProduct.DeleteProductPriceResponse> DeleteProductPriceAsync(stProduct.DeleteProductPrice DeleteProductPrice);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stProduct#AssignProductToCategory", ReplyAction="urn:stProduct#AssignProductToCategoryResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(stProduct.RemoteException), Action="urn:stProduct#AssignProductToCategoryRemoteException", Name="RemoteException", Namespace="urn:stProduct")]
        System.Threading.Tasks.Task<stProduct.AssignProductToCategoryResponse> AssignProductToCategoryAsync(stProduct.AssignProductToCategory AssignProductToCategory);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stProduct#RemoveProductFromCategory", ReplyAction="urn:stProduct#RemoveProductFromCategoryResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(stProduct.RemoteException), Action="urn:stProduct#RemoveProductFromCategoryRemoteException", Name="RemoteException", Namespace="urn:stProduct")]
        System.Threading.Tasks.Task<stProduct.RemoveProductFromCategoryResponse> RemoveProductFromCategoryAsync(stProduct.RemoveProductFromCategory RemoveProductFromCategory);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stProduct#AddAvailability", ReplyAction="urn:stProduct#AddAvailabilityResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(stProduct.RemoteException), Action="urn:stProduct#AddAvailabilityRemoteException", Name="RemoteException", Namespace="urn:stProduct")]
        System.Threading.Tasks.Task<stProduct.AddAvailabilityResponse> AddAvailabilityAsync(stProduct.AddAvailability AddAvailability);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stProduct#CountAvailability", ReplyAction="urn:stProduct#CountAvailabilityResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(stProduct.RemoteException), Action="urn:stProduct#CountAvailabilityRemoteException", Name="RemoteException", Namespace="urn:stProduct")]
        System.Threading.Tasks.Task<stProduct.CountAvailabilityResponse> CountAvailabilityAsync(stProduct.CountAvailability CountAvailability);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stProduct#DeleteAvailability", ReplyAction="urn:stProduct#DeleteAvailabilityResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(stProduct.RemoteException), Action="urn:stProduct#DeleteAvailabilityRemoteException", Name="RemoteException", Namespace="urn:stProduct")]
        System.Threading.Tasks.Task<stProduct.DeleteAvailabilityResponse> DeleteAvailabilityAsync(stProduct.DeleteAvailability DeleteAvailability);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stProduct#GetAvailability", ReplyAction="urn:stProduct#GetAvailabilityResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(stProduct.RemoteException), Action="urn:stProduct#GetAvailabilityRemoteException", Name="RemoteException", Namespace="urn:stProduct")]
        System.Threading.Tasks.Task<stProduct.GetAvailabilityResponse> GetAvailabilityAsync(stProduct.GetAvailability GetAvailability);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stProduct#GetAvailabilityList", ReplyAction="urn:stProduct#GetAvailabilityListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(stProduct.RemoteException), Action="urn:stProduct#GetAvailabilityListRemoteException", Name="RemoteException", Namespace="urn:stProduct")]
        System.Threading.Tasks.Task<stProduct.GetAvailabilityListResponse[]> GetAvailabilityListAsync(stProduct.GetAvailabilityList GetAvailabilityList);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stProduct#UpdateAvailability", ReplyAction="urn:stProduct#UpdateAvailabilityResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(stProduct.RemoteException), Action="urn:stProduct#UpdateAvailabilityRemoteException", Name="RemoteException", Namespace="urn:stProduct")]
        System.Threading.Tasks.Task<stProduct.UpdateAvailabilityResponse> UpdateAvailabilityAsync(stProduct.UpdateAvailability UpdateAvailability);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stProduct#CountAvailabilityI18n", ReplyAction="urn:stProduct#CountAvailabilityI18nResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(stProduct.RemoteException), Action="urn:stProduct#CountAvailabilityI18nRemoteException", Name="RemoteException", Namespace="urn:stProduct")]
        System.Threading.Tasks.Task<stProduct.CountAvailabilityI18nResponse> CountAvailabilityI18nAsync(stProduct.CountAvailabilityI18n CountAvailabilityI18n);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stProduct#GetAvailabilityI18nList", ReplyAction="urn:stProduct#GetAvailabilityI18nListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(stProduct.RemoteException), Action="urn:stProduct#GetAvailabilityI18nListRemoteException", Name="RemoteException", Namespace="urn:stProduct")]
        System.Threading.Tasks.Task<stProduct.GetAvailabilityI18nListResponse[]> GetAvailabilityI18nListAsync(stProduct.GetAvailabilityI18nList GetAvailabilityI18nList);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stProduct#UpdateAvailabilityI18n", ReplyAction="urn:stProduct#UpdateAvailabilityI18nResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(stProduct.RemoteException), Action="urn:stProduct#UpdateAvailabilityI18nRemoteException", Name="RemoteException", Namespace="urn:stProduct")]
        System.Threading.Tasks.Task<stProduct.UpdateAvailabilityI18nResponse> UpdateAvailabilityI18nAsync(stProduct.UpdateAvailabilityI18n UpdateAvailabilityI18n);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stProduct#AddProductImage", ReplyAction="urn:stProduct#AddProductImageResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(stProduct.RemoteException), Action="urn:stProduct#AddProductImageRemoteException", Name="RemoteException", Namespace="urn:stProduct")]
        System.Threading.Tasks.Task<stProduct.AddProductImageResponse> AddProductImageAsync(stProduct.AddProductImage AddProductImage);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stProduct#CountProductImage", ReplyAction="urn:stProduct#CountProductImageResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(stProduct.RemoteException), Action="urn:stProduct#CountProductImageRemoteException", Name="RemoteException", Namespace="urn:stProduct")]
        System.Threading.Tasks.Task<stProduct.CountProductImageResponse> CountProductImageAsync(stProduct.CountProductImage CountProductImage);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stProduct#DeleteProductImage", ReplyAction="urn:stProduct#DeleteProductImageResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(stProduct.RemoteException), Action="urn:stProduct#DeleteProductImageRemoteException", Name="RemoteException", Namespace="urn:stProduct")]
        System.Threading.Tasks.Task<stProduct.DeleteProductImageResponse> DeleteProductImageAsync(stProduct.DeleteProductImage DeleteProductImage);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stProduct#GetProductImage", ReplyAction="urn:stProduct#GetProductImageResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(stProduct.RemoteException), Action="urn:stProduct#GetProductImageRemoteException", Name="RemoteException", Namespace="urn:stProduct")]
        System.Threading.Tasks.Task<stProduct.GetProductImageResponse> GetProductImageAsync(stProduct.GetProductImage GetProductImage);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stProduct#GetProductImageList", ReplyAction="urn:stProduct#GetProductImageListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(stProduct.RemoteException), Action="urn:stProduct#GetProductImageListRemoteException", Name="RemoteException", Namespace="urn:stProduct")]
        System.Threading.Tasks.Task<stProduct.GetProductImageListResponse[]> GetProductImageListAsync(stProduct.GetProductImageList GetProductImageList);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stProduct#AddTax", ReplyAction="urn:stProduct#AddTaxResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(stProduct.RemoteException), Action="urn:stProduct#AddTaxRemoteException", Name="RemoteException", Namespace="urn:stProduct")]
        System.Threading.Tasks.Task<stProduct.AddTaxResponse> AddTaxAsync(stProduct.AddTax AddTax);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stProduct#CountTax", ReplyAction="urn:stProduct#CountTaxResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(stProduct.RemoteException), Action="urn:stProduct#CountTaxRemoteException", Name="RemoteException", Namespace="urn:stProduct")]
        System.Threading.Tasks.Task<stProduct.CountTaxResponse> CountTaxAsync(stProduct.CountTax CountTax);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stProduct#DeleteTax", ReplyAction="urn:stProduct#DeleteTaxResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(stProduct.RemoteException), Action="urn:stProduct#DeleteTaxRemoteException", Name="RemoteException", Namespace="urn:stProduct")]
        System.Threading.Tasks.Task<stProduct.DeleteTaxResponse> DeleteTaxAsync(stProduct.DeleteTax DeleteTax);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stProduct#GetTax", ReplyAction="urn:stProduct#GetTaxResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(stProduct.RemoteException), Action="urn:stProduct#GetTaxRemoteException", Name="RemoteException", Namespace="urn:stProduct")]
        System.Threading.Tasks.Task<stProduct.GetTaxResponse> GetTaxAsync(stProduct.GetTax GetTax);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stProduct#GetTaxList", ReplyAction="urn:stProduct#GetTaxListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(stProduct.RemoteException), Action="urn:stProduct#GetTaxListRemoteException", Name="RemoteException", Namespace="urn:stProduct")]
        System.Threading.Tasks.Task<stProduct.GetTaxListResponse[]> GetTaxListAsync(stProduct.GetTaxList GetTaxList);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stProduct#UpdateTax", ReplyAction="urn:stProduct#UpdateTaxResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(stProduct.RemoteException), Action="urn:stProduct#UpdateTaxRemoteException", Name="RemoteException", Namespace="urn:stProduct")]
        System.Threading.Tasks.Task<stProduct.UpdateTaxResponse> UpdateTaxAsync(stProduct.UpdateTax UpdateTax);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stProduct#CountProductPositioningI18n", ReplyAction="urn:stProduct#CountProductPositioningI18nResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(stProduct.RemoteException), Action="urn:stProduct#CountProductPositioningI18nRemoteException", Name="RemoteException", Namespace="urn:stProduct")]
        System.Threading.Tasks.Task<stProduct.CountProductPositioningI18nResponse> CountProductPositioningI18nAsync(stProduct.CountProductPositioningI18n CountProductPositioningI18n);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stProduct#GetProductPositioningI18nList", ReplyAction="urn:stProduct#GetProductPositioningI18nListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(stProduct.RemoteException), Action="urn:stProduct#GetProductPositioningI18nListRemoteException", Name="RemoteException", Namespace="urn:stProduct")]
        System.Threading.Tasks.Task<stProduct.GetProductPositioningI18nListResponse[]> GetProductPositioningI18nListAsync(stProduct.GetProductPositioningI18nList GetProductPositioningI18nList);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stProduct#UpdateProductPositioningI18n", ReplyAction="urn:stProduct#UpdateProductPositioningI18nResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(stProduct.RemoteException), Action="urn:stProduct#UpdateProductPositioningI18nRemoteException", Name="RemoteException", Namespace="urn:stProduct")]
        System.Threading.Tasks.Task<stProduct.UpdateProductPositioningI18nResponse> UpdateProductPositioningI18nAsync(stProduct.UpdateProductPositioningI18n UpdateProductPositioningI18n);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stProduct#BatchUpdateRecommendedList", ReplyAction="urn:stProduct#BatchUpdateRecommendedListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(stProduct.RemoteException), Action="urn:stProduct#BatchUpdateRecommendedListRemoteException", Name="RemoteException", Namespace="urn:stProduct")]
        System.Threading.Tasks.Task<stProduct.BatchUpdateRecommendedListResponse> BatchUpdateRecommendedListAsync(stProduct.BatchUpdateRecommendedList BatchUpdateRecommendedList);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stProduct#BatchUpdateProductOption", ReplyAction="urn:stProduct#BatchUpdateProductOptionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(stProduct.RemoteException), Action="urn:stProduct#BatchUpdateProductOptionRemoteException", Name="RemoteException", Namespace="urn:stProduct")]
        System.Threading.Tasks.Task<stProduct.BatchUpdateProductOptionResponse> BatchUpdateProductOptionAsync(stProduct.BatchUpdateProductOption BatchUpdateProductOption);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stProduct#BatchUpdateAccessoriesList", ReplyAction="urn:stProduct#BatchUpdateAccessoriesListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(stProduct.RemoteException), Action="urn:stProduct#BatchUpdateAccessoriesListRemoteException", Name="RemoteException", Namespace="urn:stProduct")]
        System.Threading.Tasks.Task<stProduct.BatchUpdateAccessoriesListResponse> BatchUpdateAccessoriesListAsync(stProduct.BatchUpdateAccessoriesList BatchUpdateAccessoriesList);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stProduct#BatchUpdateProduct", ReplyAction="urn:stProduct#BatchUpdateProductResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(stProduct.RemoteException), Action="urn:stProduct#BatchUpdateProductRemoteException", Name="RemoteException", Namespace="urn:stProduct")]
        System.Threading.Tasks.Task<stProduct.BatchUpdateProductResponse> BatchUpdateProductAsync(stProduct.BatchUpdateProduct BatchUpdateProduct);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stProduct#BatchUpdateProductByCode", ReplyAction="urn:stProduct#BatchUpdateProductByCodeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(stProduct.RemoteException), Action="urn:stProduct#BatchUpdateProductByCodeRemoteException", Name="RemoteException", Namespace="urn:stProduct")]
        System.Threading.Tasks.Task<stProduct.BatchUpdateProductByCodeResponse> BatchUpdateProductByCodeAsync(stProduct.BatchUpdateProductByCode BatchUpdateProductByCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stProduct#BatchUpdateProductI18n", ReplyAction="urn:stProduct#BatchUpdateProductI18nResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(stProduct.RemoteException), Action="urn:stProduct#BatchUpdateProductI18nRemoteException", Name="RemoteException", Namespace="urn:stProduct")]
        System.Threading.Tasks.Task<stProduct.BatchUpdateProductI18nResponse> BatchUpdateProductI18nAsync(stProduct.BatchUpdateProductI18n BatchUpdateProductI18n);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stProduct#BatchUpdateProductPrice", ReplyAction="urn:stProduct#BatchUpdateProductPriceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(stProduct.RemoteException), Action="urn:stProduct#BatchUpdateProductPriceRemoteException", Name="RemoteException", Namespace="urn:stProduct")]
        System.Threading.Tasks.Task<stProduct.BatchUpdateProductPriceResponse> BatchUpdateProductPriceAsync(stProduct.BatchUpdateProductPrice BatchUpdateProductPrice);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stProduct#BatchAssignProductToCategory", ReplyAction="urn:stProduct#BatchAssignProductToCategoryResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(stProduct.RemoteException), Action="urn:stProduct#BatchAssignProductToCategoryRemoteException", Name="RemoteException", Namespace="urn:stProduct")]
        System.Threading.Tasks.Task<stProduct.BatchAssignProductToCategoryResponse> BatchAssignProductToCategoryAsync(stProduct.BatchAssignProductToCategory BatchAssignProductToCategory);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stProduct#BatchUpdateAvailability", ReplyAction="urn:stProduct#BatchUpdateAvailabilityResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(stProduct.RemoteException), Action="urn:stProduct#BatchUpdateAvailabilityRemoteException", Name="RemoteException", Namespace="urn:stProduct")]
        System.Threading.Tasks.Task<stProduct.BatchUpdateAvailabilityResponse> BatchUpdateAvailabilityAsync(stProduct.BatchUpdateAvailability BatchUpdateAvailability);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stProduct#BatchUpdateAvailabilityI18n", ReplyAction="urn:stProduct#BatchUpdateAvailabilityI18nResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(stProduct.RemoteException), Action="urn:stProduct#BatchUpdateAvailabilityI18nRemoteException", Name="RemoteException", Namespace="urn:stProduct")]
        System.Threading.Tasks.Task<stProduct.BatchUpdateAvailabilityI18nResponse> BatchUpdateAvailabilityI18nAsync(stProduct.BatchUpdateAvailabilityI18n BatchUpdateAvailabilityI18n);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stProduct#BatchUpdateTax", ReplyAction="urn:stProduct#BatchUpdateTaxResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(stProduct.RemoteException), Action="urn:stProduct#BatchUpdateTaxRemoteException", Name="RemoteException", Namespace="urn:stProduct")]
        System.Threading.Tasks.Task<stProduct.BatchUpdateTaxResponse> BatchUpdateTaxAsync(stProduct.BatchUpdateTax BatchUpdateTax);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stProduct#BatchUpdateProductPositioningI18n", ReplyAction="urn:stProduct#BatchUpdateProductPositioningI18nResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(stProduct.RemoteException), Action="urn:stProduct#BatchUpdateProductPositioningI18nRemoteException", Name="RemoteException", Namespace="urn:stProduct")]
        System.Threading.Tasks.Task<stProduct.BatchUpdateProductPositioningI18nResponse> BatchUpdateProductPositioningI18nAsync(stProduct.BatchUpdateProductPositioningI18n BatchUpdateProductPositioningI18n);
    }
#endif
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class stProductPortTypeClient : System.ServiceModel.ClientBase<stProduct.stProductPortType> {
        
        /// <summary>
        /// Implement this partial method to configure the service endpoint.
        /// </summary>
        /// <param name="serviceEndpoint">The endpoint to configure</param>
        /// <param name="clientCredentials">The client credentials</param>
        static partial void ConfigureEndpoint(System.ServiceModel.Description.ServiceEndpoint serviceEndpoint, System.ServiceModel.Description.ClientCredentials clientCredentials);
        
        public stProductPortTypeClient() : 
                base(stProductPortTypeClient.GetDefaultBinding(), stProductPortTypeClient.GetDefaultEndpointAddress()) {
            this.Endpoint.Name = EndpointConfiguration.stProductPortType.ToString();
            ConfigureEndpoint(this.Endpoint, this.ClientCredentials);
        }
        
        public stProductPortTypeClient(EndpointConfiguration endpointConfiguration) : 
                base(stProductPortTypeClient.GetBindingForEndpoint(endpointConfiguration), stProductPortTypeClient.GetEndpointAddress(endpointConfiguration)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
            ConfigureEndpoint(this.Endpoint, this.ClientCredentials);
        }
        
        public stProductPortTypeClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(stProductPortTypeClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
            ConfigureEndpoint(this.Endpoint, this.ClientCredentials);
        }
        
        public stProductPortTypeClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(stProductPortTypeClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
            this.Endpoint.Name = endpointConfiguration.ToString();
            ConfigureEndpoint(this.Endpoint, this.ClientCredentials);
        }
        
        public stProductPortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
        public System.Threading.Tasks.Task<stProduct.UpdateRecommendedListResponse> UpdateRecommendedListAsync(stProduct.UpdateRecommendedList UpdateRecommendedList) {
            return base.Channel.UpdateRecommendedListAsync(UpdateRecommendedList);
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
        public System.Threading.Tasks.Task<stProduct.UpdateProductOptionResponse> UpdateProductOptionAsync(stProduct.UpdateProductOption UpdateProductOption) {
            return System.Threading.Tasks.Task.FromResult(base.Channel.UpdateProductOption(UpdateProductOption));
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
        public System.Threading.Tasks.Task<stProduct.GetProductOptionsListResponse[]> GetProductOptionsListAsync(stProduct.GetProductOptionsList GetProductOptionsList) {
            return System.Threading.Tasks.Task.FromResult(base.Channel.GetProductOptionsList(GetProductOptionsList));
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
        public System.Threading.Tasks.Task<stProduct.CountProductOptionsListResponse> CountProductOptionsListAsync(stProduct.CountProductOptionsList CountProductOptionsList) {
            return base.Channel.CountProductOptionsListAsync(CountProductOptionsList);
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
        public System.Threading.Tasks.Task<stProduct.GetRecommendedListResponse[]> GetRecommendedListAsync(stProduct.GetRecommendedList GetRecommendedList) {
            return base.Channel.GetRecommendedListAsync(GetRecommendedList);
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
        public System.Threading.Tasks.Task<stProduct.UpdateAccessoriesListResponse> UpdateAccessoriesListAsync(stProduct.UpdateAccessoriesList UpdateAccessoriesList) {
            return base.Channel.UpdateAccessoriesListAsync(UpdateAccessoriesList);
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
        public System.Threading.Tasks.Task<stProduct.GetAccessoriesListResponse[]> GetAccessoriesListAsync(stProduct.GetAccessoriesList GetAccessoriesList) {
            return base.Channel.GetAccessoriesListAsync(GetAccessoriesList);
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
        public System.Threading.Tasks.Task<stProduct.AddProductResponse> AddProductAsync(stProduct.AddProduct AddProduct) {
            return System.Threading.Tasks.Task.FromResult(base.Channel.AddProduct(AddProduct));
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
        public System.Threading.Tasks.Task<stProduct.CountProductResponse> CountProductAsync(stProduct.CountProduct CountProduct) {
            return base.Channel.CountProductAsync(CountProduct);
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
        public System.Threading.Tasks.Task<stProduct.DeleteProductResponse> DeleteProductAsync(stProduct.DeleteProduct DeleteProduct) {
            return base.Channel.DeleteProductAsync(DeleteProduct);
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
        public System.Threading.Tasks.Task<stProduct.GetProductResponse> GetProductAsync(stProduct.GetProduct GetProduct) {
            return System.Threading.Tasks.Task.FromResult(base.Channel.GetProduct(GetProduct));
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
        public System.Threading.Tasks.Task<stProduct.GetProductByCodeResponse> GetProductByCodeAsync(stProduct.GetProductByCode GetProductByCode) {
            return System.Threading.Tasks.Task.FromResult(base.Channel.GetProductByCode(GetProductByCode));
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
        public System.Threading.Tasks.Task<stProduct.GetProductListResponse[]> GetProductListAsync(stProduct.GetProductList GetProductList) {
            return System.Threading.Tasks.Task.FromResult(base.Channel.GetProductList(GetProductList));
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
        public System.Threading.Tasks.Task<stProduct.UpdateProductResponse> UpdateProductAsync(stProduct.UpdateProduct UpdateProduct) {
            return System.Threading.Tasks.Task.FromResult(base.Channel.UpdateProduct(UpdateProduct));
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
        public System.Threading.Tasks.Task<stProduct.UpdateProductByCodeResponse> UpdateProductByCodeAsync(stProduct.UpdateProductByCode UpdateProductByCode) {
            return System.Threading.Tasks.Task.FromResult(base.Channel.UpdateProductByCode(UpdateProductByCode));
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
        public System.Threading.Tasks.Task<stProduct.CountProductI18nResponse> CountProductI18nAsync(stProduct.CountProductI18n CountProductI18n) {
            return base.Channel.CountProductI18nAsync(CountProductI18n);
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
        public System.Threading.Tasks.Task<stProduct.GetProductI18nListResponse[]> GetProductI18nListAsync(stProduct.GetProductI18nList GetProductI18nList) {
            return base.Channel.GetProductI18nListAsync(GetProductI18nList);
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
        public System.Threading.Tasks.Task<stProduct.UpdateProductI18nResponse> UpdateProductI18nAsync(stProduct.UpdateProductI18n UpdateProductI18n) {
            return base.Channel.UpdateProductI18nAsync(UpdateProductI18n);
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
        public System.Threading.Tasks.Task<stProduct.AddProductPriceResponse> AddProductPriceAsync(stProduct.AddProductPrice AddProductPrice) {
            return System.Threading.Tasks.Task.FromResult(base.Channel.AddProductPrice(AddProductPrice));
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
        public System.Threading.Tasks.Task<stProduct.UpdateProductPriceResponse> UpdateProductPriceAsync(stProduct.UpdateProductPrice UpdateProductPrice) {
            return base.Channel.UpdateProductPriceAsync(UpdateProductPrice);
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
        public System.Threading.Tasks.Task<stProduct.GetProductPriceResponse> GetProductPriceAsync(stProduct.GetProductPrice GetProductPrice) {
            return base.Channel.GetProductPriceAsync(GetProductPrice);
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
        public System.Threading.Tasks.Task<stProduct.CountProductPriceResponse> CountProductPriceAsync(stProduct.CountProductPrice CountProductPrice) {
            return base.Channel.CountProductPriceAsync(CountProductPrice);
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
        public System.Threading.Tasks.Task<stProduct.GetProductPriceListResponse[]> GetProductPriceListAsync(stProduct.GetProductPriceList GetProductPriceList) {
            return System.Threading.Tasks.Task.FromResult(base.Channel.GetProductPriceList(GetProductPriceList));
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
        public System.Threading.Tasks.Task<stProduct.DeleteProductPriceResponse> DeleteProductPriceAsync(stProduct.DeleteProductPrice DeleteProductPrice) {
            return System.Threading.Tasks.Task.FromResult(base.Channel.DeleteProductPrice(DeleteProductPrice));
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
        public System.Threading.Tasks.Task<stProduct.AssignProductToCategoryResponse> AssignProductToCategoryAsync(stProduct.AssignProductToCategory AssignProductToCategory) {
            return System.Threading.Tasks.Task.FromResult(base.Channel.AssignProductToCategory(AssignProductToCategory));
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
        public System.Threading.Tasks.Task<stProduct.RemoveProductFromCategoryResponse> RemoveProductFromCategoryAsync(stProduct.RemoveProductFromCategory RemoveProductFromCategory) {
            return base.Channel.RemoveProductFromCategoryAsync(RemoveProductFromCategory);
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
        public System.Threading.Tasks.Task<stProduct.AddAvailabilityResponse> AddAvailabilityAsync(stProduct.AddAvailability AddAvailability) {
            return base.Channel.AddAvailabilityAsync(AddAvailability);
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
        public System.Threading.Tasks.Task<stProduct.CountAvailabilityResponse> CountAvailabilityAsync(stProduct.CountAvailability CountAvailability) {
            return base.Channel.CountAvailabilityAsync(CountAvailability);
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
        public System.Threading.Tasks.Task<stProduct.DeleteAvailabilityResponse> DeleteAvailabilityAsync(stProduct.DeleteAvailability DeleteAvailability) {
            return base.Channel.DeleteAvailabilityAsync(DeleteAvailability);
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
        public System.Threading.Tasks.Task<stProduct.GetAvailabilityResponse> GetAvailabilityAsync(stProduct.GetAvailability GetAvailability) {
            return base.Channel.GetAvailabilityAsync(GetAvailability);
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
        public System.Threading.Tasks.Task<stProduct.GetAvailabilityListResponse[]> GetAvailabilityListAsync(stProduct.GetAvailabilityList GetAvailabilityList) {
            return base.Channel.GetAvailabilityListAsync(GetAvailabilityList);
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
        public System.Threading.Tasks.Task<stProduct.UpdateAvailabilityResponse> UpdateAvailabilityAsync(stProduct.UpdateAvailability UpdateAvailability) {
            return base.Channel.UpdateAvailabilityAsync(UpdateAvailability);
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
        public System.Threading.Tasks.Task<stProduct.CountAvailabilityI18nResponse> CountAvailabilityI18nAsync(stProduct.CountAvailabilityI18n CountAvailabilityI18n) {
            return base.Channel.CountAvailabilityI18nAsync(CountAvailabilityI18n);
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
        public System.Threading.Tasks.Task<stProduct.GetAvailabilityI18nListResponse[]> GetAvailabilityI18nListAsync(stProduct.GetAvailabilityI18nList GetAvailabilityI18nList) {
            return base.Channel.GetAvailabilityI18nListAsync(GetAvailabilityI18nList);
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
        public System.Threading.Tasks.Task<stProduct.UpdateAvailabilityI18nResponse> UpdateAvailabilityI18nAsync(stProduct.UpdateAvailabilityI18n UpdateAvailabilityI18n) {
            return base.Channel.UpdateAvailabilityI18nAsync(UpdateAvailabilityI18n);
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
        public System.Threading.Tasks.Task<stProduct.AddProductImageResponse> AddProductImageAsync(stProduct.AddProductImage AddProductImage) {
            return System.Threading.Tasks.Task.FromResult(base.Channel.AddProductImage(AddProductImage));
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
        public System.Threading.Tasks.Task<stProduct.CountProductImageResponse> CountProductImageAsync(stProduct.CountProductImage CountProductImage) {
            return base.Channel.CountProductImageAsync(CountProductImage);
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
        public System.Threading.Tasks.Task<stProduct.DeleteProductImageResponse> DeleteProductImageAsync(stProduct.DeleteProductImage DeleteProductImage) {
            return System.Threading.Tasks.Task.FromResult(base.Channel.DeleteProductImage(DeleteProductImage));
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
        public System.Threading.Tasks.Task<stProduct.GetProductImageResponse> GetProductImageAsync(stProduct.GetProductImage GetProductImage) {
            return base.Channel.GetProductImageAsync(GetProductImage);
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
        public System.Threading.Tasks.Task<stProduct.GetProductImageListResponse[]> GetProductImageListAsync(stProduct.GetProductImageList GetProductImageList) {
            return System.Threading.Tasks.Task.FromResult(base.Channel.GetProductImageList(GetProductImageList));
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
        public System.Threading.Tasks.Task<stProduct.AddTaxResponse> AddTaxAsync(stProduct.AddTax AddTax) {
            return base.Channel.AddTaxAsync(AddTax);
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
        public System.Threading.Tasks.Task<stProduct.CountTaxResponse> CountTaxAsync(stProduct.CountTax CountTax) {
            return base.Channel.CountTaxAsync(CountTax);
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
        public System.Threading.Tasks.Task<stProduct.DeleteTaxResponse> DeleteTaxAsync(stProduct.DeleteTax DeleteTax) {
            return base.Channel.DeleteTaxAsync(DeleteTax);
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
        public System.Threading.Tasks.Task<stProduct.GetTaxResponse> GetTaxAsync(stProduct.GetTax GetTax) {
            return base.Channel.GetTaxAsync(GetTax);
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
        public System.Threading.Tasks.Task<stProduct.GetTaxListResponse[]> GetTaxListAsync(stProduct.GetTaxList GetTaxList) {
            return System.Threading.Tasks.Task.FromResult(base.Channel.GetTaxList(GetTaxList));
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
        public System.Threading.Tasks.Task<stProduct.UpdateTaxResponse> UpdateTaxAsync(stProduct.UpdateTax UpdateTax) {
            return base.Channel.UpdateTaxAsync(UpdateTax);
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
        public System.Threading.Tasks.Task<stProduct.CountProductPositioningI18nResponse> CountProductPositioningI18nAsync(stProduct.CountProductPositioningI18n CountProductPositioningI18n) {
            return base.Channel.CountProductPositioningI18nAsync(CountProductPositioningI18n);
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
        public System.Threading.Tasks.Task<stProduct.GetProductPositioningI18nListResponse[]> GetProductPositioningI18nListAsync(stProduct.GetProductPositioningI18nList GetProductPositioningI18nList) {
            return base.Channel.GetProductPositioningI18nListAsync(GetProductPositioningI18nList);
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
        public System.Threading.Tasks.Task<stProduct.UpdateProductPositioningI18nResponse> UpdateProductPositioningI18nAsync(stProduct.UpdateProductPositioningI18n UpdateProductPositioningI18n) {
            return base.Channel.UpdateProductPositioningI18nAsync(UpdateProductPositioningI18n);
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
        public System.Threading.Tasks.Task<stProduct.BatchUpdateRecommendedListResponse> BatchUpdateRecommendedListAsync(stProduct.BatchUpdateRecommendedList BatchUpdateRecommendedList) {
            return base.Channel.BatchUpdateRecommendedListAsync(BatchUpdateRecommendedList);
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
        public System.Threading.Tasks.Task<stProduct.BatchUpdateProductOptionResponse> BatchUpdateProductOptionAsync(stProduct.BatchUpdateProductOption BatchUpdateProductOption) {
            return base.Channel.BatchUpdateProductOptionAsync(BatchUpdateProductOption);
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
        public System.Threading.Tasks.Task<stProduct.BatchUpdateAccessoriesListResponse> BatchUpdateAccessoriesListAsync(stProduct.BatchUpdateAccessoriesList BatchUpdateAccessoriesList) {
            return base.Channel.BatchUpdateAccessoriesListAsync(BatchUpdateAccessoriesList);
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
        public System.Threading.Tasks.Task<stProduct.BatchUpdateProductResponse> BatchUpdateProductAsync(stProduct.BatchUpdateProduct BatchUpdateProduct) {
            return base.Channel.BatchUpdateProductAsync(BatchUpdateProduct);
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
        public System.Threading.Tasks.Task<stProduct.BatchUpdateProductByCodeResponse> BatchUpdateProductByCodeAsync(stProduct.BatchUpdateProductByCode BatchUpdateProductByCode) {
            return base.Channel.BatchUpdateProductByCodeAsync(BatchUpdateProductByCode);
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
        public System.Threading.Tasks.Task<stProduct.BatchUpdateProductI18nResponse> BatchUpdateProductI18nAsync(stProduct.BatchUpdateProductI18n BatchUpdateProductI18n) {
            return base.Channel.BatchUpdateProductI18nAsync(BatchUpdateProductI18n);
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
        public System.Threading.Tasks.Task<stProduct.BatchUpdateProductPriceResponse> BatchUpdateProductPriceAsync(stProduct.BatchUpdateProductPrice BatchUpdateProductPrice) {
            return base.Channel.BatchUpdateProductPriceAsync(BatchUpdateProductPrice);
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
        public System.Threading.Tasks.Task<stProduct.BatchAssignProductToCategoryResponse> BatchAssignProductToCategoryAsync(stProduct.BatchAssignProductToCategory BatchAssignProductToCategory) {
            return base.Channel.BatchAssignProductToCategoryAsync(BatchAssignProductToCategory);
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
        public System.Threading.Tasks.Task<stProduct.BatchUpdateAvailabilityResponse> BatchUpdateAvailabilityAsync(stProduct.BatchUpdateAvailability BatchUpdateAvailability) {
            return base.Channel.BatchUpdateAvailabilityAsync(BatchUpdateAvailability);
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
        public System.Threading.Tasks.Task<stProduct.BatchUpdateAvailabilityI18nResponse> BatchUpdateAvailabilityI18nAsync(stProduct.BatchUpdateAvailabilityI18n BatchUpdateAvailabilityI18n) {
            return base.Channel.BatchUpdateAvailabilityI18nAsync(BatchUpdateAvailabilityI18n);
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
        public System.Threading.Tasks.Task<stProduct.BatchUpdateTaxResponse> BatchUpdateTaxAsync(stProduct.BatchUpdateTax BatchUpdateTax) {
            return base.Channel.BatchUpdateTaxAsync(BatchUpdateTax);
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
        public System.Threading.Tasks.Task<stProduct.BatchUpdateProductPositioningI18nResponse> BatchUpdateProductPositioningI18nAsync(stProduct.BatchUpdateProductPositioningI18n BatchUpdateProductPositioningI18n) {
            return base.Channel.BatchUpdateProductPositioningI18nAsync(BatchUpdateProductPositioningI18n);
        }
        
        public virtual System.Threading.Tasks.Task OpenAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }
        
        public virtual System.Threading.Tasks.Task CloseAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginClose(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndClose));
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.stProductPortType)) {
                System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
                result.MaxBufferSize = int.MaxValue;
                result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                result.MaxReceivedMessageSize = 2147483647;
                result.AllowCookies = true;
                return result;
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.stProductPortType)) {
                return new System.ServiceModel.EndpointAddress("http://api.webshop.example/backend.php/product/soap");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
            return stProductPortTypeClient.GetBindingForEndpoint(EndpointConfiguration.stProductPortType);
        }
        
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            return stProductPortTypeClient.GetEndpointAddress(EndpointConfiguration.stProductPortType);
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
        public enum EndpointConfiguration {
            
            stProductPortType,
        }
    }
}
