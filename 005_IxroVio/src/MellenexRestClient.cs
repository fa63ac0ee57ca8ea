/*
 * Translates between the Broker data types and a shop's JSON REST API for products, attributes,
 * categories, locations, orders, shipments, documents and tokens. Every request goes through the
 * one REST.REST instance built from the Context, with URLs joined by MakeUrl and responses parsed
 * with Newtonsoft.Json. Lookup maps such as statuses, payments, carriers and platforms are fetched
 * lazily once per instance. Attribute sync keeps a name-keyed cache that must be filled before
 * product attributes are patched. Order reads record each hashed order id against its string id in
 * a static map, which status and invoice calls fall back on when no sub_id is given.
 */
using Broker;
using Broker.BrokerTypes;
using IxroVio.REST;
using IxroVio.REST.Types;
using JWT;
using JWT.Serializers;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using static Broker.BrokerTypes.OrderPosition;

namespace IxroVio
{
  /// <summary>
  /// Holds one Context, one REST client and per-instance caches; Dispose only empties the attribute
  /// cache, so the lazily loaded maps stay filled until the instance itself is dropped.
  /// </summary>
  public class MellenexRestClient : IDisposable
  {
    /// <summary>
    /// Public and static, so assigning it changes the default order_source for every instance;
    /// GetOrderBySubId uses it whenever an order has no platform account, or its platform is
    /// unknown or has no key.
    /// </summary>
    public static string manual_order = "(ręczne)";
    /// <summary>
    /// Supplies the shop URL, credentials, tokens and every mode switch read below; RefreshToken
    /// writes new tokens back into it.
    /// </summary>
    private Context context;
    private REST.REST client;
    /// <summary>
    /// Each Lazy below runs its factory on the first read of Value and then reuses the result for
    /// the life of this instance. In the default thread-safe mode a factory that throws rethrows
    /// the same exception on every later access, so a failed fetch is not retried by this instance.
    /// Status ids are kept as strings, which is how orders and status flags are matched against
    /// them.
    /// </summary>
    Lazy<List<IdNamePair>> order_statuses;
    /// <summary>
    /// Keyed by the numeric payment id turned into a string, which is what GetOrderBySubId matches
    /// paymentType against; GetPaymentMethods builds a different list keyed by name.
    /// </summary>
    Lazy<List<IdNamePair>> payment_methods;
    /// <summary>
    /// Kept as a mutable list because MapLocation appends each location it creates, so later
    /// lookups in the same instance see the new code without another fetch.
    /// </summary>
    Lazy<List<REST.Types.Locations.GetLocationsListResult.Location>> locations;
    Lazy<IEnumerable<REST.Types.Orders.GetCarrierAccountsResult>> carrier_accounts;
    Lazy<IEnumerable<REST.Types.Orders.GetCarrierResult>> carrier;
    /// <summary>
    /// Public, unlike the other maps, and read by GetOrderBySubId both for the address fill-in rule
    /// and for order_source.
    /// </summary>
    public Lazy<IEnumerable<REST.Types.Platforms.GetPlatformsResult>> platforms;
    Lazy<IEnumerable<REST.Types.Orders.GetDocumentsMapResult>> documents_map;

    Lazy<IEnumerable<REST.Types.Tags.GetListResult>> order_tags;

    /// <summary>
    /// Maps a store attribute name to its server record, including type and known features. Filled
    /// from GetAttributes only while empty, then grown by CreateMissingInStoreAttributes and
    /// refreshed by AddMissingFeaturesToStoreAttribute. GetPatchStoreProductAttributeDtos silently
    /// skips names not found here, so it must be filled before product attributes are patched.
    /// </summary>
    Dictionary<string, StoreAttribute> _nameVsStoreAttibuteCache = new Dictionary<string, StoreAttribute>();

    #region PATCH StoreProduct Attributes

    /// <summary>
    /// Sends one PATCH carrying the full feature list of every given attribute, existing and new
    /// features together, and returns the attributes as the server sends them back so the caller
    /// can refresh its cache from them.
    /// </summary>
    StoreAttributeDto[] UpdateStoreAttibute(List<StoreAttribute> storeAttibuteNameVsFeaturesForAddToStore)
    {
      var query = storeAttibuteNameVsFeaturesForAddToStore.Select(x => new UpdateStoreAttributeDto
      {
        id = x.id,
        name = x.name,
        type = x.type,
        attributeFeatures = x.attributeFeatures
      }).ToArray();

      var payload = new Dictionary<string, object>
      {
        {"attributes", query }
      };

      var json_string = this.client.PatchCommand(this.MakeUrl("rest/api/warehouse/attribute/"), null, payload, true);

      var result = JsonConvert.DeserializeObject<CreatedStoreAttibuteResponse>(json_string);
      return result.attributes;
    }

    /// <summary>
    /// Creates every given attribute name in one POST, always with type 1 and with duplicate values
    /// removed, e.g. Color with red, red, blue becomes one attribute with the features red and
    /// blue. Distinct compares exactly, so "Red" and "red" both survive as separate features.
    /// </summary>
    StoreAttributeDto[] CreateStoreAttributes(Dictionary<string, string[]> attirbutes)
    {
      var query = attirbutes.Select(x => new CreateStoreAttributeDto()
      {
        name = x.Key,
        type = 1,
        attributeFeatures = x.Value.Distinct().Select(y => new StoreAttributeFeature { value = y }).ToArray()
      }).ToArray();


      var payload = new CreateStoreAttributePayload()
      {
        attributes = query
      };

      var json_string = this.client.PostCommand(this.MakeUrl("rest/api/warehouse/attribute/"), null, payload, true);

      var result = JsonConvert.DeserializeObject<CreatedStoreAttibuteResponse>(json_string);
      return result.attributes;
    }

    /// <summary>
    /// Reads all store attributes in pages of 100, stopping at the first page shorter than the
    /// limit; e.g. 230 attributes take requests at offsets 0, 100 and 200. When the count is an
    /// exact multiple of 100, one extra request returns an empty page. An attribute with a name
    /// already seen overwrites the earlier entry in the result.
    /// </summary>
    Dictionary<string, StoreAttribute> GetAttributes()
    {
      var result = new Dictionary<string, StoreAttribute>();
      int limit = 100, offset = 0, page = 0;
      while (true)
      {
        var parameters = new Dictionary<string, object>();
        parameters["offset"] = offset;
        parameters["limit"] = limit; ;

        var json_string = this.client.GetCommand(this.MakeUrl("rest/api/warehouse/attribute/"), parameters, null);

        var response = JsonConvert.DeserializeObject<GetAttributeResponse>(json_string);
        foreach (var attribute in response.attributes)
        {
          result[attribute.name] = attribute;
        }

        if (response.attributes.Length < limit) break;

        page += 1;
        offset = limit * page;
      }
      return result;
    }

    /// <summary>
    /// For each ERP attribute, finds values that have no matching feature on the store attribute
    /// and patches them in, then refreshes the cache. It reads the cache with the indexer, so every
    /// key must already be cached; InitAtributtesCacheAndAddMisingAttributesToStore ensures this by
    /// running CreateMissingInStoreAttributes first.
    /// </summary>
    void AddMissingFeaturesToStoreAttribute(Dictionary<string, string[]> erpAttribues)
    {
      var storeAttibuteNameVsFeaturesForAddToStore = new List<StoreAttribute>();
      foreach (var item in erpAttribues)
      {
        var storeAttibute = _nameVsStoreAttibuteCache[item.Key];
        //only selectbox(17) and multiselect(16)
        if (storeAttibute.type != 17 && storeAttibute.type != 16) continue;

        // A store attribute with no feature list yet is treated as having none, so every ERP value
        // counts as missing.
        var storeAttibuteFeatures = storeAttibute.attributeFeatures ?? Array.Empty<StoreAttributeFeature>();
        var featuresMissedInStore = new List<StoreAttributeFeature>();
        foreach (var erpFeature in item.Value)
        {
          // Matching ignores case and surrounding spaces: a store feature " Red " covers the ERP
          // value "red", so no new feature is sent for it.
          bool isOnStore = storeAttibuteFeatures
          .Where(x => string.Equals(x.value.Trim(), erpFeature.Trim(), StringComparison.OrdinalIgnoreCase))
          .Any();

          if (!isOnStore)
          {
            featuresMissedInStore.Add(new StoreAttributeFeature
            {
              id = null, //new
              value = erpFeature,
            });
          }
        }
        if (featuresMissedInStore.Count > 0)
        {
          // Existing features stay in the array because the PATCH sends the whole list; the cached
          // store attribute object is modified in place before the request is made.
          storeAttibute.attributeFeatures = storeAttibuteFeatures.Union(featuresMissedInStore.ToArray()).ToArray();
          storeAttibuteNameVsFeaturesForAddToStore.Add(storeAttibute);
        }
      }

      if (storeAttibuteNameVsFeaturesForAddToStore.Count > 0)
      {
        var updatedStoreAttributes = this.UpdateStoreAttibute(storeAttibuteNameVsFeaturesForAddToStore);
        foreach (var item in updatedStoreAttributes)
        {
          // The cache takes the feature lists as returned by the server, new features included,
          // before product values are matched against them in GetPatchStoreProductAttributeDtos.
          this._nameVsStoreAttibuteCache[item.name].attributeFeatures = item.attributeFeatures;
        }
      }
    }


    void CreateMissingInStoreAttributes(Dictionary<string, string[]> erpAttribues)
    {
      // Only names absent from the cache are created; this lookup is by exact dictionary key,
      // unlike the trimmed, case-insensitive feature matching elsewhere.
      var notCachedErpAttributes = erpAttribues.Where(x => !_nameVsStoreAttibuteCache.ContainsKey(x.Key))
      .ToDictionary(x => x.Key, x => x.Value);

      if (notCachedErpAttributes.Count > 0)
      {
        var createdStoreAttributes = this.CreateStoreAttributes(notCachedErpAttributes);
        foreach (var item in createdStoreAttributes)
        {
          // Cached with type 1, as sent, so AddMissingFeaturesToStoreAttribute skips these
          // attributes (it only handles 16 and 17) and GetPatchStoreProductAttributeDtos writes
          // their values through the default branch. Add throws if the response holds the same
          // name twice.
          this._nameVsStoreAttibuteCache.Add(item.name, new StoreAttribute
          {
            id = item.id,
            name = item.name,
            attributeFeatures = item.attributeFeatures,
            type = 1
          });
        }
      }
    }

    /// <summary>
    /// Prepares the store for a batch before products are created or updated: collects every
    /// attribute across all products, loads the cache on first use, creates missing attributes,
    /// then adds missing features. Each pair's id is used as the attribute name and its name as the
    /// value; e.g. pairs (Color, red), (Color, blue), (Size, M) become Color with red and blue, and
    /// Size with M.
    /// </summary>
    void InitAtributtesCacheAndAddMisingAttributesToStore(IEnumerable<Product> products)
    {
      if (!products.Any(x => x.attributes != null)) return;
      var erpAttribues = products.Where(x => x.attributes != null)
      .SelectMany(x => x.attributes).GroupBy(x => x.id).ToDictionary(x => x.Key, x => x.Select(y => y.name).ToArray());

      // An attribute list that is present but empty yields an empty dictionary and also stops
      // here, before the cache is loaded.
      if (erpAttribues.Count <= 0) return;
      // Only an empty cache is reloaded from the server, so after the first batch this instance
      // relies on the cache as kept up to date by the two steps below.
      if (this._nameVsStoreAttibuteCache.Count == 0)
      {
        this._nameVsStoreAttibuteCache = this.GetAttributes();
      }

      // Creation must come first: AddMissingFeaturesToStoreAttribute looks each name up with the
      // indexer and would throw for a name not yet cached.
      this.CreateMissingInStoreAttributes(erpAttribues);
      this.AddMissingFeaturesToStoreAttribute(erpAttribues);
    }

    /// <summary>
    /// Builds one patch entry per attribute name for a single store product. For types 16 and 17
    /// the values are the cached store features whose text matches an ERP value, trimmed and
    /// ignoring case, so the cached feature objects are sent; any other type gets one feature
    /// holding the ERP values joined by commas.
    /// </summary>
    private ProductAttributePatchRequestDto[] GetPatchStoreProductAttributeDtos(
      long storeProductId,
      List<IdNamePair> erpAttirbutes)
    {
      var erpAttributeNameVsErpStoreProductAttributes = erpAttirbutes
        .GroupBy(x => x.id)
        .ToDictionary(x => x.Key, x => x.ToArray());

      var list = new List<ProductAttributePatchRequestDto>();
      foreach (var erpAttributeNameVsFeature in erpAttributeNameVsErpStoreProductAttributes)
      {
        // Names with no cached store attribute are dropped without an error entry.
        if (!this._nameVsStoreAttibuteCache.TryGetValue(erpAttributeNameVsFeature.Key, out var storeAttibute)) continue;

        switch (storeAttibute.type)
        {
          case 16: //multiselect
          case 17: //selectbox
            // An ERP value with no matching cached feature is simply left out, which is why
            // AddMissingFeaturesToStoreAttribute runs before this.
            list.Add(new ProductAttributePatchRequestDto
            {
              productId = storeProductId,
              id = storeAttibute.id,
              type = storeAttibute.type,
              values = storeAttibute.attributeFeatures
                .Where(x => erpAttributeNameVsFeature.Value
                .Any(y => string.Equals(y.name.Trim(), x.value.Trim(), StringComparison.OrdinalIgnoreCase)))
                .ToArray(),
            });
            break;
          default:
            list.Add(new ProductAttributePatchRequestDto
            {
              productId = storeProductId,
              id = storeAttibute.id,
              type = storeAttibute.type,
              values = new[]
              {
                new StoreAttributeFeature{
                  // E.g. ERP values "cotton" and "wool" for one attribute become the single value
                  // "cotton,wool".
                  value = string.Join(",",erpAttributeNameVsFeature.Value.Select(x=> x.name))
                },
              },
            });
            break;
        }
      }
      return list.ToArray();
    }

    /// <summary>
    /// Patches the same ERP attribute set onto each given store product id; several ids arise when
    /// one symbol matches more than one store product. An empty attribute list sends nothing.
    /// </summary>
    private void UpdateStoreProductAttibutes(List<IdNamePair> erpAttirbutes, params long[] storeProductIds)
    {

      if (erpAttirbutes.Count == 0) return;

      var storeProductIdVsAttibutes = new Dictionary<long, ProductAttributePatchRequestDto[]>();
      foreach (var storeProductId in storeProductIds)
      {
        var patch_attribustes = this.GetPatchStoreProductAttributeDtos(storeProductId, erpAttirbutes);
        // Dictionary.Add throws if the same store product id is passed twice.
        storeProductIdVsAttibutes.Add(storeProductId, patch_attribustes);
      }
      this.PatchStoreProductAttributes(storeProductIdVsAttibutes);
    }

    /// <summary>
    /// Sends one PATCH per store product, skipping products whose entry list is empty. The first
    /// failing request ends the loop and its exception reaches the caller, while products patched
    /// before it stay patched.
    /// </summary>
    private void PatchStoreProductAttributes(Dictionary<long, ProductAttributePatchRequestDto[]>
      storeProductIdVsAttibuteDtos)
    {
      try
      {
        foreach (var item in storeProductIdVsAttibuteDtos)
        {
          var parameters = new PatchProductAttributeRequest
          {
            attributes = item.Value
          };

          if (parameters.attributes.Length == 0) continue;

          this.client.PatchCommand(MakeUrl("rest/api/warehouse/product/attributes/"),
            null, parameters, true);
        }
      }
      catch (Exception)
      {
        throw;
      }
    }
    #endregion

    /// <summary>
    /// Only stores the context and creates the REST client; no request is made here, since each
    /// lookup map below is fetched on its first use.
    /// </summary>
    public MellenexRestClient(Context context)
    {
      this.context = context;
      this.client = new REST.REST(context);

      this.order_statuses = new Lazy<List<IdNamePair>>(() => { return this.GetOrderStatuses().Statuses; });
      this.payment_methods = new Lazy<List<IdNamePair>>(() =>
      {
        var json_string = client.GetCommand(MakeUrl("rest/api/orders/payment/map/"), null, null);
        var result = JsonConvert.DeserializeObject<REST.Types.Orders.GetPaymentsResult[]>(json_string);

        // Ids become strings so they compare with paymentType.ToString() in GetOrderBySubId.
        return new List<IdNamePair>(result.Select(s => new IdNamePair(s.id.ToString(), s.name)));
      });
      this.carrier_accounts = new Lazy<IEnumerable<REST.Types.Orders.GetCarrierAccountsResult>>(() => { return this.GetCarrierAccounts(); });
      this.carrier = new Lazy<IEnumerable<REST.Types.Orders.GetCarrierResult>>(() => { return this.GetCarrier(); });
      this.platforms = new Lazy<IEnumerable<REST.Types.Platforms.GetPlatformsResult>>(() => { return this.GetPlatforms(); });
      this.documents_map = new Lazy<IEnumerable<REST.Types.Orders.GetDocumentsMapResult>>(() => { return this.GetDocumentsMap(); });
      this.order_tags = new Lazy<IEnumerable<REST.Types.Tags.GetListResult>>(() => { return this.GetOrderTags(); });
      // Copied into a new List so MapLocation can append to it.
      this.locations = new Lazy<List<REST.Types.Locations.GetLocationsListResult.Location>>(() =>
      {
        var json_string = client.GetCommand(MakeUrl("rest/api/warehouse/location/"), null, null);
        var result = JsonConvert.DeserializeObject<REST.Types.Locations.GetLocationsListResult>(json_string);

        return new List<REST.Types.Locations.GetLocationsListResult.Location>(result.locations);
      });
    }

    /// <summary>
    /// Fetches the shop-wide tag map; the overload taking a sub_id further down reads the tags of a
    /// single order instead.
    /// </summary>
    private IEnumerable<REST.Types.Tags.GetListResult> GetOrderTags()
    {
      var json_string = client.GetCommand(MakeUrl("/rest/api/orders/tag/map/"), null, null);
      var result = JsonConvert.DeserializeObject<REST.Types.Tags.GetListResult[]>(json_string);

      return result;
    }

    /// <summary>
    /// Provides the key and id pairs that MapDocumentType searches by document type key.
    /// </summary>
    private IEnumerable<REST.Types.Orders.GetDocumentsMapResult> GetDocumentsMap()
    {
      var json_string = client.GetCommand(MakeUrl("/rest/api/orders/documents/map/"), null, null);
      var result = JsonConvert.DeserializeObject<REST.Types.Orders.GetDocumentsMapResult[]>(json_string);

      return result;
    }

    /// <summary>
    /// Exchanges the authorization code from the context for an access and refresh token pair,
    /// sending HTTP Basic credentials built from client id and secret. The tokens are only returned
    /// through the out parameters; unlike RefreshToken, nothing is written into the context.
    /// </summary>
    public void GetAccessTokens(out string access_token, out string refresh_token)
    {
      var header_parameters = new Dictionary<string, object>();
      header_parameters["Authorization"] = "Basic " + REST.REST.Base64Encode(context.client_id + ":" + context.client_secret);
      Dictionary<string, object> parameters = new Dictionary<string, object>();
      parameters["grantType"] = "authorization_code";
      parameters["token"] = context.auth_code;
      parameters["developerId"] = context.developer_id;

      var json_string = this.client.PostCommandWithHeaders(this.MakeUrl("rest/auth/token/"), parameters, header_parameters);

      var result = JsonConvert.DeserializeObject<REST.Types.Authorization.GetResult>(json_string);

      access_token = result.accessToken;
      refresh_token = result.refreshToken;
    }

    /// <summary>
    /// Returns the current tokens, or obtains and stores new ones with the refresh_token grant.
    /// With only_if_required set, the stored pair is kept when both tokens still have at least
    /// tokenLifetimeSeconds before expiry; e.g. with a setting of 300, an access token expiring in
    /// 200 seconds triggers a refresh even if the refresh token has days left.
    /// </summary>
    public string[] RefreshToken(bool only_if_required = false)
    {
      if (only_if_required)
      {
        // Any exception while reading either expiry, such as a token that cannot be decoded, is
        // swallowed and leads to a full refresh below.
        try
        {
          var access_token_exp = GetTokenExpirationDate(context.access_token, context.client_secret);
          var refresh_token_exp = GetTokenExpirationDate(context.refresh_token, context.client_secret);
          var access_token_time_left = access_token_exp - DateTime.Now;
          var refresh_token_time_left = refresh_token_exp - DateTime.Now;
          if (access_token_time_left.TotalSeconds >= context.tokenLifetimeSeconds
              && refresh_token_time_left.TotalSeconds >= context.tokenLifetimeSeconds)
          {
            return new string[] { context.access_token, context.refresh_token };
          }
        }
        catch { }
      }

      var header_parameters = new Dictionary<string, object>();
      header_parameters["Authorization"] = "Basic " + REST.REST.Base64Encode(context.client_id + ":" + context.client_secret);
      Dictionary<string, object> parameters = new Dictionary<string, object>();
      parameters["grantType"] = "refresh_token";
      parameters["token"] = context.refresh_token;
      parameters["developerId"] = context.developer_id;

      var json_string = this.client.PostCommandWithHeaders(this.MakeUrl("rest/auth/token/"), parameters, header_parameters);

      var result = JsonConvert.DeserializeObject<REST.Types.Authorization.GetResult>(json_string);

      // The new pair is written into the context before returning, so later requests and the next
      // expiry check use it.
      context.SetAccessTokens(result.accessToken, result.refreshToken);

      return new string[] { result.accessToken, result.refreshToken };
    }

    /// <summary>
    /// Reads every category 100 at a time and keeps one parent per category: the largest id in
    /// parentIds, or 0 when there is none. E.g. parentIds 3, 12 and 7 give parent_id 12. Pages end
    /// at the first response shorter than the limit.
    /// </summary>
    public GetCategoriesCommandResult GetCategories()
    {
      GetCategoriesCommandResult result = new GetCategoriesCommandResult();
      int limit = 100, offset = 0, stronnicowanie = 0;
      result.Categories = new List<Category>();

      while (true)
      {
        var parameters = new Dictionary<string, object>();
        parameters["offset"] = offset;
        parameters["limit"] = limit;

        var json_string = client.GetCommand(MakeUrl("rest/api/warehouse/category/"), parameters, null);
        var result1 = JsonConvert.DeserializeObject<REST.Types.Categories.GetListResult>(json_string);

        foreach (var cat in result1.categories)
        {
          result.Categories.Add(new Category()
          {
            id = cat.id,
            name = cat.name,
            parent_id = (cat.parentIds != null && cat.parentIds.Any()) ? cat.parentIds.Max() : 0
          });
        }

        if (result1.categories.Count() < limit)
        {
          break;
        }
        stronnicowanie += 1;
        offset = limit * stronnicowanie;
      }

      return result;
    }

    /// <summary>
    /// Reads the exp claim of a JWT with verify set to false, so the signature is not checked. exp
    /// counts seconds since the Unix epoch; the epoch is turned into local time first, so the
    /// result can be compared with DateTime.Now as RefreshToken does. E.g. exp 3600 gives one hour
    /// after the epoch, expressed in local time.
    /// </summary>
    public static DateTime GetTokenExpirationDate(string token, string client_secret)
    {
      IJsonSerializer serializer = new JsonNetSerializer();
      IDateTimeProvider provider = new UtcDateTimeProvider();
      IJwtValidator validator = new JwtValidator(serializer, provider);
      IBase64UrlEncoder urlEncoder = new JwtBase64UrlEncoder();
      IJwtDecoder decoder = new JwtDecoder(serializer, validator, urlEncoder);

      var json = decoder.Decode(token, client_secret, verify: false);
      // A null decode result surfaces as an ArgumentNullException, which the caller in
      // RefreshToken turns into a refresh.
      if (json == null) { throw new ArgumentNullException(nameof(json)); }

      var jwt_data = serializer.Deserialize<REST.Types.JWT>(json);

      DateTime unixTime = new DateTime(1970, 1, 1, 0, 0, 0, 0).ToLocalTime();

      return unixTime.AddSeconds(jwt_data.exp);
    }

    /// <summary>
    /// Only empties the attribute cache, which then reloads from the server on its next use; the
    /// lazy maps, the REST client and the static order id map are left as they are.
    /// </summary>
    public void Dispose()
    {
      _nameVsStoreAttibuteCache.Clear();
    }


    /// <summary>
    /// Joins the shop URL and an endpoint with exactly one slash whichever side carries it; e.g.
    /// base "shop/" with "/rest/api/x/" gives "shop/rest/api/x/", the same as with "rest/api/x/".
    /// </summary>
    private string MakeUrl(string endpoint)
    {
      return $"{context.shop_url.TrimEnd('/')}/{endpoint.TrimStart('/')}";
    }
    /// <summary>
    /// Calls the whoami endpoint so that a bad URL, token or response surfaces as an exception; the
    /// parsed result is not returned.
    /// </summary>
    public void Test()
    {
      var json_string = client.GetCommand(MakeUrl("rest/api/whoami/"), null, null);
      var res = JsonConvert.DeserializeObject<REST.Types.Test.WhoamiResult>(json_string);
    }


    /// <summary>
    /// Lists all warehouse products as id, symbol and display name, 100 per request. The symbol is
    /// the SKU or, in EAN mode, the EAN, and products lacking that value are left out rather than
    /// reported.
    /// </summary>
    public GetProductsListCommandResult GetProductsList()
    {
      var result = new GetProductsListCommandResult();

      int limit = 100, offset = 0, stronnicowanie = 0;


      while (true)
      {
        var parameters = new Dictionary<string, object>();
        parameters["offset"] = offset;
        parameters["limit"] = limit; ;

        var json_string = client.GetCommand(MakeUrl("rest/api/warehouse/product/"), parameters, null);
        var result1 = JsonConvert.DeserializeObject<REST.Types.Products.GetListResult>(json_string);

        foreach (var prod in result1.products)
        {
          var pli = new ProductListItem();

          if (prod == null) continue;

          pli.symbol = prod.sku;
          if (this.context.product_id_field == Context.ProductIdField.EAN)
          {
            pli.symbol = prod.ean;
          }

          if (string.IsNullOrEmpty(pli.symbol)) continue;

          pli.id = prod.id;
          pli.name = prod.name;

          // The group name prefixes the name only when both are set and differ ignoring case; e.g.
          // group "Shirt." and name "Red" give "Shirt. Red", since a trailing dot is trimmed
          // before ". " is added.
          if (!string.IsNullOrEmpty(prod.name) && !string.IsNullOrEmpty(prod.groupName) && string.Compare(prod.name, prod.groupName, true) != 0)
          {
            pli.name = prod.groupName.TrimEnd('.') + ". " + prod.name;
          }

          result.ProductListItem.Add(pli);
        }

        if (result1.products.Count() < limit) break;

        stronnicowanie += 1;
        offset = limit * stronnicowanie;
      }

      return result;
    }

    /// <summary>
    /// Loads full details for each id with one request per product, plus one for media when images
    /// are asked for. A failure for one id, including an empty symbol, becomes a LineError and the
    /// loop moves on, so Products and Errors together account for every id.
    /// </summary>
    public GetProductsCommandResult GetProducts(IEnumerable<long> ids, bool include_descriptions, bool include_images)
    {
      GetProductsCommandResult result = new GetProductsCommandResult();

      foreach (var id in ids)
      {
        try
        {
          var json_string = this.client.GetCommand(this.MakeUrl($"rest/api/warehouse/product/{id}/"), null, null);
          var result1 = JsonConvert.DeserializeObject<REST.Types.Products.GetResult>(json_string);

          var product = new Broker.BrokerTypes.Product();
          product.id = result1.id;
          product.symbol = result1.sku;
          if (this.context.product_id_field == Context.ProductIdField.EAN)
          {
            product.symbol = result1.ean;
          }

          if (string.IsNullOrWhiteSpace(product.symbol))
            throw new Exception($"Pusty symbol produktu ({context.product_id_field:F})");

          // Here the default name is the group name, not the product name as in GetProductsList;
          // the combined form replaces it when both names are set and differ.
          product.name = result1.groupName;
          if (!string.IsNullOrEmpty(result1.name) && !string.IsNullOrEmpty(result1.groupName)
            && string.Compare(result1.name, result1.groupName, true) != 0)
          {
            product.name = result1.groupName.TrimEnd('.') + ". " + result1.name;
          }

          product.weight = result1.weight;
          product.unit = result1.unit;
          product.Price = new Price();
          // Missing prices and tax become 0 rather than staying unset.
          product.Price.price_net = result1.priceWithoutTax.GetValueOrDefault();
          product.Price.price_gross = result1.priceWithTax.GetValueOrDefault();
          product.Price.vat_rate = result1.tax.GetValueOrDefault();
          product.ean = result1.ean;
          if (result1.categories != null && result1.categories.Any())
            product.categories = new List<int>(result1.categories);

          if (include_images)
          {
            product.image_urls = new List<string>();

            json_string = client.GetCommand(MakeUrl($"rest/api/warehouse/product/media/?productIds={id}"), null, null);
            var result2 = JsonConvert.DeserializeObject<REST.Types.Products.GetMediaResult>(json_string);
            if (result2 != null && result2.media?.Any() == true)
            {
              // Media whose link extension, taken by GetExtension without the dot, is not in
              // supported_media_extensions are dropped before ordering.
              result2.media = result2.media.Where(m => this.context.supported_media_extensions.Contains(GetExtension(m.link))).ToArray();

              var main_urls = result2.media.Where(m => m.isMain).Select(m => m.link);
              var other_urls = result2.media.Where(m => !m.isMain).Select(m => m.link);
              // Main images come first, then the rest, and the optional limit is applied after
              // that ordering, so with a limit of 1 the main image is the one kept.
              product.image_urls.AddRange(main_urls);
              product.image_urls.AddRange(other_urls);

              if (this.context.get_images_limit > 0)
              {
                product.image_urls = new List<string>(product.image_urls.Take(this.context.get_images_limit));
              }
            }
          }
          result.Products.Add(product);
        }
        catch (Exception ex)
        {
          result.Errors.Add(new LineError() { id = id, error = ex.Message, inner_exception = ex });

        }
      }

      return result;
    }

    /// <summary>
    /// Finds every store product returned for the upper-cased symbol, filtering on EAN or SKU per
    /// product_id_field and reading all pages. Any other product_id_field throws
    /// NotSupportedException before a request is made. CreateProducts treats a non-empty result as
    /// a duplicate; the update paths treat it as the set of products to change.
    /// </summary>
    IEnumerable<REST.Types.Products.GetListResult.Product> GetProductsBySymbol(string symbol)
    {
      var result = new List<REST.Types.Products.GetListResult.Product>();

      int limit = 100, offset = 0, stronnicowanie = 0;

      while (true)
      {
        var parameters = new Dictionary<string, object>();
        parameters["offset"] = offset;
        parameters["limit"] = limit;
        if (context.product_id_field == Context.ProductIdField.EAN)
        {
          parameters["ean"] = symbol.ToUpper();
        }
        else if (context.product_id_field == Context.ProductIdField.Symbol)
        {
          parameters["sku"] = symbol.ToUpper();
        }
        else
        {
          throw new NotSupportedException();
        }

        var json_string = client.GetCommand(MakeUrl("rest/api/warehouse/product/"), parameters, null);
        var result1 = JsonConvert.DeserializeObject<REST.Types.Products.GetListResult>(json_string);

        result.AddRange(result1.products);

        if (result1.products.Count() < limit)
        {
          break;
        }

        stronnicowanie += 1;
        offset = limit * stronnicowanie;
      }

      return result;
    }

    /// <summary>
    /// Posts a note of type 2 with the given text to the order; the response is not read, so only a
    /// failed request is noticed.
    /// </summary>
    public void AddOrderNote(string sub_id, string notes1)
    {
      Dictionary<string, object> parameters = new Dictionary<string, object>();
      parameters["type"] = 2;
      parameters["comment"] = notes1;

      var json_string = client.PostCommand(MakeUrl("rest/api/orders/" + Uri.EscapeDataString(sub_id) + "/note/"), null, parameters, true);
    }

    /// <summary>
    /// Builds the shipping method list from the source chosen by delivery_method_name_source. In
    /// OrderItem mode it scans orders newest first and collects their type 2 lines, keyed by EAN or
    /// SKU, or by the original name when that is empty. In Carrier mode it lists carrier account
    /// names. Any other setting returns an empty list; a repeated key overwrites the earlier entry.
    /// </summary>
    public Broker.BrokerTypes.GetShippingMethodsCommandResult GetShippingMethods()
    {
      Broker.BrokerTypes.GetShippingMethodsCommandResult result = new Broker.BrokerTypes.GetShippingMethodsCommandResult();
      var méthodes = new Dictionary<string, string>();

      if (this.context.delivery_method_name_source == Context.DeliveryMethodNameSources.OrderItem)
      {
        int limit = 100, offset = 0, stronnicowanie = 0;

        while (true)
        {

          try
          {
            var parameters = new Dictionary<string, object>();
            parameters["offset"] = offset;
            parameters["limit"] = limit;
            parameters["sort"] = "createdAtDesc";

            var json_string1 = client.GetCommand(MakeUrl("rest/api/orders/"), parameters, null);
            var result1 = JsonConvert.DeserializeObject<REST.Types.Orders.GetListResult>(json_string1);
            var order_items = result1.orders.SelectMany(o => o.orderItems).Where(oi => oi.type == 2);
            foreach (var oi in order_items)
            {
              string nazwa = this.context.product_id_field == Context.ProductIdField.EAN ? oi.ean : oi.sku;

              if (string.IsNullOrEmpty(nazwa))
              {
                nazwa = oi.originalName;
              }

              if (!string.IsNullOrEmpty(nazwa))
              {
                méthodes[nazwa] = string.IsNullOrEmpty(oi.originalName) ? nazwa : oi.originalName;
              }
            }

            // Stops at a short page or once the offset of the page just read has reached
            // shipping_method_limit; e.g. with a limit of 250, pages at offsets 0, 100, 200 and
            // 300 are read. A limit of 0 or less stops after the first page.
            if ((result1.orders.Count() < limit) || (context.shipping_method_limit <= offset)) break;
          }
          catch (Exception)
          {
            // Unless failed pages may be skipped, the first error aborts the whole method; when
            // skipping, the same shipping_method_limit check still ends the loop.
            if (!context.GetShippingMethods_SkipFailedPages)
            {
              throw;
            }
            if (context.shipping_method_limit <= offset) break;
          }
          finally
          {
            // Runs on every path, including the break, so a failed page is passed over rather than
            // retried.
            stronnicowanie += 1;
            offset = limit * stronnicowanie;
          }
        }
      }

      if (this.context.delivery_method_name_source == Context.DeliveryMethodNameSources.Carrier)
      {
        var carrier_accounts = this.carrier_accounts.Value;
        foreach (var carrier_account in carrier_accounts)
        {
          méthodes[carrier_account.name] = carrier_account.name;
        }
      }


      result.ShippingMethods = new List<IdNamePair>(méthodes.Select(m => new IdNamePair(m.Key, m.Value)));
      return result;
    }

    /// <summary>
    /// Attaches one shipment per distinct tracking number to the order. The provider must match a
    /// carrier account name ignoring case, and that account's key must hold a segment equal to a
    /// carrier id. A failure at any step makes the result unsuccessful with the exception message,
    /// while shipments already posted stay.
    /// </summary>
    public Broker.BrokerTypes.CommandResult SetOrderShippingNumber(long order_id,
      string sub_id, string shipping_numbers, string provider)
    {
      var result = new Broker.BrokerTypes.CommandResult();
      result.id = order_id;
      result.success = true;

      try
      {
        if (string.IsNullOrEmpty(provider))
          throw new Exception("Pusta nazwa przewoźnika");

        var carrier_account = this.carrier_accounts.Value.Where(c => string.Compare(c.name, provider, true) == 0).FirstOrDefault();
        if (carrier_account == null)
          throw new Exception("Nie istnieje przewoźnik (carrier_account) o nazwie '" + provider + "'");


        // The key is split on underscores and the first segment int.TryParse accepts is taken;
        // e.g. "acc_15_x" yields "15". When no segment parses, null matches no carrier and the
        // method fails with the key in the message.
        var carrier_provider_id = carrier_account.key.Split('_').Where(x => int.TryParse(x, out var _)).FirstOrDefault();
        var carrier = this.carrier.Value.Where(c => c.id.ToString() == carrier_provider_id).FirstOrDefault();
        if (carrier == null)
          throw new Exception("Nie istnieje przewoźnik (carrier_provider) o kodzie '" + carrier_account.key + "'");

        // Numbers are split on commas and semicolons, trimmed and then deduplicated; e.g. "A1,
        // A2;A1" posts A1 and A2, one shipment each.
        var tracking_codes = shipping_numbers.Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries)
          .Select(n => n.Trim()).Distinct();
        var i = 0;
        foreach (var tracking_code in tracking_codes)
        {
          i++;

          var parameters = new Dictionary<string, object>();
          var idExternal = tracking_code;
          // The tracking number also serves as the shipment's external id.
          parameters["idExternal"] = idExternal;
          parameters["tracking"] = tracking_code;
          parameters["carrierProviderId"] = carrier.id;
          // postDate is the local time of this call.
          parameters["postDate"] = DateTime.Now;

          var json_string = client.PostCommand(MakeUrl($"rest/api/orders/{sub_id}/shipment/"), null, parameters, true);
          var shipment = JsonConvert.DeserializeObject<REST.Types.Shipment.CreateResult>(json_string);
        }
      }
      catch (Exception ex)
      {
        result.success = false;
        result.message = ex.Message;
      }
      return result;
    }

    /// <summary>
    /// Lists orders newest first. In ByStatus mode with statuses given, each status is fetched in
    /// its own pass with a server-side filter; otherwise the sentinel -1 sends no filter, and in
    /// Incremental mode the wanted statuses are filtered here instead. A positive limit caps each
    /// pass and then the combined list.
    /// </summary>
    public Broker.BrokerTypes.GetOrderListCommandResult GetOrderList(List<string> order_statuses, int limit)
    {
      var result = new Broker.BrokerTypes.GetOrderListCommandResult();
      int page_size = 100, offset = 0, stronnicowanie = 0;
      IEnumerable<int> statuses = new int[] { -1 };

      if (context.order_list_mode == Context.OrderListMode.ByStatus && order_statuses?.Any() == true)
      {
        // Status ids must be numeric strings; Convert.ToInt32 throws otherwise, and since the
        // query is lazy that happens when the loop below starts.
        statuses = order_statuses.Select(o => Convert.ToInt32(o));
      }

      foreach (int status in statuses)
      {

        offset = 0;
        var status_orders = new List<OrderListItem>();
        while (true)
        {
          var parameters = new Dictionary<string, object>();
          parameters["offset"] = offset;
          parameters["limit"] = page_size;
          parameters["sort"] = "createdAtDesc";
          if (status > -1) parameters["orderStatus"] = status;

          var json_string = client.GetCommand(MakeUrl("rest/api/orders/"), parameters, null);
          var order_list_result = JsonConvert.DeserializeObject<REST.Types.Orders.GetListResult>(json_string);

          foreach (var orderitem in order_list_result.orders)
          {
            // Every order seen is recorded in the static map, including ones skipped by the filter
            // below, so GetOrderSubId can later resolve their hashed ids.
            order_ids_mapping[Broker.BrokerTypes.Order.ComputeSubIdHashCode(orderitem.id, null)] = orderitem.id;

            var broker_orderitem = new OrderListItem();

            if (this.context.order_list_mode == Context.OrderListMode.Incremental)
            {
              // Orders filtered out here do not count toward limit, so more pages may be read to
              // fill it.
              if (order_statuses?.Any() == true && !order_statuses.Contains(orderitem.status.ToString())) continue;
            }

            broker_orderitem.id = Broker.BrokerTypes.Order.ComputeSubIdHashCode(orderitem.id, null);
            broker_orderitem.sub_id = orderitem.id;
            broker_orderitem.date = orderitem.createdAt;
            broker_orderitem.currency = orderitem.originalCurrency ?? "PLN";
            // The total sums price with tax times quantity over all items, shipping lines
            // included; PLN is assumed when the order gives no currency.
            broker_orderitem.total = orderitem.orderItems.Sum(o => o.originalPriceWithTax * o.quantity);
            broker_orderitem.customer_name = orderitem._display_name;
            // Statuses are matched by id string; an unknown status leaves Status null.
            broker_orderitem.Status = this.order_statuses.Value.Where(s => s.id == orderitem.status.ToString()).FirstOrDefault();

            status_orders.Add(broker_orderitem);

          }
          // E.g. with limit 30, a first page of 100 already fills the pass and stops it; with
          // limit 0, pages are read until a short page.
          if ((order_list_result.orders.Count() < page_size) || ((limit > 0) && (status_orders.Count() >= limit))) break;
          stronnicowanie += 1;
          offset = page_size * stronnicowanie;
        }
        result.Orders.AddRange(status_orders);
        stronnicowanie = 0;
      }

      // The combined list from several passes is cut to limit here, so earlier statuses in the
      // given order take precedence.
      if (limit > 0)
        result.Orders = result.Orders.Take(limit).ToList();

      return result;
    }

    /// <summary>
    /// Static, so shared by every instance in the process and never emptied by Dispose; it grows
    /// with each order read.
    /// </summary>
    static Dictionary<long, String> order_ids_mapping = new Dictionary<long, string>();

    /// <summary>
    /// Resolves a hashed order id back to its string id; only ids met by GetOrderList or
    /// GetOrderBySubId in this process resolve, others throw.
    /// </summary>
    public string GetOrderSubId(long id)
    {
      if (order_ids_mapping.ContainsKey(id))
        return order_ids_mapping[id];
      else
        throw new Exception(String.Format("Nie znalazłem identyfikatora zamówienia #{0}", id));
    }

    /// <summary>
    /// Uploads raw bytes with the Content-Type header taken from the MimeType value and returns the
    /// uuid from the response, which product images and order documents then refer to.
    /// </summary>
    public string CreateMedia(byte[] data, REST.Types.Media.MimeType mimeType)
    {
      var headers = new Dictionary<string, object>();
      headers["Content-Type"] = mimeType;

      var json_string = client.PostCommand(MakeUrl("rest/api/media/"), headers, data, true);

      var result = JsonConvert.DeserializeObject<REST.Types.Media.CreateResult>(json_string);

      return result.uuid;
    }

    /// <summary>
    /// Uploads each invoice PDF as media and then attaches it to its order as a document, producing
    /// one result per invoice even on failure. The order comes from sub_id or, when that is empty,
    /// from the static id map, which needs an earlier order read.
    /// </summary>
    public Broker.BrokerTypes.CommandResults UploadInvoices(List<OrderInvoice> orderInvoices)
    {
      var result = new Broker.BrokerTypes.CommandResults();

      foreach (var invoice in orderInvoices)
      {
        var flag = new Broker.BrokerTypes.CommandResult();
        flag.id = invoice.order_id;
        flag.success = true;

        try
        {
          var sub_id = string.IsNullOrEmpty(invoice.sub_id) ? GetOrderSubId(invoice.order_id) : invoice.sub_id;

          var uuid = CreateMedia(invoice.pdfInvoce, REST.Types.Media.MimeType.application__pdf);

          this.CreateDocument(uuid, sub_id, invoice);
        }
        catch (Exception ex)
        {
          flag.success = false;
          flag.message = GetMessage(ex);
        }
        finally
        {
          result.Results.Add(flag);
        }
      }
      return result;
    }

    /// <summary>
    /// Links an uploaded media uuid to the order as a document carrying the local number and id;
    /// the type id comes from MapDocumentType.
    /// </summary>
    void CreateDocument(string uuid, string sub_id, Broker.BrokerTypes.OrderInvoice invoice)
    {
      var parameters = new Dictionary<string, object>();
      parameters["media"] = uuid;
      parameters["number"] = invoice.local_invoice_number;
      parameters["idExternal"] = invoice.local_id;
      parameters["type"] = this.MapDocumentType(invoice.local_invoice_number);

      var json_string = client.PostCommand(MakeUrl("rest/api/orders/" + Uri.EscapeDataString(sub_id) + "/documents/"), null, parameters, true);
    }

    /// <summary>
    /// Adds a document record with no file. If the server answers with a document whose number
    /// differs from the one sent, ignoring case, that document is deleted and the same request is
    /// posted once more; the second answer is not checked.
    /// </summary>
    public void AddDocument(string sub_id, string number)
    {
      var parameters = new Dictionary<string, object>();
      parameters["number"] = number;
      parameters["idExternal"] = sub_id;
      parameters["type"] = this.MapDocumentType(number);

      var json_string = client.PostCommand(MakeUrl("rest/api/orders/" + Uri.EscapeDataString(sub_id) + "/documents/"), null, parameters, true);

      var response = JsonConvert.DeserializeObject<AddDocumentResult>(json_string);

      if (response.id > 0 && !string.IsNullOrEmpty(response.number) && string.Compare(response.number, number, true) != 0)
      {
        this.client.DeleteCommand(this.MakeUrl($"rest/api/orders/{Uri.EscapeDataString(sub_id)}/documents/{response.id}/"), true);

        json_string = client.PostCommand(MakeUrl("rest/api/orders/" + Uri.EscapeDataString(sub_id) + "/documents/"), null, parameters, true);
      }
    }

    /// <summary>
    /// Picks a document type key from the number's prefix, lets upload_document_type override it,
    /// and looks the key up in the documents map ignoring case. E.g. "PA/1" gives E_RECEIPT, "ZK/1"
    /// gives E_PRO_FORMA, and anything else, null included, gives E_INVOICE. A key missing from the
    /// map returns 2.
    /// </summary>
    int MapDocumentType(string number)
    {
      string document_type = "E_INVOICE";
      if (number?.StartsWith("PA") == true || number?.StartsWith("PI") == true || number?.StartsWith("P ") == true)
      {
        document_type = "E_RECEIPT";
      }
      if (number?.StartsWith("ZK") == true || number?.StartsWith("ZO") == true ||
        number?.StartsWith("ZMO") == true || number?.StartsWith("RO") == true || number?.StartsWith("RO") == true)
      {
        document_type = "E_PRO_FORMA";
      }

      // A configured document type wins over the prefix rule even when it is not in the map, in
      // which case the fallback id applies.
      if (!string.IsNullOrEmpty(this.context.upload_document_type))
      {
        document_type = this.context.upload_document_type;
      }

      var documens_map = this.documents_map.Value.Where(d => string.Compare(d.key, document_type, true) == 0).FirstOrDefault();
      if (documens_map != null)
        return documens_map.id;

      return 2; //E_INVOICE
    }


    /// <summary>
    /// Reads one order and maps it to a Broker order: addresses, payment data, positions, extended
    /// properties and tags. Besides the order itself it makes one request for tags and up to two
    /// for the tracking number, and may trigger the lazy status, payment, platform and carrier
    /// account maps.
    /// </summary>
    public Broker.BrokerTypes.Order GetOrderBySubId(string sub_id)
    {
      var result = new Broker.BrokerTypes.Order();

      var json_string = client.GetCommand(MakeUrl("rest/api/orders/" + Uri.EscapeDataString(sub_id) + "/"), null, null);
      var result1 = JsonConvert.DeserializeObject<REST.Types.Orders.GetOrderResult>(json_string);

      // Stored in the static map so later calls holding only the hashed id can find this order.
      order_ids_mapping[Broker.BrokerTypes.Order.ComputeSubIdHashCode(result1.id, null)] = result1.id;
      result.id = Broker.BrokerTypes.Order.ComputeSubIdHashCode(result1.id, null);
      result.sub_id = result1.id;

      // All note texts are joined; a non-zero notes_type keeps only notes of that type.
      result.notes = string.Join(", ", result1.orderNotes?.Select(note => note.comment) ?? Enumerable.Empty<string>());
      if (context.notes_type != 0)
      {
        result.notes = string.Join(", ", result1.orderNotes?.Where(on => on.type == (int)context.notes_type).Select(note => note.comment) ?? Enumerable.Empty<string>());
      }

      result.date = result1.orderedAt;
      result.currency = result1.originalCurrency;
      result.total = result1.originalAmountTotalWithTax;
      result.want_invoice = result1.isInvoice;

      result.Status = this.order_statuses.Value.Where(s => s.id == result1.status.ToString()).FirstOrDefault();
      result.tracking_number = GetOrderTrackingNumber(sub_id);

      var customerObject = GetCustomerObject(result1.addressCustomer, result1.customerLogin);
      var deliveryObject = GetCustomerObject(result1.addressDelivery, result1.customerLogin);
      var invoiceObject = GetCustomerObject(result1.addressInvoice, result1.customerLogin);

      var platform_name = this.platforms.Value.Where(p => p.id == result1.platformAccountId).FirstOrDefault()?.name ?? "";
      // For platforms whose name contains the marketplace name checked here, empty fields of the
      // customer and invoice addresses are filled from the delivery address, and a missing invoice
      // address falls back to delivery, then customer.
      if (platform_name.IndexOf("Amazon", StringComparison.OrdinalIgnoreCase) >= 0)
      {
        if (invoiceObject == null) invoiceObject = deliveryObject ?? customerObject;

        if (string.IsNullOrWhiteSpace(customerObject.address)) customerObject.address = deliveryObject.address;
        if (string.IsNullOrWhiteSpace(customerObject.postcode)) customerObject.postcode = deliveryObject.postcode;
        if (string.IsNullOrWhiteSpace(customerObject.city)) customerObject.city = deliveryObject.city;
        if (string.IsNullOrWhiteSpace(customerObject.country_iso_code)) customerObject.country_iso_code = deliveryObject.country_iso_code;

        if (invoiceObject != null)
        {
          if (string.IsNullOrWhiteSpace(invoiceObject.address)) invoiceObject.address = deliveryObject.address;
          if (string.IsNullOrWhiteSpace(invoiceObject.postcode)) invoiceObject.postcode = deliveryObject.postcode;
          if (string.IsNullOrWhiteSpace(invoiceObject.city)) invoiceObject.city = deliveryObject.city;
          if (string.IsNullOrWhiteSpace(invoiceObject.country_iso_code)) invoiceObject.country_iso_code = deliveryObject.country_iso_code;
        }
      }

      // Candidate phones and emails are ordered delivery, invoice, customer; the first non-blank
      // one fills an empty field of the payment customer further down.
      var phones = new string[] { Customer.NormalizePhone(deliveryObject?.phone, Customer.NormalizePhoneStyle.Default),
        Customer.NormalizePhone(invoiceObject?.phone, Customer.NormalizePhoneStyle.Default), Customer.NormalizePhone(customerObject?.phone, Customer.NormalizePhoneStyle.Default)
      };
      var emails = new string[] { deliveryObject?.email, invoiceObject?.email, customerObject?.email };

      // Payment address choice: a non-empty invoice address first; else the customer address when
      // an invoice is wanted; else an empty Customer. An empty result is then replaced by the
      // address named by payment_address_source or, if that one is also empty, by the other.
      result.CustomerPayment = new Customer();

      if (invoiceObject != null && !invoiceObject.IsEmpty())
      {
        result.CustomerPayment = invoiceObject;
      }
      else if (result.want_invoice)
      {
        result.CustomerPayment = customerObject;
      }

      result.CustomerShipping = deliveryObject;

      if (result.CustomerPayment.IsEmpty())
      {
        if (context.payment_address_source == Context.PaymentAddressSource.Delivery)
        {
          result.CustomerPayment = deliveryObject;
        }
        else
        {
          result.CustomerPayment = customerObject;
        }

        if (result.CustomerPayment.IsEmpty())
        {
          if (context.payment_address_source == Context.PaymentAddressSource.Delivery)
          {
            result.CustomerPayment = customerObject;
          }
          else
          {
            result.CustomerPayment = deliveryObject;
          }
        }
      }

      if (string.IsNullOrEmpty(result.CustomerPayment.email))
      {
        result.CustomerPayment.email = emails.Where(email => !string.IsNullOrWhiteSpace(email)).FirstOrDefault();
      }

      if (string.IsNullOrEmpty(result.CustomerPayment.phone))
      {
        result.CustomerPayment.phone = phones.Where(phone => !string.IsNullOrWhiteSpace(phone)).FirstOrDefault();
      }

      // The filtered VAT id replaces the stored one, and all_vat_ids is kept for the vat_id
      // properties added near the end.
      result.CustomerPayment.vat_id = VatIdFilter.FilterVatId(result.CustomerPayment.vat_id, result.CustomerPayment.country_iso_code, out var all_vat_ids);

      // Looked up by numeric id in the lazy payment map; no match gives an empty string.
      result.payment_method = this.payment_methods.Value.Where(m => m.id == result1.paymentType.ToString()).FirstOrDefault()?.name ?? "";
      try
      {
        // The latest date among payments that have one; null when there are none or orderPayments
        // is missing.
        result.payment_date = result1.orderPayments?.Where(o => o.paymentDate.HasValue)
          .Select(o => o.paymentDate).Max();
      }
      catch (InvalidOperationException) { }

      result.Positions = new List<OrderPosition>();

      // suma_pozycji adds up the gross amounts of the positions built below, so the remaining gap
      // to the order total can become an extra position; vat_min, vat_max and vat_last record
      // product tax rates for the shipping tax modes.
      decimal suma_pozycji = 0;
      decimal? vat_min = null;
      decimal? vat_max = null;
      decimal vat_last = 0;

      // Every line except type 2 becomes a product position.
      foreach (var oi in result1.orderItems.Where(oi => oi.type != 2))
      {
        var position = new Broker.BrokerTypes.OrderPosition();
        position.symbol = oi.sku;
        if (this.context.product_id_field == Context.ProductIdField.EAN)
        {
          position.symbol = oi.ean;
        }
        position.type = PositionType.Product;
        position.name = oi.originalName;
        position.Price = new Price();
        position.Price.price_gross = oi.originalPriceWithTax;
        position.Price.vat_rate = oi.tax.GetValueOrDefault();
        // The SKU is kept as external.id even when the symbol is the EAN.
        position.ExtendedProperties["external.id"] = oi.sku;

        vat_last = oi.tax.GetValueOrDefault();
        // A null tax never lowers the minimum or raises the maximum, though a first item without
        // tax leaves them null until a later item has one; GetValueOrDefault then reads null as 0,
        // and vat_last takes 0 for null directly.
        if (vat_min == null || oi.tax < vat_min) vat_min = oi.tax;
        if (vat_max == null || oi.tax > vat_max) vat_max = oi.tax;

        position.Price.FromGrossToNet(2);

        position.quantity = oi.quantity;


        result.Positions.Add(position);
        suma_pozycji += position.quantity * position.Price.price_gross;
      }

      // Type 2 lines become shipping positions, summed into suma_pozycji like products.
      foreach (var oi in result1.orderItems.Where(oi => oi.type == 2))
      {
        var position = new Broker.BrokerTypes.OrderPosition();
        position.type = PositionType.Shipping;
        position.name = oi.originalName;
        position.notes = oi.originalName;
        position.Price = new Price();
        position.Price.price_gross = oi.originalPriceWithTax;
        // The shipping rate comes from the product rates per shipping_tax_mode; e.g. with items at
        // 8 and 23, Highest gives 23, Lowest 8, Last the rate of the final product line, and Fixed
        // the configured deliveryTaxRate. Any other mode leaves the rate unset.
        if (context.shipping_tax_mode == Context.ShippingTaxMode.Highest)
        {
          position.Price.vat_rate = vat_max.GetValueOrDefault();
        }
        if (context.shipping_tax_mode == Context.ShippingTaxMode.Lowest)
        {
          position.Price.vat_rate = vat_min.GetValueOrDefault();
        }
        if (context.shipping_tax_mode == Context.ShippingTaxMode.Last)
        {
          position.Price.vat_rate = vat_last;
        }
        if (context.shipping_tax_mode == Context.ShippingTaxMode.Fixed)
        {
          position.Price.vat_rate = context.deliveryTaxRate;
        }
        position.Price.FromGrossToNet(2);
        position.quantity = oi.quantity;

        result.Positions.Add(position);
        suma_pozycji += position.quantity * position.Price.price_gross;
      }
      // In Carrier mode an order without any shipping line gets a shipping position named after
      // its carrier account, with quantity 1 and no price set, so it adds nothing to suma_pozycji.
      if (!result.Positions.Where(p => p.type == PositionType.Shipping).Any()
        && context.delivery_method_name_source == Context.DeliveryMethodNameSources.Carrier)
      {
        var carrier_account_id = result1.carrierAccount;
        if (carrier_account_id > 0)
        {
          var carrier_account = this.carrier_accounts.Value.Where(c => c.id == result1.carrierAccount).FirstOrDefault();
          if (carrier_account != null)
          {
            var position = new Broker.BrokerTypes.OrderPosition();
            position.type = PositionType.Shipping;
            position.name = carrier_account.name;
            position.notes = carrier_account.name;
            position.Price = new Price();
            if (context.shipping_tax_mode == Context.ShippingTaxMode.Highest)
            {
              position.Price.vat_rate = vat_max.GetValueOrDefault();
            }
            if (context.shipping_tax_mode == Context.ShippingTaxMode.Lowest)
            {
              position.Price.vat_rate = vat_min.GetValueOrDefault();
            }
            if (context.shipping_tax_mode == Context.ShippingTaxMode.Last)
            {
              position.Price.vat_rate = vat_last;
            }
            if (context.shipping_tax_mode == Context.ShippingTaxMode.Fixed)
            {
              position.Price.vat_rate = context.deliveryTaxRate;
            }
            position.quantity = 1;

            result.Positions.Add(position);
          }

        }
      }


      // In Carrier mode the first shipping position takes the carrier account name; one always
      // exists here, since the block above adds it under the same conditions when none was
      // present.
      if (context.delivery_method_name_source == Context.DeliveryMethodNameSources.Carrier)
      {
        var carrier_account_id = result1.carrierAccount;
        if (carrier_account_id > 0)
        {
          var carrier_account = this.carrier_accounts.Value.Where(c => c.id == result1.carrierAccount).FirstOrDefault();
          if (carrier_account != null)
          {
            var position = result.Positions.Where(p => p.type == PositionType.Shipping).FirstOrDefault();
            position.name = carrier_account.name;
            position.notes = carrier_account.name;
          }
        }
      }

      // Whatever part of the order total the positions do not explain becomes an additional cost,
      // e.g. total 110.00 with two items at 40.00 and shipping at 20.00 leaves 10.00. A zero or
      // negative gap adds nothing. Its tax rate follows the same shipping_tax_mode rules as
      // shipping.
      var dodatkowy_koszt = Math.Round(result1.originalAmountTotalWithTax - suma_pozycji, 2);
      if (dodatkowy_koszt > 0)
      {
        var position = new Broker.BrokerTypes.OrderPosition();
        position.type = PositionType.AdditionalCost;
        position.name = "Koszt dodatkowy";
        position.Price = new Price();
        position.Price.price_gross = dodatkowy_koszt;
        if (context.shipping_tax_mode == Context.ShippingTaxMode.Highest)
        {
          position.Price.vat_rate = vat_max.GetValueOrDefault();
        }
        if (context.shipping_tax_mode == Context.ShippingTaxMode.Lowest)
        {
          position.Price.vat_rate = vat_min.GetValueOrDefault();
        }
        if (context.shipping_tax_mode == Context.ShippingTaxMode.Last)
        {
          position.Price.vat_rate = vat_last;
        }
        if (context.shipping_tax_mode == Context.ShippingTaxMode.Fixed)
        {
          position.Price.vat_rate = context.deliveryTaxRate;
        }

        position.Price.FromGrossToNet(2);
        position.quantity = 1;

        result.Positions.Add(position);
      }

      if (result1.orderPayments?.Any() == true)
      {
        // Several payments give their external ids joined by "; ".
        result.payment_id = string.Join("; ", result1.orderPayments.Select(op => op.idExternal));
        result.ExtendedProperties["payment_id"] = result.payment_id ?? "";
      }

      result.ExtendedProperties["idExternal"] = result1.idExternal ?? "";
      result.ExtendedProperties["platformAccountId"] = result1.platformAccountId?.ToString() ?? "";
      result.ExtendedProperties["platformId"] = result1.platformId?.ToString() ?? "";
      result.ExtendedProperties["customerLogin"] = result1.customerLogin ?? "";
      result.ExtendedProperties["type"] = result1.preferences?.type ?? "";
      // Dates are written as yyyy-MM-dd; missing values here become empty strings rather than
      // absent keys.
      result.ExtendedProperties["sendDateMin"] = result1.sendDateMin?.ToString("yyyy-MM-dd") ?? "";
      result.ExtendedProperties["sendDateMax"] = result1.sendDateMax?.ToString("yyyy-MM-dd") ?? "";

      if (all_vat_ids?.Any() == true)
      {
        foreach (var vat_id in all_vat_ids)
        {
          // One property per VAT id entry, its name built from the key formatted with :F.
          result.ExtendedProperties[$"vat_id_{vat_id.Key:F}"] = vat_id.Value;
        }
      }

      // The default source is replaced by the platform key when the order's platform account is
      // found in the platform map.
      result.order_source = manual_order;
      if (result1.platformAccountId != null)
      {
        var platform = this.platforms.Value.Where(p => p.id == result1.platformAccountId).FirstOrDefault();
        if (platform != null)
        {
          result.ExtendedProperties["platformKey"] = platform.key ?? "";
          result.ExtendedProperties["platformName"] = platform.name ?? "";
          result.ExtendedProperties["platformDescription"] = platform.description ?? "";
          result.order_source = platform.key ?? manual_order;
        }
      }

      // Tag names are joined with ", "; an order without tags gets no tags property.
      var order_tags = this.GetOrderTags(sub_id);
      if (order_tags?.Any() == true)
      {
        result.ExtendedProperties["tags"] = string.Join(", ", order_tags.Select(t => t.name));
      }

      // The pickup point is the delivery address's parcelIdExternal, null when there is no
      // delivery address.
      result.pickup_point = result1.addressDelivery?.parcelIdExternal;

      return result;
    }

    /// <summary>
    /// Reads the tags attached to one order; returns null when the response parses to null.
    /// </summary>
    IEnumerable<REST.Types.Orders.GetOrderTagsResult.List> GetOrderTags(string sub_id)
    {
      var json_string = client.GetCommand(MakeUrl("rest/api/orders/" + Uri.EscapeDataString(sub_id) + "/tag/"), null, null);

      var response = JsonConvert.DeserializeObject<REST.Types.Orders.GetOrderTagsResult>(json_string);

      return response?.list;
    }

    /// <summary>
    /// Returns the tracking number of the first shipment listed for the order, fetched with a
    /// second request for its details. Any error, such as a failed request or unreadable JSON, is
    /// swallowed and gives null, so a tracking lookup never stops the order read.
    /// </summary>
    private string GetOrderTrackingNumber(string sub_id)
    {
      string result = null;
      try
      {
        var json_string = client.GetCommand(MakeUrl("rest/api/orders/" + Uri.EscapeDataString(sub_id) + "/shipment/"), null, null);
        var getshipments_result = JsonConvert.DeserializeObject<REST.Types.Orders.GetOrderShipmentsResult>(json_string);
        if (getshipments_result != null && getshipments_result.list?.Any() == true)
        {
          json_string = client.GetCommand(MakeUrl($"rest/api/orders/{Uri.EscapeDataString(sub_id)}/shipment/{getshipments_result.list.FirstOrDefault().id}/"), null, null);
          var getshipment_result = JsonConvert.DeserializeObject<REST.Types.Orders.GetOrderShipmentResult>(json_string);
          result = getshipment_result?.tracking;
        }
      }
      catch { }
      return result;
    }

    /// <summary>
    /// Sets each order to the given status id, one PUT per order, with one result per flag. An id
    /// absent from the status map makes First() throw, which is reported as a failure for that
    /// order only. On success the message is the status name.
    /// </summary>
    public Broker.BrokerTypes.CommandResults SetOrdersStatus(List<OrderStatusFlag> orderStatusFlags)
    {
      var result = new Broker.BrokerTypes.CommandResults();

      foreach (var flag in orderStatusFlags)
      {
        var command_result = new Broker.BrokerTypes.CommandResult();
        command_result.id = flag.order_id;
        command_result.success = true;

        try
        {
          var status = this.order_statuses.Value.Where(os => os.id == flag.status).First();
          command_result.message = status.name;

          var sub_id = string.IsNullOrEmpty(flag.sub_id) ? GetOrderSubId(flag.order_id) : flag.sub_id;
          var request = new UpdateOrderStatusRequest(sub_id, Convert.ToInt32(status.id));

          client.PutCommand(MakeUrl("/rest/api/orders/" + sub_id + "/status/"), null, request, true);
        }
        catch (Exception ex)
        {
          command_result.success = false;
          command_result.message = GetMessage(ex);
        }
        finally
        {
          result.Results.Add(command_result);
        }
      }
      return result;
    }

    /// <summary>
    /// Maps an order address to a Customer; null input gives null. The login fills id, symbol and
    /// notes. The name is split on spaces: the first word is first_name and the rest last_name,
    /// e.g. "A B C" gives "A" and "B C"; a one-word name leaves last_name empty.
    /// </summary>
    Broker.BrokerTypes.Customer GetCustomerObject(REST.Types.Orders.GetOrderResult.Adress addressCustomer, string customer_login)
    {
      if (addressCustomer == null) return null;

      if (addressCustomer.name == null) addressCustomer.name = "";

      var name = addressCustomer.name.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

      var result = new Broker.BrokerTypes.Customer()
      {
        name = addressCustomer.name,
        first_name = name.Count() >= 1 ? name.First() : "",
        last_name = name.Count() >= 2 ? string.Join(" ", name.Skip(1)) : "",
        address = addressCustomer.streetName + " " + addressCustomer.streetNumber,
        postcode = addressCustomer.zipCode,
        city = addressCustomer.city,
        country_iso_code = addressCustomer.country,
        email = addressCustomer.email,
        phone = addressCustomer.phone,
        id = customer_login,
        vat_id = addressCustomer.companyTaxNumber,
        symbol = customer_login,
        notes = customer_login
      };

      // With a company name present, name becomes the company alone (Default), company then person
      // (Nazwa2_Nazwa) or person then company (Nazwa_Nazwa2); any other setting keeps the person
      // name.
      if (!String.IsNullOrWhiteSpace(addressCustomer.companyName))
      {
        if (context.customer_address_name_source == Context.CustomerAddressNameSources.Default)
        {
          result.name = addressCustomer.companyName;
        }
        else if (context.customer_address_name_source == Context.CustomerAddressNameSources.Nazwa2_Nazwa)
        {
          // Replace and Trim tidy the join when one part is empty, e.g. company "X" with an empty
          // name gives "X".
          result.name = (addressCustomer.companyName + " " + addressCustomer.name).Replace("  ", " ").Trim();
        }
        else if (context.customer_address_name_source == Context.CustomerAddressNameSources.Nazwa_Nazwa2)
        {
          result.name = (addressCustomer.name + " " + addressCustomer.companyName).Replace("  ", " ").Trim();
        }
      }

      return result;
    }

    /// <summary>
    /// Unlike the lazy payment map, uses the payment name as both id and name.
    /// </summary>
    public Broker.BrokerTypes.GetPaymentMethodsCommandResult GetPaymentMethods()
    {
      var result = new Broker.BrokerTypes.GetPaymentMethodsCommandResult();

      var json_string = client.GetCommand(MakeUrl("rest/api/orders/payment/map/"), null, null);
      var result1 = JsonConvert.DeserializeObject<REST.Types.Orders.GetPaymentsResult[]>(json_string);

      result.Payments = new List<IdNamePair>(result1.Select(s => new IdNamePair(s.name, s.name)));

      return result;
    }

    /// <summary>
    /// Carrier accounts provide the name matched by SetOrderShippingNumber and the key whose
    /// numeric segment points into the carrier map.
    /// </summary>
    IEnumerable<REST.Types.Orders.GetCarrierAccountsResult> GetCarrierAccounts()
    {
      var json_string = client.GetCommand(MakeUrl("rest/api/orders/carrier-account/map/"), null, null);
      var result = JsonConvert.DeserializeObject<REST.Types.Orders.GetCarrierAccountsResult[]>(json_string);

      return result;
    }

    IEnumerable<REST.Types.Orders.GetCarrierResult> GetCarrier()
    {
      var json_string = client.GetCommand(MakeUrl("rest/api/orders/carrier/map/"), null, null);
      var result = JsonConvert.DeserializeObject<REST.Types.Orders.GetCarrierResult[]>(json_string);

      return result;
    }

    IEnumerable<REST.Types.Platforms.GetPlatformsResult> GetPlatforms()
    {
      var json_string = client.GetCommand(MakeUrl("rest/api/orders/platform/map/"), null, null);
      var result = JsonConvert.DeserializeObject<REST.Types.Platforms.GetPlatformsResult[]>(json_string);

      return result;
    }

    /// <summary>
    /// Creates each product after the whole batch's attributes have been synced to the store. Each
    /// product needs a non-empty symbol not yet used in the store; on success the message is the
    /// new store id, and failures carry the stack trace. local_id must be set, as it is read
    /// outside the try block.
    /// </summary>
    public Broker.BrokerTypes.CommandResults CreateProducts(
      IEnumerable<Broker.BrokerTypes.Product> products)
    {
      var result = new Broker.BrokerTypes.CommandResults();
      this.InitAtributtesCacheAndAddMisingAttributesToStore(products);

      foreach (var product in products)
      {

        var flag = new Broker.BrokerTypes.CommandResult();
        flag.id = product.local_id.Value;
        flag.success = true;

        try
        {
          if (string.IsNullOrEmpty(product.symbol))
            throw new Exception("Pusty symbol produktu");

          // A product is refused if any store product matches its symbol; the message lists the
          // ids found.
          var existing_products = this.GetProductsBySymbol(product.symbol);
          if (existing_products.Any())
            throw new Exception($"Istnieje już produkt o {context.product_id_field:F} = '{product.symbol}' " +
              $"({string.Join(", ", existing_products.Select(p => $"#{p.id}"))})");

          var product_id = this.CreateProduct(product);

          // Attributes are patched after creation because they need the new store id.
          if (product.attributes != null && product.attributes.Count > 0)
          {
            this.UpdateStoreProductAttibutes(product.attributes, product_id);
          }

          flag.message = product_id.ToString();
        }
        catch (Exception ex)
        {
          flag.success = false;
          flag.message = GetMessage(ex);
        }
        finally
        {
          result.Results.Add(flag);
        }
      }
      return result;
    }

    /// <summary>
    /// Lists order statuses with numeric ids turned into strings; also the source of the lazy
    /// order_statuses map.
    /// </summary>
    public Broker.BrokerTypes.GetOrderStatusesCommandResult GetOrderStatuses()
    {
      var result = new Broker.BrokerTypes.GetOrderStatusesCommandResult();

      var json_string = client.GetCommand(MakeUrl("rest/api/orders/status/map/"), null, null);
      var result1 = JsonConvert.DeserializeObject<REST.Types.Orders.GetStatusesResult[]>(json_string);

      result.Statuses = new List<IdNamePair>(result1.Select(s => new IdNamePair(s.id.ToString(), s.name)));

      return result;
    }

    /// <summary>
    /// Uploads each image first and passes the returned uuids, then posts a one-product array and
    /// returns the first id in the response. In EAN mode the symbol is sent as both SKU and EAN;
    /// otherwise the product's own EAN goes with the SKU.
    /// </summary>
    private long CreateProduct(Product product)
    {
      var parameters = new Dictionary<string, object>();

      var media_uuids = new List<string>();
      if (product.images != null && product.images?.Any() == true)
        foreach (var image in product.images)
        {
          var uuid = this.CreateMedia(image, GetImageMimeType(image));
          media_uuids.Add(uuid);
        }

      if (media_uuids.Any())
        parameters["images"] = media_uuids;

      parameters["sku"] = product.symbol;
      if (context.product_id_field == Context.ProductIdField.EAN)
      {
        parameters["ean"] = product.symbol;
      }
      else
      {
        parameters["ean"] = product.ean;
      }
      parameters["name"] = product.name;
      parameters["description"] = product.description ?? "";
      parameters["shortDescription"] = product.short_description ?? "";
      parameters["status"] = product.enabled ? 1 : 0;
      parameters["weight"] = product.weight.GetValueOrDefault();
      // Quantity is truncated to an integer; price defaults to 0 and tax to 23 when the product
      // has no Price.
      parameters["quantity"] = (int)product.quantity.GetValueOrDefault();
      parameters["priceWithTax"] = product.Price?.price_gross ?? 0;
      // The rate is cast to int, so a rate such as 5.5 is sent as 5.
      parameters["tax"] = (int)(product.Price?.vat_rate ?? 23);
      parameters["categories"] = product.categories?.ToArray() ?? Array.Empty<int>();

      var json_string = client.PostCommand(MakeUrl($"rest/api/warehouse/product/"), null, new object[] { parameters }, true);
      var result = JsonConvert.DeserializeObject<REST.Types.Products.CreateResult>(json_string);

      // First() throws if the response lists no product, which CreateProducts then reports as a
      // failure.
      var id = result.products.First().Value;

      return id;
    }

    /// <summary>
    /// Turns a location name into its code. A name found in the cached list, ignoring case, returns
    /// its code. Otherwise a code is made from the upper-cased first letter plus the first free
    /// suffix from 'A' on, checked case-insensitively against cached codes; e.g. "shelf" with SA
    /// taken becomes SB. The location is then created and added to the cache.
    /// </summary>
    private string MapLocation(string location)
    {
      var find = this.locations.Value.Where(l => string.Compare(l.name, location, true) == 0).FirstOrDefault();
      if (find != null)
      {
        return find.code;
      }
      else
      {
        try
        {
          string code;
          char indeks = 'A';
          do
          {
            code = string.Format("{0}{1}", location.Substring(0, 1).ToUpper(), indeks);
            indeks++;
          }
          while (this.locations.Value.Where(l => string.Compare(l.code, code, true) == 0).Any());

          var parameters = new { name = location, code = code };

          var json_string = client.PostCommand(MakeUrl("rest/api/warehouse/location/"), null, new[] { parameters }, true);
          var result = JsonConvert.DeserializeObject<REST.Types.Locations.CreateLocationResult>(json_string);

          locations.Value.Add(new REST.Types.Locations.GetLocationsListResult.Location()
          {
            id = result.locations.FirstOrDefault(),
            name = parameters.name,
            code = parameters.code
          });

          return parameters.code;
        }
        catch (Exception ex)
        {
          // Any failure, including an empty name that Substring cannot take a letter from, is
          // rethrown wrapped with the location name.
          throw new Exception($"Błąd dodawania lokalizacji '{location}'.", ex); ;
        }
      }
    }

    /// <summary>
    /// Message and stack trace joined by CRLF; used for per-item failure messages.
    /// </summary>
    public static string GetMessage(Exception e)
    {
      return e.Message + "\r\n" + e.StackTrace;
    }

    /// <summary>
    /// Chooses between a bulk PATCH of price, quantity and status and a per-product PUT.
    /// Attributes, when asked for, are synced to the store for the whole batch first, and in the
    /// PUT path are then patched for each product after its fields.
    /// </summary>
    public Broker.BrokerTypes.CommandResults UpdateProducts(List<Product> products,
      bool update_name, bool update_desc, bool update_price, bool update_quantity, bool update_images, bool update_categories,
      bool update_weight, bool update_url, bool update_status, bool update_attributes, bool update_short_desc, bool update_ean, bool update_manufacturer)
    {
      var has_location_fields = false;
      try
      {
        // Products with a location in their JSON extended properties force the PUT path, the only
        // one that calls MapLocation; a failure reading those properties leaves the flag false.
        has_location_fields = products.Where(p => p.GetExtendedProperties_Json()?.ContainsKey("location") == true).Any();
      }
      catch { }

      // Precedence matters: | binds tighter than &&, so this reads (price or quantity or status)
      // and no other field and no location. E.g. price together with name gives false and goes
      // through PUT.
      var only_patchable_fields = update_price
        | update_quantity
        | update_status
        && !(
          update_name
          | update_desc
          | update_images
          | update_categories
          | update_weight
          | update_url
          | update_attributes
          | update_short_desc
          | update_ean
          | update_manufacturer
        )
        && !has_location_fields;

      // True when attributes are the only thing to update; the PUT is then skipped and only the
      // attribute patch runs.
      var only_update_attributes = update_attributes
        && !(
          update_price
          | update_quantity
          | update_status
          | update_name
          | update_desc
          | update_images
          | update_categories
          | update_weight
          | update_url
          | update_short_desc
          | update_ean
          | update_manufacturer
        )
        && !has_location_fields;

      if (update_attributes)
      {
        this.InitAtributtesCacheAndAddMisingAttributesToStore(products);
      }

      var result = new Broker.BrokerTypes.CommandResults();

      if (only_patchable_fields)
      {
        result = this.UpdateProducts_PATCH
        (
          products,
          update_price,
          update_quantity,
          update_status
        );
      }
      else
      {
        foreach (var product in products)
        {
          var flag = new Broker.BrokerTypes.CommandResult();
          flag.id = product.local_id.Value;
          flag.success = true;

          try
          {
            if (string.IsNullOrEmpty(product.symbol))
              throw new Exception("Pusty symbol produktu");

            // All store products with the symbol are updated together, and their ids become the
            // success message.
            var product_ids = this.GetProductsBySymbol(product.symbol).Select(x => x.id).ToArray();

            if (!product_ids.Any())
              throw new Exception($"W sklepie nie ma produktu o {context.product_id_field:F} = '{product.symbol}'");

            if (!only_update_attributes)
            {
              this.UpdateProduct_PUT
              (
                product,
                product_ids,
                update_name,
                update_desc,
                update_price,
                update_quantity,
                update_images,
                update_categories,
                update_weight,
                update_url,
                update_status,
                update_short_desc,
                update_ean,
                update_manufacturer
              );
            }

            if (update_attributes && product.attributes != null)
            {
              this.UpdateStoreProductAttibutes(product.attributes, product_ids);
            }
            flag.message = string.Join("; ", product_ids);
          }
          catch (Exception ex)
          {
            flag.success = false;
            flag.message = GetMessage(ex);
          }
          finally
          {
            result.Results.Add(flag);
          }
        }
      }
      return result;
    }

    /// <summary>
    /// Updates price, quantity and status by PATCH in pages of 512 requests. Each local product
    /// yields one request, and so one result, per store product with its symbol; a product with no
    /// match gets a single failure result. Customer-group prices go afterwards as separate POSTs
    /// whose errors are ignored.
    /// </summary>
    private Broker.BrokerTypes.CommandResults UpdateProducts_PATCH(
      List<Broker.BrokerTypes.Product> products,
      bool update_price,
      bool update_quantity,
      bool update_status
      )
    {
      var result = new Broker.BrokerTypes.CommandResults();

      var update_requests = new List<REST.Types.Products.UpdateRequest_PATCH>();
      var ids_map = new Dictionary<long, IEnumerable<long>>();

      var priceGroupUpdates = new List<SetPriceListItemRequest>();

      foreach (var product in products)
      {
        // GetProductsBySymbol returns a list fetched once; Any, the map and the loop below
        // enumerate it again without new requests.
        var existing_product_ids = this.GetProductsBySymbol(product.symbol).Select(p => p.id);

        if (existing_product_ids.Any())
        {
          ids_map[product.local_id.Value] = existing_product_ids;
        }
        else
        {
          result.Results.Add(new CommandResult { id = product.local_id.Value, success = false, message = "W sklepie nie istnieje produkt o takim symbolu" });
        }

        foreach (var existing_product in existing_product_ids)
        {
          var update_request = new REST.Types.Products.UpdateRequest_PATCH();
          update_request.id = existing_product;
          update_request.local_id = product.local_id.Value;

          if (update_price)
          {
            update_request.priceWithTax = product.Price.price_gross;
            // Tax is sent as text with two decimals and a dot, e.g. 23 becomes "23.00" also under
            // cultures that write a comma.
            update_request.tax = product.Price.vat_rate.ToString("N2").Replace(',', '.');

            if (product.ExtendedProperties?.Element("ExtendedPrices")?.Elements("IndividualPrice")?.Any() == true)
            {
              var exdendedPrices = product.ExtendedProperties?.Element("ExtendedPrices")
                ?.Elements("IndividualPrice").Where(p => !String.IsNullOrEmpty(p.Element("customer_group").Value));

              // Each IndividualPrice with a customer_group list yields one request per group id;
              // its price is treated as net and grossed up with the product rate, e.g. 100 at rate
              // 23 gives 123.00.
              var priceProperties = exdendedPrices.SelectMany(p =>

                p.Element("customer_group").Value.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(g => Convert.ToInt32(g)).Select(g => new SetPriceListItemRequest {
                            price = g,
                            customPriceModify = Math.Round(Convert.ToDecimal(p.Element("price").Value) * (product.Price.vat_rate / 100 + 1), 2),
                            product = existing_product,
                            customMode = (int)SetPriceListItemRequest.Modes.@fixed
                        })
                );

              priceGroupUpdates.AddRange(priceProperties);
            }
          }

          if (update_quantity)
          {
            // Quantity is rounded down, e.g. 4.7 becomes 4.
            update_request.quantity = (int)Math.Floor(product.quantity.GetValueOrDefault());
          }

          if (update_status)
          {
            update_request.status = product.enabled ? 1 : 0;
          }

          update_requests.Add(update_request);
        }
      }


      if (update_requests.Any())
      {
        var limit = 512;
        // E.g. 1100 requests give ceil(1100 / 512) = 3 pages holding 512, 512 and 76.
        var pages = (int)Math.Ceiling(1m * update_requests.Count() / limit);
        for (var page = 0; page < pages; page++)
        {
          var updates = update_requests.Skip(page * limit).Take(limit);
          // Results are built before the call as successes listing the matched store ids, and all
          // switched to failed with the exception message if that page's PATCH throws.
          var results = updates.Select(p => new Broker.BrokerTypes.CommandResult() { id = p.local_id, success = true, message = string.Join(", ", ids_map[p.local_id]) ?? "" }).ToList();
          try
          {
            var json_string = client.PatchCommand(MakeUrl($"rest/api/warehouse/product/"), null, updates.ToArray(), true);
          }
          catch (Exception ex)
          {
            results.ForEach(r => { r.success = false; r.message = ex.Message; });
          }
          finally
          {
            result.Results.AddRange(results);
          }

        }
      }

      if (priceGroupUpdates.Any())
      {
        foreach(var priceGroupUpdate in priceGroupUpdates)
        {
          try
          {
            var json_string = client.PostCommand(MakeUrl($"rest/api/warehouse/price-calculated/"), null, priceGroupUpdate, true);
          }
          catch { }
        }
      }

      return result;
    }

    /// <summary>
    /// Sends one PUT holding a field set for every store product id, each including only the fields
    /// whose flag is on. Images are uploaded once and the same uuids go to every id. Throws when
    /// the response reports fewer updates than entries sent; group prices are posted afterwards,
    /// ignoring their errors.
    /// </summary>
    private void UpdateProduct_PUT(Broker.BrokerTypes.Product product, IEnumerable<long> product_ids, bool update_name,
              bool update_desc, bool update_price, bool update_quantity,
              bool update_images, bool update_categories, bool update_weight, bool update_url, bool update_status, bool update_short_desc,
              bool update_ean, bool update_manufacturer)
    {
      var fields = new List<object>();
      var media_uuids = new List<string>();
      var priceGroupUpdates = new List<SetPriceListItemRequest>();
      if (update_images && product.images != null && product.images?.Any() == true)
        foreach (var image in product.images)
        {
          var uuid = this.CreateMedia(image, GetImageMimeType(image));
          media_uuids.Add(uuid);
        }

      foreach (var product_id in product_ids)
      {
        var parameters = new Dictionary<string, object>();
        if (context.product_id_field != Context.ProductIdField.EAN && update_ean)
        {
          parameters["ean"] = product.ean;
        }
        if (update_name)
        {
          parameters["name"] = product.name;
        }
        if (update_desc)
        {
          parameters["description"] = product.description ?? "";
        }
        if (update_short_desc)
        {
          parameters["shortDescription"] = product.short_description ?? "";
        }
        if (update_status)
        {
          parameters["status"] = product.enabled ? 1 : 0;
        }
        if (update_weight)
        {
          parameters["weight"] = product.weight.GetValueOrDefault();
        }
        // Quantity is always present in the body, as null when it is not being updated.
        if (update_quantity)
        {
          parameters["quantity"] = (int)product.quantity.GetValueOrDefault();
        }
        else
        {
          parameters["quantity"] = null;
        }
        // A location in the extended JSON is mapped, and created if needed, for every id whatever
        // the update flags.
        object location = null;
        product.GetExtendedProperties_Json()?.TryGetValue("location", out location);
        if (location?.ToString() != null)
        {
          parameters["location"] = MapLocation(location.ToString());
        }
        if (update_price)
        {
          parameters["priceWithTax"] = product.Price?.price_gross ?? 0;
          parameters["tax"] = (int)(product.Price?.vat_rate ?? 23);

          if (product.ExtendedProperties?.Element("ExtendedPrices")?.Elements("IndividualPrice")?.Any() == true)
          {
            var exdendedPrices = product.ExtendedProperties?.Element("ExtendedPrices")
              ?.Elements("IndividualPrice").Where(p => !String.IsNullOrEmpty(p.Element("customer_group").Value));

            var priceProperties = exdendedPrices.SelectMany(p =>

              p.Element("customer_group").Value.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                  .Select(g => Convert.ToInt32(g)).Select(g => new SetPriceListItemRequest {
                          price = g,
                          customPriceModify = Math.Round(Convert.ToDecimal(p.Element("price").Value) * (product.Price.vat_rate / 100 + 1), 2),
                          product = product_id,
                          customMode = (int)SetPriceListItemRequest.Modes.@fixed
                      })
              );

            priceGroupUpdates.AddRange(priceProperties);
          }
        }
        if (update_categories)
        {
          parameters["categories"] = product.categories?.ToArray() ?? Array.Empty<int>();
        }


        parameters["id"] = product_id;
        if (update_images && product.images != null && product.images?.Any() == true)
          parameters["images"] = media_uuids.ToArray();

        fields.Add(parameters);
      }

      // Each entry carries its own id, so one request covers all products matched by the symbol.
      var json_string = client.PutCommand(MakeUrl($"rest/api/warehouse/product/"), null, fields.ToArray(), true);
      var result = JsonConvert.DeserializeObject<REST.Types.Products.UpdateResult>(json_string);

      // A null response skips this check.
      if (result != null && result.updates < fields.Count)
      {
        throw new Exception($"Nie zaktualizowano wszystkich produktów. Oczekiwano {fields.Count}, zaktualizowano {result.updates}");
      }

      if (priceGroupUpdates.Any())
      {
        foreach (var priceGroupUpdate in priceGroupUpdates)
        {
          try
          {
            json_string = client.PostCommand(this.MakeUrl($"rest/api/warehouse/price-calculated/"), null, priceGroupUpdate, true);
          }
          catch { }
        }
      }
    }

    /// <summary>
    /// Lists the shop's price lists as id and name pairs.
    /// </summary>
    public Broker.BrokerTypes.GetStoresCommandResult GetPriceGroups()
    {
      var result = new Broker.BrokerTypes.GetStoresCommandResult();

      var json_string = client.GetCommand(MakeUrl("rest/api/warehouse/price/"), null, null);
      var result1 = JsonConvert.DeserializeObject<REST.Types.GetPriceListResult>(json_string);

      result.Stores = new List<IdNamePair>(result1.list.Select(p => new IdNamePair(p.id.ToString(), p.name)));

      return result;
    }

    #region Media

    /// <returns>Extension without '.'</returns>
    internal static string GetExtension(string url)
    {
      // Returns the text after the last dot, e.g. "img/photo.JPG" gives "JPG"; no dot or an empty
      // URL gives an empty string. Case is kept, so matching depends on how
      // supported_media_extensions compares.
      if (!string.IsNullOrEmpty(url))
      {
        var lastIndexOfQuestionMark = url.LastIndexOf('.');
        if (lastIndexOfQuestionMark > -1)
          return url.Substring(lastIndexOfQuestionMark).TrimStart('.');
      }

      return string.Empty;
    }

    /// <summary>
    /// Chooses the Content-Type that CreateMedia sends for product images in CreateProduct and
    /// UpdateProduct_PUT.
    /// </summary>
    REST.Types.Media.MimeType GetImageMimeType(byte[] image)
    {
      var result = REST.Types.Media.MimeType.image__jpeg;

      // The first bytes are compared with the PNG signature (0x89 'P' 'N' 'G'); anything
      // else, including images of 10 bytes or fewer, is treated as JPEG.
      if (image.Length > 10)
      {
        if (image[0] == 0x89 && image[1] == 'P' && image[2] == 'N' && image[3] == 'G')
        {
          result = REST.Types.Media.MimeType.image__png;
        }

      }

      return result;
    }
    #endregion

  }
}
