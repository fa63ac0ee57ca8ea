using Broker.BrokerTypes;
using ErliClient.Types;

#nullable enable
namespace ErliClient.Factories
{
    public static class ErliUpdateProductFactory
    {
        /// <summary>
        /// The product's fields that update names; a batch item also carries the external id of the product
        /// it changes.
        /// </summary>
        public static T Create<T>(Product product, ErliProduct? erliProduct, ErliUpdateProperties update) where T : ErliProductPatch, new()
        {
            var patch = new T();
            if (patch is ErliProductBatchUpdate batchItem)
                batchItem.ExternalId = erliProduct?.ExternalId;
            if (update.Name)
                patch.Name = product.name;
            if (update.Description)
                patch.Description = product.description;
            if (update.Ean)
                patch.Ean = product.ean;
            if (update.Price)
            {
                patch.Price = product.Price?.price_gross;
                patch.TaxRate = product.Price?.vat_rate;
            }
            if (update.Stock)
                patch.Stock = (int?)product.quantity;
            if (update.Status)
                patch.Status = product.enabled ? "active" : "inactive";
            if (update.Images)
                patch.Images = product.image_urls;
            if (update.Weight)
                patch.Weight = product.weight;
            return patch;
        }
    }

    public static class ErliProductCreateFactory
    {
        /// <summary>
        /// Every field of the product; the sku and ean given win over the product's own, dispatch time and
        /// invoice type come from the context.
        /// </summary>
        public static ErliProductCreate Create(Product product, Context context, string? definedSku, string? definedEan)
        {
            var all = new ErliUpdateProperties { Name = true, Description = true, Price = true, Stock = true, Images = true, Ean = true, Status = true, Weight = true };
            var create = ErliUpdateProductFactory.Create<ErliProductCreate>(product, null, all);
            create.Sku = definedSku ?? product.symbol;
            create.Ean = definedEan ?? product.ean;
            create.DispatchTime = context.DispatchTime;
            create.InvoiceType = context.InvoiceMode.ToString();
            return create;
        }
    }
}
