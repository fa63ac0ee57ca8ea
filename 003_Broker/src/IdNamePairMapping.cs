/*
 * A list of key/value IdNamePair mappings looked up by key id. Contains matches ids
 * case-insensitively. GetValue first tries an exact ordinal match and then falls back to the first
 * case-insensitive one, so with keys "ab" and "AB", looking up "AB" returns the second item's
 * value.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class IdNamePairMapping
{
    public IdNamePairMapping()
    {
        Items = new List<IdNamePairMappingItem>();
    }

    public List<IdNamePairMappingItem> Items { get; set; }

    public class IdNamePairMappingItem
    {
        public IdNamePairMappingItem()
        {
        }

        public IdNamePairMappingItem(IdNamePair key, IdNamePair value)
        {
            this.key = key;
            this.value = value;
        }

        public IdNamePair key { get; set; }

        public IdNamePair value { get; set; }
    }

    public bool Contains(IdNamePair item)
    {
        return Contains(item.id);
    }

    public bool Contains(string id)
    {
        return Items.Where(i => String.Compare(i.key.id, id, true) == 0).Any();
    }

    public IdNamePair GetValue(IdNamePair item)
    {
        return GetValue(item.id);
    }

    public IdNamePair GetValue(string id)
    {
        // Find exact match 
        var v = Items.Where(i => i.key.id == id).FirstOrDefault()?.value;

        if (v == null)
        {
            // Otherwise, return first metching ignoring case
            v = Items.Where(i => String.Compare(i.key.id, id, true) == 0).FirstOrDefault()?.value;
        }

        // Null when no key matches.
        return v;
    }

    public void RemoveEmptyItems()
    {
        // Drops items whose key or value is null; the lookups above read i.key.id, so an item with
        // a null key makes them throw.
        Items = Items.Where(i => i.key != null && i.value != null).ToList();
    }
}
