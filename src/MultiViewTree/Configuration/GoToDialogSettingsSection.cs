/*
 * Stores the go-to dialog's width, 500 by default, and its list of recent paths.
 */
using System.Configuration;
using MultiViewTree.Configuration;

namespace MultiViewTree.Configuration
{
	internal sealed class GoToDialogSettingsSection : ConfigurationSection
	{
		public GoToDialogSettingsSection()
		{
		}

		[ConfigurationProperty("Width", DefaultValue = 500, IsRequired = false)]
		public int Width
		{
			get
			{
				return (int)this["Width"];
			}
			set
			{
				this["Width"] = value;
			}
		}

		/// <summary>
		/// This is not the default collection, so the paths sit inside their own RecentPaths child
		/// element.
		/// </summary>
		[ConfigurationProperty("RecentPaths", IsDefaultCollection = false)]
		[ConfigurationCollection(typeof(StringElementCollection))]
		public StringElementCollection RecentPaths
		{
			get
			{
				return (StringElementCollection)this["RecentPaths"];
			}
		}
	}
}
