using System.Configuration;
using System.Drawing;
using System.Windows.Forms;

namespace MultiViewTree.Configuration
{
	/// <summary>
	/// Main window layout and visibility flags.
	/// </summary>
	internal sealed class MainWindowSettingsSection : ConfigurationSection
	{
		public MainWindowSettingsSection()
		{
		}

		/// <summary>
		/// Stored by FormWindowState member name.
		/// </summary>
		[ConfigurationProperty("WindowState", IsRequired = false)]
		public FormWindowState WindowState
		{
			get
			{
				return (FormWindowState)this[ResourceStrings.GetString(102191646)];
			}
			set
			{
				this[ResourceStrings.GetString(102191646)] = value;
			}
		}

		/// <summary>
		/// The string default is converted to a Size by the type converter. "1024, 768" must stay
		/// in "width, height" form.
		/// </summary>
		[ConfigurationProperty("Size", DefaultValue = "1024, 768", IsRequired = false)]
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

		/// <summary>
		/// Defaults to the screen origin. A saved location is not checked here against the current
		/// screen layout.
		/// </summary>
		[ConfigurationProperty("Location", DefaultValue = "0, 0", IsRequired = false)]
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

		[ConfigurationProperty("ShowToolbars", DefaultValue = true, IsRequired = false)]
		public bool ShowToolbars
		{
			get
			{
				return (bool)this[ResourceStrings.GetString(102192066)];
			}
			set
			{
				this[ResourceStrings.GetString(102192066)] = value;
			}
		}

		[ConfigurationProperty("ShowStatusBar", DefaultValue = true, IsRequired = false)]
		public bool ShowStatusBar
		{
			get
			{
				return (bool)this[ResourceStrings.GetString(102192095)];
			}
			set
			{
				this[ResourceStrings.GetString(102192095)] = value;
			}
		}

		[ConfigurationProperty("ShowViewer", DefaultValue = false, IsRequired = false)]
		public bool ShowViewer
		{
			get
			{
				return (bool)this[ResourceStrings.GetString(102192107)];
			}
			set
			{
				this[ResourceStrings.GetString(102192107)] = value;
			}
		}

		[ConfigurationProperty("Appearance", IsRequired = false)]
		public AppearanceMode Appearance
		{
			get
			{
				return (AppearanceMode)this[ResourceStrings.GetString(102192122)];
			}
			set
			{
				this[ResourceStrings.GetString(102192122)] = value;
			}
		}

		[ConfigurationProperty("ShowOverview", DefaultValue = false, IsRequired = false)]
		public bool ShowOverview
		{
			get
			{
				return (bool)this[ResourceStrings.GetString(102192021)];
			}
			set
			{
				this[ResourceStrings.GetString(102192021)] = value;
			}
		}

		[ConfigurationProperty("ShowProperties", DefaultValue = false, IsRequired = false)]
		public bool ShowProperties
		{
			get
			{
				return (bool)this[ResourceStrings.GetString(102192038)];
			}
			set
			{
				this[ResourceStrings.GetString(102192038)] = value;
			}
		}

		[ConfigurationProperty("FullScreen", DefaultValue = false, IsRequired = false)]
		public bool FullScreen
		{
			get
			{
				return (bool)this[ResourceStrings.GetString(102192061)];
			}
			set
			{
				this[ResourceStrings.GetString(102192061)] = value;
			}
		}

		/// <summary>
		/// A value of -1 serves as the default and marks no stored splitter position.
		/// </summary>
		[ConfigurationProperty("SplitterDistance", DefaultValue = -1, IsRequired = false)]
		public int SplitterDistance
		{
			get
			{
				return (int)this[ResourceStrings.GetString(102191948)];
			}
			set
			{
				this[ResourceStrings.GetString(102191948)] = value;
			}
		}
	}
}
