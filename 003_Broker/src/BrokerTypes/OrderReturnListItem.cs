using System;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Broker.BrokerTypes
{
	/// <summary>
	/// ID wersja na RD FK
	/// </summary>
	public sealed class RemoteOrSubId : IEquatable<long>, IEquatable<Int32>, IEquatable<string>, IEquatable<RemoteOrSubId>, IComparable<RemoteOrSubId>, IComparable
	{
		private const string ValidationMessage = "Błędny parametr utworzenia ID";
		private const string InvalidRemoteIdToIntIdMessage = "Id wieksze od typu int";

		/// <summary>
		/// Id zdalne, używane do łączenia z zdalnym API
		/// </summary>
		public readonly Int64 remote_id;

		/// <summary>
		/// Id tekstowe pomocnicze, gdy nie ma remote_id, nie podajemy jednocześnie obu id
		/// </summary>
		public readonly string sub_id;

		/// <summary>
		/// Exactly one id is set: remote_id non-zero, or sub_id non-blank. remote_id 0 marks the
		/// sub_id form.
		/// </summary>
		private RemoteOrSubId()
		{ }
		public RemoteOrSubId(long remote_id)
		{
			// Zero is rejected because it marks the sub_id form.
			if (remote_id == 0) throw new ArgumentException("Błędny parametr utworzenia ID long id");
			else this.remote_id = remote_id;
		}
		public RemoteOrSubId(string sub_id)
		{
			if (string.IsNullOrWhiteSpace(sub_id)) throw new ArgumentException("Błędny parametr utworzenia ID string id");
			else this.sub_id = sub_id;
		}

		public override bool Equals(object obj) => obj is RemoteOrSubId remoteOrSubId ? Equals(remoteOrSubId) : false;
		public override int GetHashCode() => IdAsLong().GetHashCode();
		public override string ToString() => remote_id != 0 ? $"{remote_id}" : sub_id;
		public object Id() => remote_id != 0 ? (object)remote_id : sub_id;
		/// <summary>
		/// The sub_id form compares by string.GetHashCode. Two different sub_ids with the same hash
		/// are equal, and so is a remote_id that matches such a hash.
		/// </summary>
		public long IdAsLong() => remote_id != 0 ? remote_id : sub_id.GetHashCode();
		public int? RemoteIdAsInt()
		{
			// Only values above Int32.MaxValue throw. The sub_id form gives null.
			if (remote_id > Int32.MaxValue)
				throw new InvalidOperationException(InvalidRemoteIdToIntIdMessage);
			return remote_id != 0 ? (int)remote_id : (int?)null;
		}

		public bool Equals(long other) => remote_id == other;
		public bool Equals(int other) => remote_id.Equals((Int64)other);
		/// <summary>
		/// Case-insensitive, unlike equality between two instances, which compares hashes.
		/// </summary>
		public bool Equals(string other) => string.Equals(other, sub_id, StringComparison.OrdinalIgnoreCase);
		public bool Equals(RemoteOrSubId other) => this == null ? (other == null) : IdAsLong() == other.IdAsLong();
		public int CompareTo(RemoteOrSubId other)
		{
			return other is null ? 1 : IdAsLong().CompareTo(other.IdAsLong());
		}
		public int CompareTo(object obj)
		{
			// Any other object type compares as equal (0).
			return obj is RemoteOrSubId id ? CompareTo(id) : 0;
		}
		/// <summary>
		/// Null checks come first, so Equals is only called on a non-null left side.
		/// </summary>
		public static bool operator ==(RemoteOrSubId left, RemoteOrSubId right) => right is null ? left is null : left is null ? right is null : left.Equals(right);
		public static bool operator !=(RemoteOrSubId left, RemoteOrSubId right) => !(left == right);

	}
	public class OrderReturnListItem
	{
		public string customer_name;
		/// <summary>
		/// Id zamówienia - numeryczne
		/// Tekstowe _id używane w Amazon, Kaufland, ale handler 
		/// okresla sam, które jest używane
		/// </summary>
		public RemoteOrSubId order_id { get; set; }
		/// <summary>
		/// np. numer z etykiety amazon customer returns
		/// używaj z order_id
		/// </summary>
		public string OrderReturnNumber { get; set; }
		/// <summary>
		/// Id zwrotu, handler określa co ma być rozpoznawane
		/// </summary>
		public RemoteOrSubId return_id { get; set; }

		/// <summary>
		/// Data dodania zamówienia
		/// </summary>
		[XmlIgnore]
		public DateTime date { get; set; }
		/// <summary>
		/// Same culture rule as Order._date: both sides must parse dates alike.
		/// </summary>
		[XmlElement("date")]
		public string _date
		{
			get { return date.ToString(); }
			set { date = Convert.ToDateTime(value); }
		}
		/// <summary>
		/// NET
		/// </summary>
		public decimal total { get; set; }
		/// <summary>
		/// python set positive value
		/// </summary>
		public decimal? total_currency { get; set; }
		public string currency { get; set; }
		/// <summary>
		/// Status zamówienia
		/// </summary>
		public IdNamePair Status { get; set; }
		public string document { get; set; }
		public long? local_id { get; set; }//py->bool
		public bool imported { get; set; }

		public override string ToString()
		{
			// One Replace pass: two spaces left by an empty field become one, but three become
			// two.
			return $"{order_id} {return_id} {date} {total} {customer_name} {document}".Replace("  ", " ").Trim();
		}
	}
}
