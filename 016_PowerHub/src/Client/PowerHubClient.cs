/*
 * Wraps a REST API for orders, stock products, categories, flags and delivery methods, turning
 * each operation into one or more HTTP calls through a single RESTClient built from the Context.
 * Context supplies the URLs via MakeURL, the access token, the language, unit, price field,
 * product identifier field and active stocks that shape the requests. Listing methods page through
 * results 100 at a time until a short page arrives. Flags, delivery methods and categories are
 * fetched lazily once and reused, and product creation and update look up categories from that
 * cache. Creating a product posts its data first and then uploads images against the id the server
 * returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Broker.BrokerTypes;
using PowerHub.Client.Types;
using static PowerHub.Client.Types.Categories;
using static PowerHub.Client.Types.Flags.Get_Response;
using static PowerHub.Client.Types.Marketplaces;
using static PowerHub.Client.Types.Orders.GetList_Response;
using static PowerHub.Client.Types.Products;
using CategoryDef = PowerHub.Client.Types.Categories.GetList_Response;
using Product = Broker.BrokerTypes.Product;
using System.Dynamic;
using Newtonsoft.Json;

namespace PowerHub.Client
{
    public class PowerHubClient
    {
        /// <summary>
        /// Each of these lists is loaded on first Value access and then kept for the life of this
        /// client, so later server-side changes are not seen; flags are flattened from the
        /// definitions of every Flag.
        /// </summary>
        public Lazy<IEnumerable<Flags.Get_Response.Flag.Flagdefintion>> flags;
        public Lazy<IEnumerable<GetDeliveryMethods_Response>> delivery_methods;
        public Lazy<IEnumerable<CategoryDef>> categories;

        public bool is_opened { get; private set; }
        public Context context { get; private set; }
        private RESTClient client { get; set; }

        /// <summary>
        /// Nothing is fetched here; the Lazy factories only run when Value is first read.
        /// </summary>
        public PowerHubClient(Context context)
        {
            this.context = context;
            // GetAccessToken is passed as a delegate, so each time it is invoked it reads
            // context.access_token at that moment rather than a value captured now.
            client = new RESTClient(context.request_rate_msec, GetAccessToken);
            flags = new Lazy<IEnumerable<Flags.Get_Response.Flag.Flagdefintion>>(() => GetOrderFlags().SelectMany(f => f.flagDefintions));
            delivery_methods = new Lazy<IEnumerable<GetDeliveryMethods_Response>>(() => GetDeliveryMethods());
            categories = new Lazy<IEnumerable<CategoryDef>>(() => GetCategories());
        }

        /// <summary>
        /// Makes one request for marketplace accounts, then one more per account asking only for
        /// its active delivery methods, and concatenates the results in account order; three
        /// accounts mean four requests.
        /// </summary>
        IEnumerable<Marketplaces.GetDeliveryMethods_Response> GetDeliveryMethods()
        {
            var marketplaces = client.Get<Marketplaces.GetMarketplaces_Response[]>(context.MakeURL("sm-orders/marketplaces/accounts"));

            var res = new List<Marketplaces.GetDeliveryMethods_Response>();
            foreach (var marketplace in marketplaces)
            {
                var op = client.Get<Marketplaces.GetDeliveryMethods_Response[]>(context.MakeURL("sm-orders/marketplaces/delivery-methods"),get_params: new { AccountId = marketplace.id, IsActive = true });
                res.AddRange(op);
            }
            return res;
        }
        public IEnumerable<Flags.Get_Response.Flag> GetOrderFlags()
        {
            // Only predefined flags are requested, and the flags cache is built from these.
            var res = client.Get<Flags.Get_Response.Flag[]>(context.MakeURL("sm-orders/flags"), get_params:new {GetPredefined = true, GetNotPredefined = false, GetAll = false });
            return res;
        }
        AccessToken GetAccessToken()
        {
            return new AccessToken() { access_token = context.access_token };
        }
        public void Test()
        {
            var info = this.GetOrderFlags();
        }
        /// <summary>
        /// Splits the status filter into packs of at most 30, each status becoming its own
        /// Filters.Flags query parameter, and pages through every pack; a null filter means one
        /// unfiltered pack, while an empty one gives zero packs and an empty result.
        /// </summary>
        public IEnumerable<Orderspreview> GetOrderList(IEnumerable<string> order_statuses, int limit)
        {                    
            var result = new List<Orderspreview>();
            var page = 1;
            var per_page = 100;
            var max_orders_per_query = 30;
            // Example: 65 statuses give ceil(65/30) = 3 packs of 30, 30 and 5; a null filter
            // counts as 1 and gives 1 pack.
            var packs = ((int)Math.Ceiling((decimal)((order_statuses != null) ? order_statuses.Count() : 1) / (decimal)max_orders_per_query));

            for (var p=0; p < packs; p++)
            {
                // Paging restarts from page 1 for every pack.
                page = 1;
                var orders_for_request = new List<Orderspreview>();
                IEnumerable<string> statuses_for_request = null;
                if (order_statuses != null)
                {
                    statuses_for_request = order_statuses.Skip(p * max_orders_per_query).Take(max_orders_per_query);
                }

                // Caps each pack at 250 pages, that is 25,000 orders at 100 per page.
                var retries = 250;
                while (retries-- > 0)
                {
                    var parms = new List<string>();
                    parms.Add(String.Format("Page={0}", page));
                    parms.Add(String.Format("PerPage={0}",per_page));
                    if (statuses_for_request != null)
                    {                        
                        parms.AddRange(statuses_for_request.Select(os=>"Filters.Flags="+os));
                    }                

                    var op = client.Get<Types.Orders.GetList_Response>(context.MakeURL("sm-orders/orders?" + String.Join("&", parms)));
                    orders_for_request.AddRange(op.items);

                    // The limit is checked against this pack's count only, so with several packs
                    // the combined list can grow past it before the final Take.
                    if ((limit > 0) && (orders_for_request.Count() >= limit))
                    {
                        break;
                    }
                    // A page shorter than PerPage is the last one: with 230 matches the pages hold
                    // 100, 100 and 30, and the loop stops after page 3.
                    if ((op.items == null) || (!op.items.Any()) || (op.items.Count() < per_page))
                    {
                        break;
                    }
                    page++;
                }

                result.AddRange(orders_for_request);
            }
            // The cut to limit happens in fetch order, before sorting, so the result holds the
            // first limit orders received, then sorted newest first by orderedAt.
            if (limit > 0)
            {
                return result.Take(limit).OrderByDescending(oi => oi.orderedAt);
            }
            else
            {
                return result.OrderByDescending(oi => oi.orderedAt);
            }
        }
        public IEnumerable<Types.Stocks.GetList_Response> GetStocks()
        {
            var op = client.Get<Types.Stocks.GetList_Response[]>(context.MakeURL("sm-stock/stocks"));
            return op;
        }
        public Types.Orders.Get_Response GetOrder(string sub_id)
        {
            // A null result is turned into an exception that carries the requested id.
            var k = client.Get<Types.Orders.Get_Response>(context.MakeURL("sm-orders/orders/" + sub_id), true, out var raw);
            if (k == null)
            {
                throw new Exception("Brak zamówienia o ID '" + sub_id + "'");
            }
            return k;
        }
        /// <summary>
        /// Rejects an empty symbol or one that already matches a product on the configured
        /// identifier field, builds and posts the create request, and returns the server's id;
        /// images are added afterwards because they need that id.
        /// </summary>
        public string CreateProduct(Broker.BrokerTypes.Product product)
        {
            if (String.IsNullOrEmpty(product.symbol))
            {
                throw new Exception("Pusty symbol produktu");
            }

            var similar_prods = GetProducts(product.symbol);
            if (similar_prods.Any())
            {
                throw new Exception(String.Format("Istnieje już produkt o takim {0}", context.product_id_field));
            }

            var data = new Types.Products.Create_Request();
            // A lowercase GUID is generated on the client and used as both id and productId.
            data.id = Guid.NewGuid().ToString().ToLower();
            data.productId = data.id;
            data.SKU = product.symbol;
            // When products are identified by EAN the symbol doubles as the EAN; otherwise the
            // product's own ean is sent.
            data.EAN = (context.product_id_field == Context.ProductIdFields.EAN) ? product.symbol : product.ean;
            data.code = product.symbol;
            data.manufacturer = product.manufacturer ?? "";
            // All four price kinds get the gross price, or 0 when no Price is given, with a fixed
            // PLN currency.
            data.prices = new Create_Request.Prices() { @default = product.Price?.price_gross ?? 0, wholesale = product.Price?.price_gross ?? 0, discount = product.Price?.price_gross ?? 0, standard = product.Price?.price_gross ?? 0, currency = "PLN", vatType = product.Price?.vat_rate ?? 0};
            data.info = new Create_Request.Info() { lang = context.default_lang, name = product.name, description = product.description};
            data.width = 0;
            data.height = 0;
            data.length = 0;
            data.weight = product.weight ?? 0;            
            data.measureUnit = context.default_unit_id;

            if (product.categories?.Any()==true)
            {
                // Picks the first cached category whose hashed _id appears in the product's
                // category list; with no match categoryId stays null.
                var cat = this.categories.Value.Where(c => product.categories.Contains(c._id)).FirstOrDefault();
                data.categoryId = cat?.id;
            }
            if ((product.quantity ?? 0) > 0)
            {
                // Every active stock gets the same quantity: 5 units and two active stocks give
                // two entries of 5 each. A zero or null quantity sends no inventory.
                data.inventory = context.active_stocks.Select(
                    stock => new Create_Request.Inventory()
                    {
                        inStock = (int)product.quantity.Value,
                        stockId = stock.id
                    }).ToArray();                
            }
            if (product.attributes?.Any() == true)
            {
                // The attribute's id becomes the name and its name becomes the value.
                data.attributes = product.attributes.Select(
                    attr => new Create_Request.Attribute()
                    {
                        name = attr.id,
                        value = attr.name,
                    }).ToArray();                
            }
            // Trimming quotes turns a JSON string body such as "abc" into abc.
            var product_id = client.Post<string>(context.MakeURL("sm-stock/products"), data:data).Trim(new char[] { '\"' });            

            if (product.images?.Any() == true)
            {                
                this.AddProductImages(product_id,product,false);
            }            

            return product_id;
        }
        /// <summary>
        /// Searches for the symbol on the field chosen by context.product_id_field, in the default
        /// language, 100 per page for at most 250 pages; a blank symbol throws before any request.
        /// </summary>
        public IEnumerable<Types.Products.GetList_Response.Product> GetProducts(string symbol)
        {
            if (String.IsNullOrWhiteSpace(symbol))
            {
                throw new ArgumentNullException("symbol");
            }

            var result = new List<Types.Products.GetList_Response.Product>();
            var struri = new Dictionary<string, object>();
            struri["Page"] = 1;
            struri["PerPage"] = 100;
            // The F format writes the enum member's name, so with EAN as the identifier field the
            // key is Filters.EAN.
            struri[String.Format("Filters.{0:F}",context.product_id_field)] = symbol;
            struri["Filters.Lang"] = context.default_lang;

            var retries = 250;
            while (retries-- > 0)
            {
                var op = client.Get<Types.Products.GetList_Response>(context.MakeURL("sm-stock/products"), get_params: struri);

                result.AddRange(op.products);
                if ((op.products == null) || (!op.products.Any()) || (op.products.Count() < (int)struri["PerPage"]))
                {
                    break;
                }
                // Page is stored boxed as object, so it is unboxed to int before being
                // incremented.
                struri["Page"] = (int)struri["Page"] + 1;
            }        
            return result;
        }
        /// <summary>
        /// Same paging as GetProducts but with no filter and no page cap, so it loops until a short
        /// or empty page.
        /// </summary>
        public IEnumerable<Types.Products.GetList_Response.Product> GetProductList()
        {
            var result = new List<Types.Products.GetList_Response.Product>();
            var struri = new Dictionary<string, object>();
            struri["Page"] = 1;
            struri["PerPage"] = 100;
            struri["Filters.Lang"] = context.default_lang;

            while (true)
            {
                var op = client.Get<Types.Products.GetList_Response>(context.MakeURL("sm-stock/products"), get_params: struri);

                result.AddRange(op.products);
                if ((op.products == null) || (!op.products.Any()) || (op.products.Count() < (int)struri["PerPage"]))
                {
                    break;
                }
                struri["Page"] = (int)struri["Page"] + 1;
            }

            return result;
        }
        /// <summary>
        /// Throws when the product cannot be read, so callers such as AddProductImages get an
        /// exception rather than null.
        /// </summary>
        public Types.Products.Get_Response GetProduct(string guid)
        {
            var k = client.Get<Types.Products.Get_Response>(context.MakeURL("sm-stock/products/" + guid),get_params:new { });
            if (k == null)
            {
                throw new Exception("Nie udało się pobrać produktu o ID '" + guid+"'");
            }
            return k;
        }        
        [Obsolete]
        public void SetOrderFlag(string sub_id, string status)
        {
            var data = new Types.Orders.SetFlag_Request();
            data.orderId = sub_id;
            data.flagId = status;
            client.Put<string>(context.MakeURL("sm-orders/order-flag"), data: data);
        }
        /// <summary>
        /// Sends to the same order-flag endpoint as SetOrderFlag, passing the status as flagId.
        /// </summary>
        public void SetOrderStatus(string sub_id, string status)
        {
            var data = new Types.Orders.SetStatus_Request();
            data.orderId = sub_id;
            data.flagId = status;
            client.Put<string>(context.MakeURL("sm-orders/order-flag"), data: data);
        }
        /// <summary>
        /// Attaches a PDF to an order as base64; numbers starting with P are sent as type 5 and all
        /// others, null included, as type 3, and the file name is the cleaned number plus .pdf. A
        /// null byte array makes Convert.ToBase64String throw.
        /// </summary>
        public void UploadInvoiceForOrder(string sub_id, string local_invoice_number, byte[] pdfInvoce)
        {
            int type = 3; // faktura
            if ((local_invoice_number != null) &&  local_invoice_number.StartsWith("P"))
            {
                type = 5; // proforma
            }

            var data = new Types.Orders.AddAttachment_Request();
            data.type = type;
            data.id = Guid.NewGuid().ToString();
            data.orderId = sub_id;
            data.base64Data = Convert.ToBase64String(pdfInvoce);
            data.fileName = MakeValidFileName(local_invoice_number) + ".pdf";

            client.Put<string>(context.MakeURL("sm-orders/order-attachment"), data: data);
        }
        /// <summary>
        /// When existing_product is true, every image already on the product is deleted first, so
        /// the upload replaces images rather than adding to them; new products skip that lookup.
        /// </summary>
        public void AddProductImages(string product_id, Broker.BrokerTypes.Product product, bool existing_product)
        {
            if (existing_product)
            {
                var existing = this.GetProduct(product_id);
                if (existing.images?.Any() == true)
                {
                    foreach (var img in existing.images)
                    {
                        this.DeleteImage(img.id);
                    }
                }
            }

            bool first = true;
            foreach (var img in product.images)
            {
                var data = new Types.Products.AddImage_Request();
                data.id = Guid.NewGuid().ToString();
                // Only the first uploaded image is marked as the thumbnail.
                data.isThumbnail = first;
                data.data = Convert.ToBase64String(img);
                first = false;
                client.Post<string>(context.MakeURL("sm-stock/products/" + product_id + "/images"), data: data);
            }
        }
        public void DeleteImage(string image_id)
        {            
            client.Delete(context.MakeURL("sm-stock/products/images/" + image_id));
        }
        /// <summary>
        /// Builds a partial update from the chosen flags and sends up to three PUTs, for product
        /// fields, prices and inventory, each only when it has content.
        /// </summary>
        public void UpdateProduct(string product_id, Broker.BrokerTypes.Product product, bool update_name, bool update_desc, bool update_price, bool update_quantity, bool update_weight, bool update_ean, bool update_manufacturer, bool update_attributes, bool update_categories)
        {
            var struri = new Dictionary<string, object>();
            var pricedata = new Dictionary<string, object>();
            var inventory = new List<Object>();

            struri["productId"] = product_id;
            if (update_name || update_desc)
            {
                var info = new Dictionary<string, object>();
                info["lang"] = context.default_lang;
                if (update_name)
                    info["name"] = product.name;
                if (update_desc)
                    info["description"] = product.description;
                struri["info"] = info;
            }
            if (update_weight)
            {
                struri["weight"] = (product.weight ?? 0);
            }
            if (update_manufacturer)
            {
                struri["manufacturer"] = product.manufacturer;
            }
            // Skipped when EAN is the identifier field, matching CreateProduct, which stores the
            // symbol as EAN in that case.
            if (update_ean && (context.product_id_field !=  Context.ProductIdFields.EAN))
            {
                struri["EAN"] = product.ean;
            }
            if (update_attributes)
            {
                // Attributes go out as id/value pairs; a null attribute list still adds the key
                // with a null value.
                struri["attributes"] = product.attributes?.Select(a => new { id = a.id, value = a.name });
            }
            if (update_price)
            {
                // The key is the string form of price_field, so the configuration decides which
                // price is overwritten; product.Price must be non-null here.
                pricedata[String.Format("{0}",context.price_field)] = product.Price.price_gross;
                pricedata["vatType"] = product.Price.vat_rate;
            }
            if (update_quantity)
            {
                // Requires product.quantity to have a value, otherwise Value throws; each active
                // stock gets the same count.
                inventory.AddRange(context.active_stocks.Select(
                    stock => new
                    {
                        inStock = (int)product.quantity.Value,
                        stockId = stock.id
                    }));
            }
            if (update_categories)
            {
                // Starts at null so that an empty or unmatched category list clears the product's
                // category.
                struri["categoryId"] = null;
                if (product.categories?.Any()==true)
                {
                    var cat = this.categories.Value.Where(c => product.categories.Contains(c._id)).FirstOrDefault();
                    struri["categoryId"] = cat?.id;
                }
            }


            // productId is always present, so a count above 1 means at least one field was added.
            if (struri.Count() > 1)
            {
                client.Put<string>(context.MakeURL("sm-stock/products"), data: struri);
            }
            if (pricedata.Count() > 0)
            {
                client.Put<string>(context.MakeURL("sm-stock/products/" + product_id + "/prices"), data: pricedata);
            }
            if (inventory.Count > 0)
            {
                client.Put<string>(context.MakeURL("sm-stock/products/" + product_id + "/inventory"), data: inventory);
            }
        }
        /// <summary>
        /// Backs the categories cache; each direct call makes a fresh request.
        /// </summary>
        public IEnumerable<CategoryDef> GetCategories()
        {            
            var data = client.Get<CategoryDef[]>(context.MakeURL("sm-stock/categories"));
            return data;
        }
        /// <summary>
        /// Replaces every character the platform forbids in file names with an underscore, so
        /// FV/12/A becomes FV_12_A; blank input gets a fixed default name.
        /// </summary>
        internal static string MakeValidFileName(string input)
        {
            if (String.IsNullOrWhiteSpace(input))
            {
                return "Dokument sprzedaży";
            }

            char[] invalidFileNameChars = System.IO.Path.GetInvalidFileNameChars();
            foreach (char c in invalidFileNameChars) 
            { 
               input = input.Replace(c.ToString(), "_"); 
            }

            return input;
        }
    }
}
