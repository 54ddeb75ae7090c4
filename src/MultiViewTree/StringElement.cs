/*
 * A configuration element that holds one required string, marked as its key. The configuration
 * system uses the parameterless constructor when reading.
 */
using System.Configuration;

namespace MultiViewTree
{
	internal class StringElement : ConfigurationElement
	{
		public StringElement()
		{
		}

		public StringElement(string value)
		{
			this.Value = value;
		}

		[ConfigurationProperty("Value", IsKey = true, IsRequired = true)]
		public string Value
		{
			get
			{
				return (string)this["Value"];
			}
			set
			{
				this["Value"] = value;
			}
		}
	}
}
