/*
 * Stores the image viewer's settings as a configuration section. Centring and scroll bars are on
 * by default, and it also holds an initial zoom type and factor and a fit-limit flag, also on by
 * default.
 */
using System.Configuration;

namespace MultiViewTree.Configuration
{
	internal sealed class ViewerSettingsSection : ConfigurationSection
	{
		public ViewerSettingsSection()
		{
		}

		[ConfigurationProperty("CenterImage", DefaultValue = true, IsRequired = false)]
		public bool CenterImage
		{
			get
			{
				return (bool)this["CenterImage"];
			}
			set
			{
				this["CenterImage"] = value;
			}
		}

		[ConfigurationProperty("ShowScrollBars", DefaultValue = true, IsRequired = false)]
		public bool ShowScrollBars
		{
			get
			{
				return (bool)this["ShowScrollBars"];
			}
			set
			{
				this["ShowScrollBars"] = value;
			}
		}

		/// <summary>
		/// No default is given; ZoomType's zero member is Fit.
		/// </summary>
		[ConfigurationProperty("InitialZoomType", IsRequired = false)]
		public ZoomType InitialZoomType
		{
			get
			{
				return (ZoomType)this["InitialZoomType"];
			}
			set
			{
				this["InitialZoomType"] = value;
			}
		}

		/// <summary>
		/// Writing 1f makes the boxed default a float, the same type the getter unboxes to.
		/// </summary>
		[ConfigurationProperty("InitialZoomFactor", DefaultValue = 1f, IsRequired = false)]
		public float InitialZoomFactor
		{
			get
			{
				return (float)this["InitialZoomFactor"];
			}
			set
			{
				this["InitialZoomFactor"] = value;
			}
		}

		[ConfigurationProperty("LimitFitZoomToActualSize", DefaultValue = true, IsRequired = false)]
		public bool LimitFitZoomToActualSize
		{
			get
			{
				return (bool)this["LimitFitZoomToActualSize"];
			}
			set
			{
				this["LimitFitZoomToActualSize"] = value;
			}
		}
	}
}
