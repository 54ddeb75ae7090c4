/*
 * Holds the file browser's settings as a configuration section. Each property reads and writes a
 * named entry in the base class's value store through its indexer, then casts the stored object
 * back to the property's type. A property's attribute name and its indexer key string must stay
 * identical, or the getter and setter reach a different entry from the declared one. An entry
 * missing from the file takes the given DefaultValue. An entry with no given default, such as the
 * enum settings, relies on its type's own default.
 */
using System.Configuration;

namespace MultiViewTree.Configuration
{
	internal sealed class BrowserSettingsSection : ConfigurationSection
	{
		public BrowserSettingsSection()
		{
		}

		/// <summary>
		/// The default of 1000 is an int literal, which matches the getter's int unboxing.
		/// </summary>
		[ConfigurationProperty("MaximumOpenedFolders", DefaultValue = 1000, IsRequired = false)]
		public int MaximumOpenedFolders
		{
			get
			{
				return (int)this["MaximumOpenedFolders"];
			}
			set
			{
				this["MaximumOpenedFolders"] = value;
			}
		}

		/// <summary>
		/// No DefaultValue is given, so an unset entry relies on the type's default, List, the zero
		/// member.
		/// </summary>
		[ConfigurationProperty("InitialFolderViewMode", IsRequired = false)]
		public FolderViewMode InitialFolderViewMode
		{
			get
			{
				return (FolderViewMode)this["InitialFolderViewMode"];
			}
			set
			{
				this["InitialFolderViewMode"] = value;
			}
		}

		[ConfigurationProperty("ShowObjectTips", DefaultValue = true, IsRequired = false)]
		public bool ShowObjectTips
		{
			get
			{
				return (bool)this["ShowObjectTips"];
			}
			set
			{
				this["ShowObjectTips"] = value;
			}
		}

		/// <summary>
		/// No default is given here either, so it relies on the zero member, Automatic.
		/// HorizontalItemCount below is stored as its own entry, whatever this mode holds.
		/// </summary>
		[ConfigurationProperty("HorizontalItemCountType", IsRequired = false)]
		public ItemCountMode HorizontalItemCountType
		{
			get
			{
				return (ItemCountMode)this["HorizontalItemCountType"];
			}
			set
			{
				this["HorizontalItemCountType"] = value;
			}
		}

		[ConfigurationProperty("HorizontalItemCount", DefaultValue = 10, IsRequired = false)]
		public int HorizontalItemCount
		{
			get
			{
				return (int)this["HorizontalItemCount"];
			}
			set
			{
				this["HorizontalItemCount"] = value;
			}
		}

		/// <summary>
		/// Each view mode has its own image size, 100 for list and 16 for details. The thumbnail
		/// switches below are likewise separate, on by default for list and off for details.
		/// </summary>
		[ConfigurationProperty("ListImageSize", DefaultValue = 100, IsRequired = false)]
		public int ListImageSize
		{
			get
			{
				return (int)this["ListImageSize"];
			}
			set
			{
				this["ListImageSize"] = value;
			}
		}

		[ConfigurationProperty("DetailsImageSize", DefaultValue = 16, IsRequired = false)]
		public int DetailsImageSize
		{
			get
			{
				return (int)this["DetailsImageSize"];
			}
			set
			{
				this["DetailsImageSize"] = value;
			}
		}

		[ConfigurationProperty("FilterName", DefaultValue = "All", IsRequired = false)]
		public string FilterName
		{
			get
			{
				return (string)this["FilterName"];
			}
			set
			{
				this["FilterName"] = value;
			}
		}

		[ConfigurationProperty("ShowThumbnailsInListMode", DefaultValue = true, IsRequired = false)]
		public bool ShowThumbnailsInListMode
		{
			get
			{
				return (bool)this["ShowThumbnailsInListMode"];
			}
			set
			{
				this["ShowThumbnailsInListMode"] = value;
			}
		}

		[ConfigurationProperty("ShowThumbnailsInDetailsMode", DefaultValue = false, IsRequired = false)]
		public bool ShowThumbnailsInDetailsMode
		{
			get
			{
				return (bool)this["ShowThumbnailsInDetailsMode"];
			}
			set
			{
				this["ShowThumbnailsInDetailsMode"] = value;
			}
		}

		/// <summary>
		/// These are three independent switches, one per disk kind. Only local disks default to
		/// remembering folder settings.
		/// </summary>
		[ConfigurationProperty("RememberFolderSettingsForLocalDisks", DefaultValue = true, IsRequired = false)]
		public bool RememberFolderSettingsForLocalDisks
		{
			get
			{
				return (bool)this["RememberFolderSettingsForLocalDisks"];
			}
			set
			{
				this["RememberFolderSettingsForLocalDisks"] = value;
			}
		}

		[ConfigurationProperty("RememberFolderSettingsForRemovableDisks", DefaultValue = false, IsRequired = false)]
		public bool RememberFolderSettingsForRemovableDisks
		{
			get
			{
				return (bool)this["RememberFolderSettingsForRemovableDisks"];
			}
			set
			{
				this["RememberFolderSettingsForRemovableDisks"] = value;
			}
		}

		[ConfigurationProperty("RememberFolderSettingsForNetworkDisks", DefaultValue = false, IsRequired = false)]
		public bool RememberFolderSettingsForNetworkDisks
		{
			get
			{
				return (bool)this["RememberFolderSettingsForNetworkDisks"];
			}
			set
			{
				this["RememberFolderSettingsForNetworkDisks"] = value;
			}
		}
	}
}
