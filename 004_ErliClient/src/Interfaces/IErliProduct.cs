/*
 * Read-only product identifiers: SKU, EAN, external ID and marketplace ID.
 */
namespace ErliClient.Interfaces
{
    public interface IErliProduct
    {
        string Sku { get; }
        string Ean { get; }
        string ExternalId { get; }
        long MarketplaceId { get; }
    }
}
