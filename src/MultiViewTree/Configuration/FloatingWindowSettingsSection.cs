using System.Configuration;
using System.Drawing;

namespace MultiViewTree.Configuration
{
	/// <summary>
	/// Floating window bounds. Neither property has a default, so an absent attribute yields the
	/// type's own default value.
	/// </summary>
	internal sealed class FloatingWindowSettingsSection : ConfigurationSection
	{
		public FloatingWindowSettingsSection()
		{
		}

		[ConfigurationProperty("Size", IsRequired = false)]
		public Size Size
		{
			get
			{
				return (Size)this[ResourceStrings.GetString(102191656)];
			}
			set
			{
				this[ResourceStrings.GetString(102191656)] = value;
			}
		}

		[ConfigurationProperty("Location", IsRequired = false)]
		public Point Location
		{
			get
			{
				return (Point)this[ResourceStrings.GetString(102191677)];
			}
			set
			{
				this[ResourceStrings.GetString(102191677)] = value;
			}
		}
	}
}
