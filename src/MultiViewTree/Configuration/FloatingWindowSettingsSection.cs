using System.Configuration;
using System.Drawing;

namespace MultiViewTree.Configuration
{
	/// <summary>
	/// Floating window bounds. Both default to "0, 0" (an empty size and the origin), the type's own
	/// default value, which Mono does not supply for a structure without a given default.
	/// </summary>
	internal sealed class FloatingWindowSettingsSection : ConfigurationSection
	{
		public FloatingWindowSettingsSection()
		{
		}

		[ConfigurationProperty("Size", DefaultValue = "0, 0", IsRequired = false)]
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

		[ConfigurationProperty("Location", DefaultValue = "0, 0", IsRequired = false)]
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
