namespace GOshopService {
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    public class GOshopAPISoapClient : System.ServiceModel.ClientBase<GOshopAPISoap>, GOshopAPISoap {
        
        private string ApiKey;

        public GOshopAPISoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress, string ApiKey) : 
                base(binding, remoteAddress) {
            this.ApiKey = ApiKey;
        }
        
        public int FeatureAdd(string featureName) {
            return base.Channel.FeatureAdd(featureName);
        }
        
        public System.Threading.Tasks.Task<int> FeatureAddAsync(string featureName) {
            return base.Channel.FeatureAddAsync(featureName);
        }
        
        public int DictionaryAdd(int featureId, string dictionaryValue) {
            return base.Channel.DictionaryAdd(featureId, dictionaryValue);
        }
        
        public System.Threading.Tasks.Task<int> DictionaryAddAsync(int featureId, string dictionaryValue) {
            return base.Channel.DictionaryAddAsync(featureId, dictionaryValue);
        }
        
        public ProductFeature[] FeaturesAndDictionariesList() {
            return base.Channel.FeaturesAndDictionariesList();
        }
        
        public System.Threading.Tasks.Task<ProductFeature[]> FeaturesAndDictionariesListAsync() {
            return base.Channel.FeaturesAndDictionariesListAsync();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CategoryAddResponse GOshopAPISoap.CategoryAdd(CategoryAddRequest request) {
            return base.Channel.CategoryAdd(request);
        }
        
        public System.Nullable<int> CategoryAdd(string categoryName, int parentId) {
            CategoryAddRequest inValue = new CategoryAddRequest();
            inValue.categoryName = categoryName;
            inValue.parentId = parentId;
            CategoryAddResponse retVal = ((GOshopAPISoap)(this)).CategoryAdd(inValue);
            return retVal.CategoryAddResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CategoryAddResponse> GOshopAPISoap.CategoryAddAsync(CategoryAddRequest request) {
            return base.Channel.CategoryAddAsync(request);
        }
        
        public System.Threading.Tasks.Task<CategoryAddResponse> CategoryAddAsync(string categoryName, int parentId) {
            CategoryAddRequest inValue = new CategoryAddRequest();
            inValue.categoryName = categoryName;
            inValue.parentId = parentId;
            return ((GOshopAPISoap)(this)).CategoryAddAsync(inValue);
        }
        
        public ProductCategory CategoryUpdate(int categoryId, string categoryName, string htmlDescription) {
            return base.Channel.CategoryUpdate(categoryId, categoryName, htmlDescription);
        }
        
        public System.Threading.Tasks.Task<ProductCategory> CategoryUpdateAsync(int categoryId, string categoryName, string htmlDescription) {
            return base.Channel.CategoryUpdateAsync(categoryId, categoryName, htmlDescription);
        }
        
        public ProductCategory[] CategoryTreeList() {
            return base.Channel.CategoryTreeList();
        }
        
        public System.Threading.Tasks.Task<ProductCategory[]> CategoryTreeListAsync() {
            return base.Channel.CategoryTreeListAsync();
        }
        
        public ProductToCategory[] ProductToCategoryList(CategoryToProductQuery filter) {
            return base.Channel.ProductToCategoryList(filter);
        }
        
        public System.Threading.Tasks.Task<ProductToCategory[]> ProductToCategoryListAsync(CategoryToProductQuery filter) {
            return base.Channel.ProductToCategoryListAsync(filter);
        }
        
        public ProductDescription[] DescriptionsList(DescriptionQuery filter) {
            return base.Channel.DescriptionsList(filter);
        }
        
        public System.Threading.Tasks.Task<ProductDescription[]> DescriptionsListAsync(DescriptionQuery filter) {
            return base.Channel.DescriptionsListAsync(filter);
        }
        
        public ProductImage[] ImagesList(ImageQuery filter) {
            return base.Channel.ImagesList(filter);
        }
        
        public System.Threading.Tasks.Task<ProductImage[]> ImagesListAsync(ImageQuery filter) {
            return base.Channel.ImagesListAsync(filter);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ImageAddResponse GOshopAPISoap.ImageAdd(ImageAddRequest request) {
            return base.Channel.ImageAdd(request);
        }
        
        public ProductImage ImageAdd(int productId, byte[] imageBytes, string hash) {
            ImageAddRequest inValue = new ImageAddRequest();
            inValue.productId = productId;
            inValue.imageBytes = imageBytes;
            inValue.hash = hash;
            ImageAddResponse retVal = ((GOshopAPISoap)(this)).ImageAdd(inValue);
            return retVal.ImageAddResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ImageAddResponse> GOshopAPISoap.ImageAddAsync(ImageAddRequest request) {
            return base.Channel.ImageAddAsync(request);
        }
        
        public System.Threading.Tasks.Task<ImageAddResponse> ImageAddAsync(int productId, byte[] imageBytes, string hash) {
            ImageAddRequest inValue = new ImageAddRequest();
            inValue.productId = productId;
            inValue.imageBytes = imageBytes;
            inValue.hash = hash;
            return ((GOshopAPISoap)(this)).ImageAddAsync(inValue);
        }
        
        public void ImageRemove(int productPictureId) {
            base.Channel.ImageRemove(productPictureId);
        }
        
        public System.Threading.Tasks.Task ImageRemoveAsync(int productPictureId) {
            return base.Channel.ImageRemoveAsync(productPictureId);
        }
        
        public void DescriptionAddOrUpdate(int productId, string fullHtmlDescription) {
            base.Channel.DescriptionAddOrUpdate(productId, fullHtmlDescription);
        }
        
        public System.Threading.Tasks.Task DescriptionAddOrUpdateAsync(int productId, string fullHtmlDescription) {
            return base.Channel.DescriptionAddOrUpdateAsync(productId, fullHtmlDescription);
        }
        
        public void TraitsUpdate(TraitUpdateStruct request) {
            base.Channel.TraitsUpdate(request);
        }
        
        public System.Threading.Tasks.Task TraitsUpdateAsync(TraitUpdateStruct request) {
            return base.Channel.TraitsUpdateAsync(request);
        }
        
        public ProductTraitToValue[] TraitsList(TraitQuery filter) {
            return base.Channel.TraitsList(filter);
        }
        
        public System.Threading.Tasks.Task<ProductTraitToValue[]> TraitsListAsync(TraitQuery filter) {
            return base.Channel.TraitsListAsync(filter);
        }
        
        public ProductOption[] OptionsList(OptionQuery filter) {
            return base.Channel.OptionsList(filter);
        }
        
        public System.Threading.Tasks.Task<ProductOption[]> OptionsListAsync(OptionQuery filter) {
            return base.Channel.OptionsListAsync(filter);
        }
        
        public ProductOption AddBasicOption(OptionAddRequest request) {
            return base.Channel.AddBasicOption(request);
        }
        
        public System.Threading.Tasks.Task<ProductOption> AddBasicOptionAsync(OptionAddRequest request) {
            return base.Channel.AddBasicOptionAsync(request);
        }
        
        public ProductOption AddVariantOption(OptionAddRequest request) {
            return base.Channel.AddVariantOption(request);
        }
        
        public System.Threading.Tasks.Task<ProductOption> AddVariantOptionAsync(OptionAddRequest request) {
            return base.Channel.AddVariantOptionAsync(request);
        }
        
        public OptionUpdateResponse[] OptionsStockAndPriceUpdate(OptionUpdateRequest[] requestBatch) {
            return base.Channel.OptionsStockAndPriceUpdate(requestBatch);
        }
        
        public System.Threading.Tasks.Task<OptionUpdateResponse[]> OptionsStockAndPriceUpdateAsync(OptionUpdateRequest[] requestBatch) {
            return base.Channel.OptionsStockAndPriceUpdateAsync(requestBatch);
        }
        
        public void RemoveOptions(int[] optionIdToRemove) {
            base.Channel.RemoveOptions(optionIdToRemove);
        }
        
        public System.Threading.Tasks.Task RemoveOptionsAsync(int[] optionIdToRemove) {
            return base.Channel.RemoveOptionsAsync(optionIdToRemove);
        }
        
        public Product[] ProductsList(ProductQuery filter) {
            return base.Channel.ProductsList(filter);
        }
        
        public System.Threading.Tasks.Task<Product[]> ProductsListAsync(ProductQuery filter) {
            return base.Channel.ProductsListAsync(filter);
        }
        
        public int ProductAdd(ProductAddStruct product) {
            return base.Channel.ProductAdd(product);
        }
        
        public System.Threading.Tasks.Task<int> ProductAddAsync(ProductAddStruct product) {
            return base.Channel.ProductAddAsync(product);
        }
        
        public ProductUpdateResponse[] ProductUpdate(ProductUpdateStruct[] productUpdateBatch) {
            return base.Channel.ProductUpdate(productUpdateBatch);
        }
        
        public System.Threading.Tasks.Task<ProductUpdateResponse[]> ProductUpdateAsync(ProductUpdateStruct[] productUpdateBatch) {
            return base.Channel.ProductUpdateAsync(productUpdateBatch);
        }
        
        public ProductProducer[] ProducersList() {
            return base.Channel.ProducersList();
        }
        
        public System.Threading.Tasks.Task<ProductProducer[]> ProducersListAsync() {
            return base.Channel.ProducersListAsync();
        }
        
        public ProductProducer[] ProducerAdd(string producerName) {
            return base.Channel.ProducerAdd(producerName);
        }
        
        public System.Threading.Tasks.Task<ProductProducer[]> ProducerAddAsync(string producerName) {
            return base.Channel.ProducerAddAsync(producerName);
        }
        
        public string Ping() {
            return base.Channel.Ping();
        }
        
        public System.Threading.Tasks.Task<string> PingAsync() {
            return base.Channel.PingAsync();
        }
        
        public Order[] OrdersList(OrderQuery filter) {
            return base.Channel.OrdersList(filter);
        }
        
        public System.Threading.Tasks.Task<Order[]> OrdersListAsync(OrderQuery filter) {
            return base.Channel.OrdersListAsync(filter);
        }
        
        public OrderState[] OrdersStatesList() {
            return base.Channel.OrdersStatesList();
        }
        
        public System.Threading.Tasks.Task<OrderState[]> OrdersStatesListAsync() {
            return base.Channel.OrdersStatesListAsync();
        }
        
        public bool OrderUpdate(OrderUpdateQuery updateRequest) {
            return base.Channel.OrderUpdate(updateRequest);
        }
        
        public System.Threading.Tasks.Task<bool> OrderUpdateAsync(OrderUpdateQuery updateRequest) {
            return base.Channel.OrderUpdateAsync(updateRequest);
        }
        
        public virtual System.Threading.Tasks.Task OpenAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }
        
        public virtual System.Threading.Tasks.Task CloseAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginClose(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndClose));
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.GOshopAPISoap)) {
                System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
                result.MaxBufferSize = int.MaxValue;
                result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                result.MaxReceivedMessageSize = 2147483647;
                result.AllowCookies = true;
                result.Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
                return result;
            }
            if ((endpointConfiguration == EndpointConfiguration.GOshopAPISoap12)) {
                System.ServiceModel.Channels.CustomBinding result = new System.ServiceModel.Channels.CustomBinding();
                System.ServiceModel.Channels.TextMessageEncodingBindingElement textBindingElement = new System.ServiceModel.Channels.TextMessageEncodingBindingElement();
                textBindingElement.MessageVersion = System.ServiceModel.Channels.MessageVersion.CreateVersion(System.ServiceModel.EnvelopeVersion.Soap12, System.ServiceModel.Channels.AddressingVersion.None);
                result.Elements.Add(textBindingElement);
                System.ServiceModel.Channels.HttpsTransportBindingElement httpsBindingElement = new System.ServiceModel.Channels.HttpsTransportBindingElement();
                httpsBindingElement.AllowCookies = true;
                httpsBindingElement.MaxBufferSize = int.MaxValue;
                httpsBindingElement.MaxReceivedMessageSize = 2147483647;
                result.Elements.Add(httpsBindingElement);
                return result;
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        public enum EndpointConfiguration {
            
            GOshopAPISoap,
            
            GOshopAPISoap12,
        }
    }
}
