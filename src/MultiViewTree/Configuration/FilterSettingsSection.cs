/*
 * A section whose Filter child elements sit directly inside it as its default collection, read
 * through the empty-named property.
 */
using System.Configuration;

namespace MultiViewTree.Configuration
{
	internal sealed class FilterSettingsSection : ConfigurationSection
	{
		public FilterSettingsSection()
		{
		}

		[ConfigurationCollection(typeof(FilterElementCollection), AddItemName = "Filter")]
		[ConfigurationProperty("", IsDefaultCollection = true)]
		public FilterElementCollection Filters
		{
			get
			{
				return (FilterElementCollection)this[string.Empty];
			}
		}
	}
}
