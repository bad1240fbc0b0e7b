using System;
using System.ComponentModel;
using System.Drawing;

using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;
using CrystalDecisions.CrystalReports.Engine;

namespace Ixdalin.VALMEMEX.Reporting
{
	/// <summary>
	/// Class wrapping the main report as a cached report object.
	/// </summary>
	[ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
	public class CachedPanelHistory : Component, ICachedReport
	{
		/// <summary>
		/// Parameterless constructor so the designer and the viewer object factory can create the
		/// wrapper without arguments.
		/// </summary>
		public CachedPanelHistory()
		{}

		/// <summary>
		/// Specifies whether caching is enabled or disabled.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsCacheable
		{
			get { return true; }
			// Setter ignores the value, so caching stays on whatever a caller or the designer
			// assigns.
			set { }
		}


		/// <summary>
		/// Specifies whether we should use cached database
		/// log on info for each instance of the report.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			public virtual bool ShareDBLogonInfo
		{
			get { return false; }
			// Always false: each report instance keeps its own database logon info, and
			// assignments are ignored.
			set { }
		}

		/// <summary>
		/// Returns how long the report should stay in the cache. 
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual TimeSpan CacheTimeOut
		{
			get
			{
				// The timeout is the shared constant; a value written through the setter is
				// discarded.
				return CachedReportConstants.DEFAULT_TIMEOUT;
			}
			set { }
		}


		/// <summary>
		/// Creates the RAS report to be cached.
		/// </summary>
		/// <returns>Report Document object.</returns>
		public virtual ReportDocument CreateReport()
		{
			// The new report gets this component's Site, so it shares the wrapper's designer or
			// container services.
			return new PanelHistory(){Site=Site};
		}


		/// <summary>
		/// Specifies a key used to uniquely identify a cached report instance.
		/// </summary>
		public virtual string GetCustomizedCacheKey(RequestContext request)
		{
			//By default, the ViewerObjectFactory uses its RAS report cache key generator to create a 
			// key based on Context: user name, locale and timezone. If you need to have something
			//different, modify the cache key here.
			string key = null;

			//By returning null from this method, the ViewerObjectFactory will call the methods on its RAS report generator
			//to request a uniquely identify a cached report instance.

			return key;
		}
	}
}
