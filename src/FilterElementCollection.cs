using System.Configuration;
using System.Reflection;

using MultiViewTree.Configuration;

/// <summary>
/// Implements a strongly typed configuration element collection.
/// Represents &lt;filter&gt; elements in the &lt;filters&gt; section.
/// </summary>
internal sealed class FilterElementCollection : ConfigurationElementCollection
{
	// See the base class.
	public override ConfigurationElementCollectionType CollectionType
	{
		get
		{
			// With an add/remove/clear map, the saved filters can add, remove or clear entries
			// inherited from a parent configuration level.
			return ConfigurationElementCollectionType.AddRemoveClearMap;
		}
	}
	
	// See the base class.
	protected override ConfigurationElement CreateNewElement()
	{
		return new FilterElement();
	}

	// See the base class.
	protected override object GetElementKey(ConfigurationElement element)
	{
		// The filter name is the key, so two filters with the same name cannot both be kept; the
		// later one takes the name.
		return ((FilterElement)element).Name;
	}

	new public FilterElement this [int index]
	{
		get { return (FilterElement)BaseGet(index); }
		set
		{
			// Assigning at an index replaces whatever is already there rather than shifting it
			// down.
			if (BaseGet(index) != null)
				BaseRemoveAt(index);
			BaseAdd(index, value);
		}
	}

	new public FilterElement this [string name]
	{
		get { return (FilterElement)BaseGet(name); }
	}

	public int IndexOf(FilterElement element)
	{
		return BaseIndexOf(element);
	}

	public void Add(FilterElement element)
	{
		// Passing true to BaseAdd makes adding an existing name throw instead of silently replacing
		// the entry.
		BaseAdd(element, true);
	}

	public void Remove(FilterElement element)
	{
		int index = BaseIndexOf(element);
		// Removing an element that is not in the collection does nothing.
		if (index >= 0)
			BaseRemoveAt(index);
	}

	public void RemoveAt(int index)
	{
		BaseRemoveAt(index);
	}

	new public void Clear()
	{
		BaseClear();
	}
}
