/*
 * Static access to app settings. The catalog and timeout values are fixed constants. The server,
 * password and data directory values are read from the configuration once, then cached in static
 * fields shared by all requests.
 */
namespace EtiVo.Web
{
	using System;
	using System.Configuration;
	/// <summary>
	/// Summary description for Config.
	/// </summary>
	public class Config
	{

		private Config()
		{
		}
		#region Constants
		public static int CatalogRecentFileCountPerTitle
		{
			get
			{
				return 5;
			}
		}
		public static int CatalogMinShowsForTable
		{
			get
			{
				return 2;
			}
		}
		public static int CatalogRecentFileCount
		{
			get
			{
				return 10;
			}
		}
		public static int CatalogMaxShowForCell
		{
			get
			{
				return 5;
			}
		}
		#endregion
		/// <summary>
		/// Each cache field stays null until its setting is first read; after that it holds either
		/// the configured value or the default.
		/// </summary>
		private static AppSettingsReader reader = new AppSettingsReader();
		private static object etivoServer = null;
		private static object etivoServerPort = null;
		private static object dataDir = null;
		private static object remoteDataDir = null;
		private static object password = null;
		private static object redirectToService = null;
		public static string EtiVoServer
		{
			get
			{
				return (string)GetValue("EtiVoServer",typeof(string), "localhost", ref etivoServer);
			}
		}
		public static short EtiVoServerPort
		{
			get
			{
				return (short)GetValue("EtiVoServerPort",typeof(short), (short)6969, ref etivoServerPort);
			}
		}
		public static string Password
		{
			get
			{
				return (string)GetValue("password",typeof(string), string.Empty, ref password);
			}
		}
		public static int EtiVoServerTimeout
		{
			get
			{
				return 10*1000;
			}
		}
		public static string DataDir
		{
			get
			{
				return (string)GetValue("DataDir",typeof(string), "c:\\data", ref dataDir);
			}
		}
		public static string RemoteDataDir
		{
			get
			{
				return (string)GetValue("RemoteDataDir",typeof(string), "/Movies/", ref remoteDataDir);
			}
		}

		/// <summary>
		/// Returns the cached value if there is one. Otherwise it asks the reader, and if the
		/// reader throws InvalidOperationException it stores the default. For example, with no
		/// EtiVoServerPort key the boxed (short)6969 is cached, and every later read returns it
		/// without touching the configuration.
		/// </summary>
		private static object GetValue(string id, Type type, object defaultValue, ref object currentValue)
		{
			if (currentValue != null)
			{
				return currentValue;
			}
			try
			{
				currentValue=reader.GetValue(id, type);
			}
			catch(InvalidOperationException)
			{
				currentValue=defaultValue;
			}
			return currentValue;
		}
		
		internal static bool RedirectToService
		{
			get
			{
				return (bool)GetValue("RedirectToService", typeof(bool), true, ref redirectToService);
			}
		}
	}
}
