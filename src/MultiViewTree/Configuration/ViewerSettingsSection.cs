using System.Configuration;

namespace MultiViewTree.Configuration
{
	/// <summary>
	/// Image viewer behaviour: centring, scroll bars and the starting zoom.
	/// </summary>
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
				return (bool)this[ResourceStrings.GetString(102197381)];
			}
			set
			{
				this[ResourceStrings.GetString(102197381)] = value;
			}
		}

		[ConfigurationProperty("ShowScrollBars", DefaultValue = true, IsRequired = false)]
		public bool ShowScrollBars
		{
			get
			{
				return (bool)this[ResourceStrings.GetString(102197399)];
			}
			set
			{
				this[ResourceStrings.GetString(102197399)] = value;
			}
		}

		/// <summary>
		/// Has no DefaultValue. InitialZoomFactor likely applies only when this is Custom.
		/// </summary>
		[ConfigurationProperty("InitialZoomType", IsRequired = false)]
		public ZoomType InitialZoomType
		{
			get
			{
				return (ZoomType)this[ResourceStrings.GetString(102197410)];
			}
			set
			{
				this[ResourceStrings.GetString(102197410)] = value;
			}
		}

		/// <summary>
		/// 1 means 100%. The default is written 1f so its boxed type matches the float cast in the
		/// getter.
		/// </summary>
		[ConfigurationProperty("InitialZoomFactor", DefaultValue = 1f, IsRequired = false)]
		public float InitialZoomFactor
		{
			get
			{
				return (float)this[ResourceStrings.GetString(102197432)];
			}
			set
			{
				this[ResourceStrings.GetString(102197432)] = value;
			}
		}

		/// <summary>
		/// When true, fit modes presumably do not enlarge images beyond their actual size.
		/// </summary>
		[ConfigurationProperty("LimitFitZoomToActualSize", DefaultValue = true, IsRequired = false)]
		public bool LimitFitZoomToActualSize
		{
			get
			{
				return (bool)this[ResourceStrings.GetString(102197328)];
			}
			set
			{
				this[ResourceStrings.GetString(102197328)] = value;
			}
		}
	}
}
