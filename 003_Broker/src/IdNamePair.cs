/*
 * An id/name pair whose identity is its id alone: ==, both Equals overloads, GetHashCode and
 * CompareTo look only at id, so pairs with the same id and different names are equal. ToString and
 * Parse convert to and from "id - name" text using separator.
 */
using Broker;
using System;
using System.Linq;
using System.Collections.Generic;

public class IdNamePair : IComparable, IEquatable<IdNamePair>
{
	public static bool operator ==(IdNamePair a, IdNamePair b)
	{
		return a?.id == b?.id;
	}

	/// <summary>
	/// Removing object comparition
	/// https://docs.microsoft.com/en-us/dotnet/csharp/language-reference/operators/equality#operator-
	/// </summary>
	public static bool operator !=(IdNamePair a, IdNamePair b) => !(a == b);
		
	public string id { get; set; }

	public string name { get; set; }

	public const string separator = " - ";

    public IdNamePair()
    {
    }

    public IdNamePair(string id, string name)
    {
        this.id = id;
        this.name = name;
    }

    public override bool Equals(object obj)
    {
        if (obj is IdNamePair && obj != null)
        {
			var other_id_name_pair = obj as IdNamePair;
			return this.id == other_id_name_pair.id;
        }
        else
        {
            return base.Equals(obj);
        }
    }

    public override string ToString()
    {
		// Do not repeat
		return string.Compare(id, name) == 0 || string.IsNullOrEmpty(name) ? (id ?? "") : $"{id}{separator}{name}";
	}

    public static IdNamePair Parse(string text)
    {
        // Splitting happens on every separator, but the pieces after the first are rejoined: "5 -
        // Red - Big" gives id "5" and name "Red - Big", and text without a separator gives an
        // empty name.
        var splitted = text.Split(new string[] { separator }, StringSplitOptions.None);
        return new IdNamePair(splitted.FirstOrDefault() ?? "", string.Join(separator, splitted.Skip(1)));
    }

    public int CompareTo(object obj)
    {
        // Anything that is not an IdNamePair compares as 0; a pair whose own id is null throws.
        if (obj is IdNamePair)
        {
			if(obj != null)
			{ 
				return id.CompareTo(((IdNamePair)obj).id);
			}
        }
        return 0;
    }

	public bool Equals(IdNamePair other)
	{
		return other != null && this.id == other.id;
	}

	public override int GetHashCode()
	{
		var hashCode = 1877310944;
		hashCode = hashCode + EqualityComparer<string>.Default.GetHashCode(id);
		return hashCode;
	}
}
