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
				return (Size)this["Size"];
			}
			set
			{
				this["Size"] = value;
			}
		}

		[ConfigurationProperty("Location", IsRequired = false)]
		public Point Location
		{
			get
			{
				return (Point)this["Location"];
			}
			set
			{
				this["Location"] = value;
			}
		}
	}
}
