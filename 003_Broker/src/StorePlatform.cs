/// <summary>
/// Lists the store platforms. Apart from the zero member, each value is a distinct power of two, so
/// values can be combined bitwise, though the zero member cannot be tested that way.
/// </summary>
public enum StorePlatform
{
    WooCommerce = 0,
    PrestaShop = 1,
    Magento = 2,
    Custom = 4,
    Shoper = 8,
    OpenCart = 16,
    ShopGold = 32,
    Baselinker = 64,
    IAI = 128,
    FTP = 256,
    Shoplo = 512,
    Amazon = 1024,
    Ebay = 2048,
    Codarius = 4096,
    Telvatro = 8192,
    Allegro = 16 * 1024,
    EasyUploader = 32 * 1024,
    Shopify = 64 * 1024,
    Solvarix = 128 * 1024,
    Goshop = 256 * 1024,
    Sellasist = 512 * 1024,
    Mellenex = 1024 * 1024,
    Brarivan = 2048 * 1024,
    PowerHub = 4096 * 1024,
    Selesto = 8192 * 1024,
    Temu = 16384 * 1024,
    Erli = 32768 * 1024
}
