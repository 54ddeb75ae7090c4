/*
 * A configuration collection of StringElement items keyed by their Value. The AddRemoveClearMap
 * type lets configuration add, remove and clear entries. Add throws on a duplicate key, Remove
 * ignores an element that is absent, and the int indexer replaces the element at a position.
 */
using System.Configuration;
using MultiViewTree;

internal sealed class StringElementCollection : ConfigurationElementCollection
{
	public StringElementCollection()
	{
	}

	public override ConfigurationElementCollectionType CollectionType
	{
		get
		{
			return ConfigurationElementCollectionType.AddRemoveClearMap;
		}
	}

	protected override ConfigurationElement CreateNewElement()
	{
		return new StringElement();
	}

	protected override object GetElementKey(ConfigurationElement element)
	{
		return ((StringElement)element).Value;
	}

	new public StringElement this[int index]
	{
		get
		{
			return (StringElement)BaseGet(index);
		}
		// Any element already at the index is removed first, so the new one takes its place rather
		// than shifting the others.
		set
		{
			if (BaseGet(index) != null)
			{
				BaseRemoveAt(index);
			}
			BaseAdd(index, value);
		}
	}

	new public StringElement this[string name]
	{
		get
		{
			return (StringElement)BaseGet(name);
		}
	}

	public int IndexOf(StringElement element)
	{
		return BaseIndexOf(element);
	}

	public void Add(StringElement element)
	{
		// Passing true makes BaseAdd throw when an element with the same Value already exists.
		BaseAdd(element, true);
	}

	public void Remove(StringElement element)
	{
		int index = BaseIndexOf(element);
		if (index >= 0)
		{
			BaseRemoveAt(index);
		}
	}

	public void RemoveAt(int index)
	{
		BaseRemoveAt(index);
	}

	public void Clear()
	{
		BaseClear();
	}
}
