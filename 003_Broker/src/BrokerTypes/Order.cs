using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace Broker.BrokerTypes
{
	/// <summary>
	/// Order with its positions, buyer and delivery data. Discount and shipping-tax methods change
	/// position prices in place and each runs at most once per instance.
	/// </summary>
	public class Order : ICloneable
	{
		public enum DocType
		{
			Paragon,
			Faktura,
			ParagonIFakturaDetaliczna,
			ParagonZNIP
		}

		public enum HashCodeModes
		{
			GetHashCode,
			CRC
		}

		/// <summary>
		/// Process-wide default for ComputeSubIdHashCode when no mode is passed. Switching it
		/// changes the number produced for the same sub_id.
		/// </summary>
		public static HashCodeModes HashCodeMode = HashCodeModes.GetHashCode;

		public class Attachment
		{
			public string url { get; set; }
			public byte[] data { get; set; }
			public string type { get; set; }
			public string name { get; set; }
			public string description { get; set; }
		}

		/// <summary>
		/// Id zamówienia - unikatowe w ramach shopa
		/// </summary>
		public long id { get; set; }
		/// <summary>
		/// Id alternatywne (gdy brak id, np. Amazon, Kaufland)
		/// </summary>
		public string sub_id { get; set; }
		/// <summary>
		/// Dotyczy tylko faktur - id wszystkich zamówień, do której została dodana dostawa
		/// </summary>
		[XmlIgnore]
		public List<long> aggr_orders_ids { get; set; }
		/// <summary>
		/// Data dodania zamówienia
		/// </summary>
		[XmlIgnore]
		public DateTime date { get; set; }

		/// <summary>
		/// Carries date through XML as text. ToString and Convert.ToDateTime both use the current
		/// culture, so writer and reader must share it.
		/// </summary>
		[XmlElement("date")]
		public string _date
		{
			get { return date.ToString(); }
			set { date = Convert.ToDateTime(value); }
		}

		/// <summary>
		/// Numer faktury sprzedaży / zamówienia
		/// </summary>
		public string full_order_number { get; set; }
		/// <summary>
		/// Suma zamówienia
		/// </summary>
		public decimal total { get; set; }
		/// <summary>
		/// Suma zamówienia produktów (wyliczana, nie pobierana z pliku)
		/// </summary>
		public decimal? total_currency { get; set; }
		/// <summary>
		/// Symbol waluty (jeśli nie ma, powinno się ustawiać PLN lub pożądaną)
		/// </summary>
		public string currency { get; set; }
		/// <summary>
		/// Pozycje na fakturze, paragonie itd.
		/// </summary>
		public List<OrderPosition> Positions { get; set; }
		/// <summary>
		/// Uwagi - widoczne na drukowanej fakturze / paragonie
		/// </summary>
		public string notes { get; set; }
		/// <summary>
		/// Uwagi wewnetrzne
		/// </summary>
		public string shop_notes { get; set; }
		/// <summary>
		/// Status zamówienia
		/// </summary>
		public IdNamePair Status { get; set; }

		/// <summary>
		/// Powinien być zawsze podawany, nawet gdy tożsamy z shipping
		/// Dalsze wykorzystania - wyswietlenie wartości na stronie modułu lub w zewnetrznej aplikacji typu  asystent handlarza,
		/// ew. wygenerowanie faktury zakupu w FK pobierając dane z tego handlera
		/// FK modyfikuje, dodaje swoje dodatkowe wielkości w extendedproperties, po ponownym zaciągnieciu z listy zwracanej przez handlera
		/// po awizacji zapłaty BANK_TTRANSFER FK generuje fakturę lub dokument. (uwzględnione w module?) 
		/// payment_method w order musi być ujęte i obsłużone w konfiguracji dla ewentualnego wystawienia do paragonu z NIP - dla tego jest też kolumna payment_method w shops_config
		/// </summary>
		public Customer CustomerPayment { get; set; }
		/// <summary>
		/// Dane wysyłkowe
		/// </summary>
		public Customer CustomerShipping { get; set; }

		/// <summary>
		/// Faktura musi być wystawiona (AddInvoices)
		/// </summary>
		public bool want_invoice
		{
			get { return _want_invoice; }
			set
			{
				_want_invoice = value;
				// Setting want_invoice overwrites DocumentType, so assign DocumentType after
				// want_invoice when another DocType is wanted.
				DocumentType = value ? DocType.Faktura : DocType.Paragon;
			}
		}

		[JsonIgnore, XmlIgnore]
		private bool _want_invoice = false;

		/// <summary>
		/// Magazynu z którego wysłano zamówienie
		/// </summary>
		public int stock_id { get; set; }
		/// <summary>
		/// Metoda płatności
		/// Lista musi być zwróconaz handlera getPaymentMethods(). Na podstawie Id np. zmiana formy płatności w dokumentach
		/// </summary>
		public string payment_method { get; set; }
		/// <summary>
		/// Id zamówienia, którego identyfikatorem może być string, a nie liczba. 
		/// Używane zamiast pola id, gdy pole id nie istnieje
		/// </summary>
		public string external_order_id { get; set; }
		/// <summary>
		/// Obecnie NULL i nie używamy
		/// </summary>
		public string order_source_id { get; set; }
		/// <summary>
		/// Obecnie brak, gdy pojawi się ustalamy sposób określania. Wykorzystywanane przy generowaniu dokumentów (dla różnych sklepów wystawiane jest inne serno_fk, kasy itp.)
		/// </summary>
		public string store_id { get; set; }
		/// <summary>
		/// Obecnie brak, gdy pojawi się ustalamy sposób określania. Wykorzystywanane przy generowaniu dokumentów (dla różnych sklepów wystawiane jest inne serno_fk itp.)
		/// </summary>
		public string order_source { get; set; }
		/// <summary>
		/// Rabat na całe zamówienie, gdy nie ma możliwości zapisania kwot rabatu przy pozycjach
		/// Wartość brutto rabatu
		/// </summary>
		public decimal? total_discount { get; set; }
		/// <summary>
		/// WYdruki, pliki powiązane z zamówieniem - potwierdzenia odbioru, załączniki, regulaminy do druku itd.
		/// </summary>
		public List<Attachment> attachments { get; set; }
		/// <summary>
		/// Czy rabat został juz zastosowany do zamówienia
		/// </summary>
		[XmlIgnore]
		private bool discount_applied { get; set; }
		/// <summary>
		/// Czy podatek jest dystrybuowany
		/// </summary>
		[XmlIgnore]
		private bool shipping_tax_distributed { get; set; }
		/// <summary>
		/// Numer kodu przesyłki / listu przewozowego. Po wysyłce zwracamy to pole z handlera w command state,
		/// wykorzystywane przez FK przy wystawaniu FV PRO FORMA, albo KP
		/// </summary>
		public string tracking_number { get; set; }
		/// <summary>
		/// Id transakcji. Przewidywane wykorzystanie przez handler przy potwierdzeniu transakcji, w zwracanej zwrotnie w formie pola payment_id
		/// </summary>
		public string payment_id { get; set; }
		/// <summary>
		/// Punkt odbioru zamówienia sklepu z których należy odebrać zamówienie broker payment->state
		/// wykorzystane przez FK
		/// </summary>
		public string pickup_point { get; set; }
		/// <summary>
		/// Wartości wpłacona. tylko jako potwierdzenie transakcji kwoty, na podstawie wartości generowana kasa lub BANK_TRANSFER. Jezeli nie podana FK przyjmuje total
		/// </summary>
		public decimal? payment_amount { get; set; }
		/// <summary>
		/// Data wpłaty za zamówienie
		/// </summary>
		public DateTime? payment_date { get; set; }
		/// <summary>
		/// Mode podatku w zamówieniu. Gdzie stosowane jest : w dokumentach nagłówek które tryby i EU, free_tax_non_eu
		/// produkty services i goods ustala się na podstawie kat podatku dla form wysyłki
		/// </summary>
		public string tax_mode { get; set; }
		/// <summary>
		/// Dodatkowe parametry, które powinny zostać zwrócone do ERP wykorzystywane w pluginach jak np. RD, Print, ExtFields
		/// Wykorzystywane przez wyzej wymienione plugs
		/// </summary>
		[XmlIgnore]
		public Dictionary<string, object> ExtendedProperties { get; set; }

		/// <summary>
		/// Shallow copy: Positions, customers, attachments and ExtendedProperties stay shared with
		/// the original.
		/// </summary>
		public object Clone()
		{
			return MemberwiseClone();
		}

		public string ExtendedProperties_Json { get; set; }
		/// <summary>
		/// Mozliwosc manualnego dodania wartosci pobraniowych, chociaz typ przesylki nie ujmuje pobrania
		/// </summary>
		public bool? COD { get; set; }

		[JsonIgnore, XmlIgnore]
		public DocType DocumentType { get; set; }

		/// <summary>
		/// Packs two UTF-16 chars into one int. On little-endian c0 fills the low 16 bits,
		/// otherwise the high ones.
		/// </summary>
		internal static int aj(char c0, char c1)
		{
			if (BitConverter.IsLittleEndian) return (int)c0 | c1 << 16;
			else return (c0 << 16) | (int)c1;
		}

		/// <summary>
		/// With no mode the static HashCodeMode applies. GetHashCode mode gives an int widened to
		/// long and returns 0 for null. Any other mode value throws.
		/// </summary>
		public static long ComputeSubIdHashCode(string sub_id, HashCodeModes? mode = null)
		{
			if (!mode.HasValue)
			{
				mode = HashCodeMode;
			}
			switch (mode)
			{
				case HashCodeModes.GetHashCode:
					return GetLegacyHashCode(sub_id);
				case HashCodeModes.CRC:
					// Encoding.Default is the machine's ANSI code page, so the CRC can differ
					// between machines for non-ASCII text.
					var arr = Encoding.Default.GetBytes(sub_id);
					return CRC32.Get(arr);
			}
			throw new ArgumentOutOfRangeException("HashCodeMode");
		}

		/// <summary>
		/// Fixed algorithm, independent of the runtime's string hashing. The result depends only on
		/// the text and, through aj, on byte order.
		/// </summary>
		private static int GetLegacyHashCode(string text)
		{
			if (text == null)
				return 0;

			// Shifts, additions and the final multiply are meant to wrap on overflow.
			unchecked
			{
				int num1 = 352654597;
				int num2 = num1;
				int index = 0;
				int length = text.Length;
				// Consumes four chars per pass, two into each accumulator. For length 7 there is
				// one pass, then the 3-char tail below.
				while (true)
				{
					if (length >= 4)
						length -= 4;
					else
						break;

					num1 = (num1 << 5) + num1 + (num1 >> 27) ^ aj(text[index], text[index + 1]);
					num2 = (num2 << 5) + num2 + (num2 >> 27) ^ aj(text[index + 2], text[index + 3]);

					index += 4;
				}
				// The tail of 1–3 chars is padded with '\0' to fill a pair.
				if (length == 3)
				{
					num1 = (num1 << 5) + num1 + (num1 >> 27) ^ aj(text[index], text[index + 1]);
					var c = text[index + 2];

					num2 = (num2 << 5) + num2 + (num2 >> 27) ^ aj(c, '\0');
				}
				else if (length == 2)
				{
					var c = text[index];
					var c1 = text[index + 1];
					num1 = (num1 << 5) + num1 + (num1 >> 27) ^ aj(c, c1);
				}
				else if (length == 1)
				{
					var c = text[index];
					num1 = (num1 << 5) + num1 + (num1 >> 27) ^ aj(c, '\0');
				}


				// Both accumulators fold into one int, and overflow wraps here too.
				return num1 + num2 * 1566083941;
			}
		}


		/// <summary>
		/// Collections start empty so callers can add without null checks. Currency defaults to
		/// PLN.
		/// </summary>
		public Order()
		{
			currency = "PLN";
			Positions = new List<OrderPosition>();
			discount_applied = false;
			aggr_orders_ids = new List<long>();
			ExtendedProperties = new Dictionary<string, object>();
		}

		/// <summary>
		/// Zwraca informacje czy zamówienie zostało zrealizowane w walucie innej niż PLN
		/// </summary>
		/// <returns></returns>
		public bool IsCurrency()
		{
			// Requires a non-null currency, since ToLower runs before the whitespace check. Empty
			// or whitespace counts as PLN.
			return currency.ToLower() != "pln" && currency.ToLower() != "zł" && !String.IsNullOrWhiteSpace(currency);
		}

		/// <summary>
		/// Both ids give "ABC-1 (42)". id 0 is treated as absent.
		/// </summary>
		public string GetFormattedNumber()
		{
			if (!String.IsNullOrWhiteSpace(sub_id))
				if (id != 0)
					return String.Format("{0} ({1})", sub_id, id);
				else
					return sub_id;
			else
				return id.ToString();
		}

		/// <summary>
		/// Walks backwards so RemoveAt does not shift entries not yet visited. Only Product
		/// positions under 0.01 gross are removed.
		/// </summary>
		public void RemoveZeroValueItems()
		{
			if (Positions?.Any() == true)
			{
				var i = Positions.Count;
				while (i-- > 0)
				{
					if (Positions[i].Price.price_gross < new decimal(0.01) && Positions[i].type == OrderPosition.PositionType.Product)
						Positions.RemoveAt(i);
				}
			}
		}
		/// <summary>
		/// value is per unit. Each zero-priced product gets value × quantity, taken from a donor
		/// position so the order total is unchanged. Example: value 2 and quantity 3 move 6, so a
		/// donor of quantity 2 loses 3 per unit. The donor may be of any type, including shipping.
		/// </summary>
		public void IncludeZeroValueItems(decimal value, bool brutto)
		{
			if (Positions == null || !Positions.Any()) return;
			if (value <= 0) return;

			OrderPosition prev_op = null;

			foreach (var op in Positions.Where(op => op.type == OrderPosition.PositionType.Product && op.quantity > 0))
			{
				if (op.Price.price_gross < 0.01M)
				{
					var value_to_include = value * op.quantity;

					var x = Positions.Where(o => o.Price.price_gross * o.quantity - value_to_include > 0 && o.quantity > 0).OrderByDescending(o => o.Price.price_gross)
						.FirstOrDefault();

					// The last priced product seen wins over the global pick when its line total
					// still covers the amount.
					if (prev_op != null && prev_op.Price.price_gross * prev_op.quantity - value_to_include > 0)
					{
						x = prev_op;
					}

					if (x != null)
					{

						op.OriginalPrice = null;
						if (brutto)
						{
							op.Price.price_gross = value_to_include / op.quantity;
							op.Price.FromGrossToNet();

							x.Price.price_gross -= value_to_include / x.quantity;
							x.Price.FromGrossToNet();

						}
						else
						{
							op.Price.price_net = value_to_include / op.quantity;
							op.Price.FromNetToGross();

							x.Price.price_net -= value_to_include / x.quantity;
							x.Price.FromNetToGross();

						}
					}
				}
				else
				{
					prev_op = op;
				}
			}
		}
		/// <summary>
		/// Stosuje rabat do czegokolwiek, nazwa ze starej wersji
		/// </summary>
		public void ApplyDiscount()
		{
			ApplyDiscount(false);
		}
		/// <summary>
		/// Wylicza rabat na prodkty od ceny przesyłki, razem z przesyłką jeżeli false
		/// </summary>
		/// <param name="only_products"></param>
		public void ApplyDiscount(bool only_products)
		{
			// The flag is set before the zero check, so a call with no discount also blocks later
			// calls.
			if (discount_applied)
				return;

			discount_applied = true;

			if (total_discount == null || total_discount == 0)
				return;

			// Lazy query, re-run on every enumeration. Without only_products, shipping is
			// discounted as well.
			var positions = only_products ? Positions.Where(p => p.type == OrderPosition.PositionType.Product) : Positions;

			var total_value = Math.Round(positions.Sum(p => p.Price.price_gross * p.quantity), 2);
			if (only_products)
			{
				total_value = Math.Round(positions.Sum(p => p.Price.price_gross * p.quantity), 2);
			}

			if (total_value == total_discount || total_value == 0)
			{
				return;
			}

			if (positions.Count() < 1)
			//jesli na zamówieniu tylko przesyłka i ma ona wartość 0, potraktuj wartość rabatu jako wartość przesyłki z rabatem
			{
				total_value = (decimal)total_discount;
			}
			else
			//na zamówieniu są pozycje rabatu
			{
				// total_discount is the gross amount to subtract. Example: lines worth 200 with
				// discount 20 give 0.1, so 50 becomes 45. No unit price drops below 0.01.
				decimal discount_percent = (decimal)total_discount / total_value;
				decimal discounted_total = 0;

				foreach (var position in positions)
				{
					decimal position_new_price = position.Price.price_gross - Math.Round(position.Price.price_gross * discount_percent, 2);

					if (position_new_price < new decimal(0.01))
					{
						position_new_price = new decimal(0.01);
					}

					position.Price.price_gross = position_new_price;
					position.Price.FromGrossToNet();

					discounted_total += position.Price.price_gross * position.quantity;
				}

				//iteruj do czasu gdy wartość rabatu pokrywa się z wartością pozycji różnicą nie wyższą niż 0,01 - zabezpieczenie przed niedogodnościami zaokrągleń.
				for (int quantum = 0; quantum < 5; quantum++)
				{
					// Remaining gap to total_value − total_discount, corrected in at most five
					// passes and stopping under 0.01.
					var difference = total_value - (decimal)total_discount - discounted_total;

					if (Math.Abs(difference) < new decimal(0.01))
						break;

					// The whole gap goes to the first eligible position, rounded per unit. With a
					// gap of 0.02 and quantity 3, 0.01 is added per unit (0.03 in all) and the
					// remainder is left for the next pass.
					foreach (var position in positions)
					{
						if (position.quantity == 0)
							continue;

						var change = Math.Round(difference / position.quantity, 2);

						if (position.Price.price_gross <= change)
							continue;

						position.Price.price_gross = position.Price.price_gross + change;
						position.Price.FromGrossToNet();

						discounted_total += change * position.quantity;
						difference = 0;

						break;
					}

					if (Math.Abs(difference) > new decimal(0.01) && positions.Count() > 0)
					{
						difference = difference / positions.Count();

						foreach (var position in positions)
						{
							if (position.quantity == 0)
								continue;

							var change = Math.Round(difference / position.quantity, 2);

							if (position.Price.price_gross <= change)
								continue;

							position.Price.price_gross = position.Price.price_gross + Math.Round(change, 2);
							position.Price.FromGrossToNet();

							discounted_total += change * position.quantity;
							difference = 0;
							break;
						}
					}
				}

				if (payment_amount == total)
				{
					payment_amount = total - total_discount;
				}
			}
		}
		/// <summary>
		/// Robi dystrybucje podatku od wysylki, po wartosci zamowienia (wraz z rabatami), dodajac dodatkowe pozycje na zamowienie z przesyłką dla kazdej unikalnej wartości podatku od przesyłki
		/// </summary>
		public void DistributeShippingTax(bool add_to_existing_items)
		{
			// Runs once per instance. The flag is set before the early returns.
			if (shipping_tax_distributed) return;
			shipping_tax_distributed = true;

			// Only the first shipping position is split and removed.
			var shipping_item = Positions.Where(p => p.type == OrderPosition.PositionType.Shipping).FirstOrDefault();
			if (shipping_item == null) return;

			if (shipping_item.Price.price_gross <= new decimal(0.01)) return;

			if (!Positions.Where(p => p.type != OrderPosition.PositionType.Shipping).Any()) return;

			var shipping_cost = shipping_item.Price.price_gross;

			// Gross line totals per VAT rate. Example: 23% → 100 and 8% → 50 split shipping 15
			// into 10 and 5.
			var tax_table = new Dictionary<decimal, decimal>();
			foreach (var product in Positions)
			{
				if (product.type == OrderPosition.PositionType.Shipping)
					continue;

				var tax = product.Price.vat_rate;
				if (!tax_table.ContainsKey(tax)) tax_table[tax] = 0;
				tax_table[tax] += product.Price.price_gross * product.quantity;
			}

			var x = tax_table.Sum((tt) => tt.Value);
			if (x <= 0) return;

			decimal diff = 0;
			foreach (var tax_item in tax_table.OrderByDescending((tt) => tt.Value))
			{
				// Folds shipping into each product's price by that product's share of all goods,
				// rounded per unit.
				if (add_to_existing_items)
				{
					var products = Positions.Where(p => p.type != OrderPosition.PositionType.Shipping && p.Price.vat_rate == tax_item.Key);
					foreach (var p in products)
					{
						if (p.quantity == 0) continue;
						var x1 = products.Sum(pp => pp.Price.price_gross * pp.quantity);
						if (x1 == 0)
							continue;

						var x2 = tax_item.Value / x * (p.Price.price_gross * p.quantity / x1);
						p.Price.price_gross += (Math.Round(shipping_cost * x2 / p.quantity, 2));
						p.Price.FromGrossToNet();
						p.OriginalPrice = null;
					}

				}
				else
				{
					// One cloned shipping line per rate, with the price rounded to 0.01. The
					// rounding remainders gather in diff.
					var tax_shipping = (OrderPosition)shipping_item.Clone();

					var x2 = tax_item.Value / x;
					var x3 = Math.Round(shipping_cost * x2, 2);

					diff += (shipping_cost * x2 - x3);

					tax_shipping.OriginalPrice = null;
					tax_shipping.Price = new Price();
					tax_shipping.Price.vat_rate = tax_item.Key;
					tax_shipping.Price.price_gross = x3;
					tax_shipping.Price.FromGrossToNet();

					Positions.Add(tax_shipping);
				}
			}
			// Removed only after the split lines exist, because they are cloned from it.
			Positions.Remove(shipping_item);
			// x becomes the expected goods total once shipping is included.
			if (add_to_existing_items) x += shipping_cost;
			else
			{
				if (Math.Abs(diff) >= new decimal(0.01))
				{
					// The summed remainder goes to the split shipping line with the lowest rate.
					var cheapest_shipping = Positions.Where(p => p.type == OrderPosition.PositionType.Shipping && p.Price.vat_rate == tax_table.Keys.Min()).FirstOrDefault();

					if (cheapest_shipping != null)
					{
						cheapest_shipping.Price.price_gross += diff;
						cheapest_shipping.Price.FromGrossToNet();
					}
				}
			}

			// Remaining gap between the expected and actual goods totals. It goes to the largest
			// shipping line, else to a product with quantity 1, else to the largest product.
			var y = x - Positions.Where(p => p.type != OrderPosition.PositionType.Shipping).Sum(p => p.Price.price_gross * p.quantity);

			if (Math.Abs(y) >= new decimal(0.01))
			{
				OrderPosition pos = Positions
					.Where(p => p.type == OrderPosition.PositionType.Shipping)
					.OrderByDescending(p => p.Price.price_gross)
					.FirstOrDefault();

				if (pos == null)
				{
					pos = Positions
					.Where(p => p.type != OrderPosition.PositionType.Shipping && p.quantity == 1)
					.OrderByDescending(p => p.Price.price_gross)
					.FirstOrDefault();

					if (pos == null)
					{
						pos = Positions.Where(p => p.type != OrderPosition.PositionType.Shipping)
						.OrderByDescending(p => p.Price.price_gross)
						.FirstOrDefault();
					}
				}

				// pos is non-null: non-shipping positions exist, as checked earlier. The
				// correction is skipped if it would bring the unit price under 0.01.
				decimal quantity = pos.quantity;
				if (quantity != 0)
				{
					if ((pos.Price.price_gross + y) / quantity >= new decimal(0.01))
					{
						pos.Price.price_gross += Math.Round(y / quantity, 2);
					}
				}
			}
		}

		/// <summary>
		/// Replaces each "{key}" ordinally with its value. A null value becomes empty text.
		/// </summary>
		public string ReplaceOrderTags(string text)
		{
			var new_text = text;
			if (ExtendedProperties?.Any() == true)
				foreach (var kvp in ExtendedProperties)
				{
					new_text = new_text.Replace("{" + kvp.Key + "}", kvp.Value?.ToString() ?? "");
				}

			return new_text;

		}

		/// <summary>
		/// An explicit COD wins. Otherwise the first shipping name is searched. "COD" must be a
		/// whole space-separated word, so "Kurier COD" matches and "Kurier-COD" does not.
		/// </summary>
		public bool IsCashOnDelivery()
		{
			if (COD != null)
				return COD == true;
			var shipping_name = Positions.Where(p => p.type == OrderPosition.PositionType.Shipping)
				.FirstOrDefault()?.name ?? "";

			return shipping_name.IndexOf("pobrani", StringComparison.CurrentCultureIgnoreCase) >= 0 ||
				shipping_name.IndexOf("przy odbiorze", StringComparison.CurrentCulture) >= 0 ||
				shipping_name.IndexOf("cash on delivery", StringComparison.CurrentCultureIgnoreCase) >= 0 ||
				shipping_name.IndexOf("Barzahlung bei Lieferung", StringComparison.CurrentCultureIgnoreCase) >= 0 ||
				shipping_name.Split(' ').Contains("COD", StringComparer.CurrentCultureIgnoreCase);
		}

		/// <summary>
		/// Groups by symbol, name, notes and gross price. The first of each group keeps the summed
		/// quantity, and the rest are dropped with their other fields.
		/// </summary>
		public void MergePositions()
		{
			var new_positions = new List<OrderPosition>();
			foreach (var g in Positions.GroupBy(p => new { p.symbol, p.name, p.notes, p.Price?.price_gross }))
			{
				var first = g.First();
				first.quantity = g.Sum(p => p.quantity);
				new_positions.Add(first);
			}
			Positions = new_positions;

		}
	}
}
