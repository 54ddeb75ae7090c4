/*
 * Stores the main window's placement, visible parts and appearance as a configuration section,
 * each property mapped by name to an entry in the base class's value store. By default toolbars
 * and status bar are shown, viewer, overview and properties are hidden, and full screen is off.
 */
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;

namespace MultiViewTree.Configuration
{
	internal sealed class MainWindowSettingsSection : ConfigurationSection
	{
		public MainWindowSettingsSection()
		{
		}

		/// <summary>
		/// No DefaultValue is given, so an unset entry relies on FormWindowState's default, Normal.
		/// </summary>
		[ConfigurationProperty("WindowState", IsRequired = false)]
		public FormWindowState WindowState
		{
			get
			{
				return (FormWindowState)this["WindowState"];
			}
			set
			{
				this["WindowState"] = value;
			}
		}

		/// <summary>
		/// The string default is turned into a Size by the type's converter, giving width 1024 and
		/// height 768. Location below becomes a Point at the origin in the same way.
		/// </summary>
		[ConfigurationProperty("Size", DefaultValue = "1024, 768", IsRequired = false)]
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

		[ConfigurationProperty("ShowToolbars", DefaultValue = true, IsRequired = false)]
		public bool ShowToolbars
		{
			get
			{
				return (bool)this["ShowToolbars"];
			}
			set
			{
				this["ShowToolbars"] = value;
			}
		}

		[ConfigurationProperty("ShowStatusBar", DefaultValue = true, IsRequired = false)]
		public bool ShowStatusBar
		{
			get
			{
				return (bool)this["ShowStatusBar"];
			}
			set
			{
				this["ShowStatusBar"] = value;
			}
		}

		[ConfigurationProperty("ShowViewer", DefaultValue = false, IsRequired = false)]
		public bool ShowViewer
		{
			get
			{
				return (bool)this["ShowViewer"];
			}
			set
			{
				this["ShowViewer"] = value;
			}
		}

		/// <summary>
		/// No default is given; AppearanceMode's zero member is Professional.
		/// </summary>
		[ConfigurationProperty("Appearance", IsRequired = false)]
		public AppearanceMode Appearance
		{
			get
			{
				return (AppearanceMode)this["Appearance"];
			}
			set
			{
				this["Appearance"] = value;
			}
		}

		[ConfigurationProperty("ShowOverview", DefaultValue = false, IsRequired = false)]
		public bool ShowOverview
		{
			get
			{
				return (bool)this["ShowOverview"];
			}
			set
			{
				this["ShowOverview"] = value;
			}
		}

		[ConfigurationProperty("ShowProperties", DefaultValue = false, IsRequired = false)]
		public bool ShowProperties
		{
			get
			{
				return (bool)this["ShowProperties"];
			}
			set
			{
				this["ShowProperties"] = value;
			}
		}

		[ConfigurationProperty("FullScreen", DefaultValue = false, IsRequired = false)]
		public bool FullScreen
		{
			get
			{
				return (bool)this["FullScreen"];
			}
			set
			{
				this["FullScreen"] = value;
			}
		}

		[ConfigurationProperty("SplitterDistance", DefaultValue = -1, IsRequired = false)]
		public int SplitterDistance
		{
			get
			{
				return (int)this["SplitterDistance"];
			}
			set
			{
				this["SplitterDistance"] = value;
			}
		}
	}
}
