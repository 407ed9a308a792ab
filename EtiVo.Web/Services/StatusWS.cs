/*
 * Web service that returns the server status as plain serializable objects. GetStatus opens a
 * connection through WebServiceBase, which raises a SoapException when the server can't be
 * reached. It copies the StatusResult into a Status along with its location list, then disposes
 * the connection before returning.
 */
#region

using System;
using System.Web;
using System.Web.Services;
using System.ComponentModel;
using Eti = EtiVo.Service.Api;
using EtiVo.Lib;
#endregion

namespace EtiVo.Web.Services
{
	/// <summary>
	/// Public fields and a parameterless constructor let the XML serializer write this copy of an
	/// Eti.LocationInfo.
	/// </summary>
	public class LocationInfo
	{
		public long Free;
		public string LocationDir;
		
		public LocationInfo()
		{
		}

		public LocationInfo(Eti.LocationInfo loc)
		{
			Free = loc.Free;
			LocationDir = loc.LocationDir;
		}
	}

	/// <summary>
	/// Summary description for Status.
	/// </summary>
	public class Status
	{
		public int FailedEncodings;
		public bool HasNewVersion;
		public double InitComplete;
		public string InitFailReason;
		public bool IsReady;
		public LocationInfo [] LocationList;
		public string NewVersion;
		public string NewVersionDescription;
		public string NewVersionLink;
		public string ServerVersion;
		public int SuccessfulEncodings;
		public int TotalEncodedShows;
		public long TotalFetchedData;
		public TimeSpan UpTime;
		public Status()
		{
		}
		/// <summary>
		/// Copies every field and converts ServerVersion to a string. LocationList is built as an
		/// array the same length as result.LocationList, with each entry cast to Eti.LocationInfo;
		/// an empty list gives an empty array.
		/// </summary>
		public Status(Eti.StatusResult result)
		{
			this.FailedEncodings= result.FailedEncodings;
			this.HasNewVersion= result.HasNewVersion;
			this.InitComplete = result.InitComplete;
			this.InitFailReason = result.InitFailReason;
			this.IsReady = result.IsReady;
			this.NewVersion = result.NewVersion;
			this.NewVersionDescription = result.NewVersionDescription;
			this.NewVersionLink = result.NewVersionLink;
			ServerVersion = result.ServerVersion.ToString();
			SuccessfulEncodings = result.SuccessfulEncodings;
			TotalEncodedShows = result.TotalEncodedShows;
			TotalFetchedData = result.TotalFetchedData;
			UpTime = result.UpTime;
			LocationList = new LocationInfo[ result.LocationList.Count ];
			for(int i=0;i<result.LocationList.Count;i++)
			{
				Eti.LocationInfo loc = (Eti.LocationInfo)result.LocationList[i];
				LocationInfo li = new LocationInfo(loc);
				LocationList[i] = li;
			}
		}
	}

	[WebService(Namespace = "http://status.example/etivo/web/status")]
	public class StatusWS : WebServiceBase
	{
		private IContainer components = null;

		public StatusWS()
		{
			InitializeComponent();
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);		
		}
		#endregion
		/// <summary>
		/// Status is built inside the using block, so the result is complete before the connection
		/// is disposed.
		/// </summary>
		[WebMethod]
		public Status GetStatus()
		{
			Status status;
			using(Eti.EtiVoServer server = CreateEtiVoServer())
			{
				Eti.StatusResult result = (Eti.StatusResult)server.GetStatus();
				status = new Status(result);
			}
			return status;
		}
	}
}
