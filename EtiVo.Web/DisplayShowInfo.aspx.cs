/*
 * Renders the detail page for one show: a finished recording when the video source query value is
 * empty, otherwise a show not yet queued on that source. Page_Load asks the server for the list
 * matching the show name, takes its first item and fills the title, episode, description, channel
 * and name cells; SetNamesArray turns name lists into search links. A not-queued show gets one
 * encode link. A finished show gets three deletion links, a table of its encoded files with
 * protocol icons, a movie viewer link and a three-column grid of preview images. The link helpers
 * put each link in its own div inside the links container.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using EtiVo.Service.Api;

namespace EtiVo.Web
{
	/// <summary>
	/// Summary description for DisplayShowInfo.
	/// </summary>
	public class DisplayShowInfo : SessionUserBase
	{
		protected System.Web.UI.WebControls.Table Table1;
		protected System.Web.UI.HtmlControls.HtmlTableRow episodeRow;
		protected System.Web.UI.HtmlControls.HtmlTableCell episodeCell;
		protected System.Web.UI.HtmlControls.HtmlTableRow rowDescription;
		protected System.Web.UI.HtmlControls.HtmlTableCell descriptionCell;
		protected System.Web.UI.HtmlControls.HtmlTableRow channelRow;
		protected System.Web.UI.HtmlControls.HtmlTableCell channelCell;
		protected System.Web.UI.HtmlControls.HtmlTableRow actorsRow;
		protected System.Web.UI.HtmlControls.HtmlTableCell actorsCell;
		protected System.Web.UI.HtmlControls.HtmlTableRow guestStarsRow;
		protected System.Web.UI.HtmlControls.HtmlTableRow execProducersRow;
		protected System.Web.UI.HtmlControls.HtmlTableCell execProducersCell;
		protected System.Web.UI.HtmlControls.HtmlGenericControl titleCell;
		protected System.Web.UI.HtmlControls.HtmlAnchor titleLink;
		protected System.Web.UI.HtmlControls.HtmlAnchor downloadLink;
		protected System.Web.UI.HtmlControls.HtmlTableCell guestStarsCell;
		protected System.Web.UI.HtmlControls.HtmlGenericControl linksDiv;
		protected System.Web.UI.HtmlControls.HtmlGenericControl previewImages;
		protected System.Web.UI.HtmlControls.HtmlAnchor viewMovieLink;
		protected System.Web.UI.HtmlControls.HtmlTable linksTable;
		protected System.Web.UI.HtmlControls.HtmlGenericControl showNotRecordedText;
		protected System.Web.UI.HtmlControls.HtmlGenericControl recordedShowInfo;
		protected System.Web.UI.HtmlControls.HtmlGenericControl noVideosMessage;
		protected System.Web.UI.WebControls.Table tableInfo;

		/// <summary>
		/// Finds a container control by server id and sets its text, with a fixed placeholder for
		/// null or empty values; an unknown id makes FindControl return null, so the assignment
		/// throws.
		/// </summary>
		private void SetValue(string id,string value)
		{
			HtmlContainerControl cell = (HtmlContainerControl)this.FindControl(id);
			if(value == null || value.Length == 0) value = "&nbsp";
			cell.InnerText = value;
		}

		/// <summary>
		/// Replaces the cell's text with one link per name, separated by ", ". An empty collection
		/// returns early and leaves the cell as the markup built it.
		/// </summary>
		private void SetNamesArray(string id,System.Collections.Specialized.StringCollection coll)
		{
			if(coll.Count == 0) return;

			HtmlContainerControl cell = (HtmlContainerControl)this.FindControl(id);
			if(coll.Count > 0) cell.InnerText = "";
			foreach(string str in coll)
			{
				HtmlAnchor lnk = new HtmlAnchor();
				// The '|' parts are joined last to first and trimmed, so "Smith|John" becomes
				// "John Smith". An entry with no '|' stays as it is. The result is both the link
				// text and the URL-encoded query of an IMDb name search.
				string[] parts = str.Split('|');
				int i = parts.Length;
				string result = "";
				for(; i > 0;i--)
				{
					result = result + parts[i-1] + " ";
				}

				result = result.Trim();
				lnk.InnerText = result;
				lnk.HRef = string.Format("http://www.imdb.com/find?q={0}&nm=on",System.Web.HttpUtility.UrlEncode(result));
				cell.Controls.Add(lnk);
				// Entries are compared by value, so any entry equal to the last one gets no comma
				// after it.
				if(str != coll[coll.Count-1])
				{
					System.Web.UI.LiteralControl spacer = new System.Web.UI.LiteralControl(", ");
					cell.Controls.Add(spacer);
				}
			}
		}

		/// <summary>
		/// Builds a ShowOperation.aspx link that asks for the show to be encoded from the named
		/// source. The encode key has an empty value, the URL-encoded show id is itself a key set
		/// to "true", and the source comes last: ?{encode}=&amp;{showId}=true&amp;{source}={name}.
		/// </summary>
		private void AddEncodeLink(HtmlGenericControl linksDiv,string showId,string sourceName,string text)
		{
			HtmlAnchor lnk = new HtmlAnchor();
			string href = string.Format(System.Globalization.CultureInfo.InvariantCulture,"ShowOperation.aspx?{0}={1}&{2}={3}&{4}={5}",QueryStrings.EncodeShows,"",System.Web.HttpUtility.UrlEncode(showId),"true",QueryStrings.VideoSource,System.Web.HttpUtility.UrlEncode(sourceName));
			lnk.HRef = href;
			lnk.InnerText = text;
			
			HtmlGenericControl div = new HtmlGenericControl("div");
			div.Controls.Add(lnk);
			linksDiv.Controls.Add(div); 
		}

		/// <summary>
		/// Uses the same show-id-as-key query as AddEncodeLink, with the key in front chosen by the
		/// delete method; a method the switch does not cover leaves that key empty. The onclick
		/// returns the result of the ConfirmString call, and the browser does not follow the link
		/// when that result is false.
		/// </summary>
		private void AddDeletionLink(HtmlGenericControl linksDiv,string showId,DeleteMethod method,string text)
		{
			HtmlAnchor lnk = new HtmlAnchor();
			string methodStr = "";
			switch(method)
			{
				case DeleteMethod.ReencodeShow:
					methodStr = QueryStrings.DeleteShows;
					break;
				case DeleteMethod.PreventCurrentRecording:
					methodStr = QueryStrings.DeleteShowsSpec;
					break;
				case DeleteMethod.PreventShowPermanent:
					methodStr = QueryStrings.DeleteShowsPerm;
					break;
			}

			string href = string.Format(System.Globalization.CultureInfo.InvariantCulture,"ShowOperation.aspx?{0}={1}&{2}={3}",methodStr,"",System.Web.HttpUtility.UrlEncode(showId),"true");
			lnk.HRef = href;
			lnk.InnerText = text;
			lnk.Attributes["onclick"] = "return ConfirmString('Are you sure you want to delete this show?');";

			HtmlGenericControl div = new HtmlGenericControl("div");
			div.Controls.Add(lnk);
			linksDiv.Controls.Add(div); 
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			string displayShowName = Request.QueryString[QueryStrings.ShowName];

			string videoSource = Request.QueryString[QueryStrings.VideoSource];

			// An empty or missing video source selects the finished-list lookup, the deletion
			// links and the file table; a given source selects the not-queued lookup and the
			// encode link.
			bool showRecorded = Utils.IsNullOrEmpty(videoSource);
			using(EtiVoServer api = CreateEtiVoServer())
			{
				this.showNotRecordedText.Visible = !showRecorded;
				this.recordedShowInfo.Visible = showRecorded;
				QueueListResult showList;
				if(showRecorded)
				{
					showList = (QueueListResult)api.GetFinishedList(displayShowName);
				}
				else
				{
					showList =(QueueListResult)api.GetNotQueuedList(videoSource,displayShowName);
				}

				// Redirect with true ends the response by throwing ThreadAbortException, so the
				// using block still disposes the server.
				if(showList.List.Count == 0)
				{
					Response.Redirect("EtiVoCatalog.aspx",true);
					this.titleLink.InnerText = "Could not find show. It may have gotten deleted.";
					return;
				}

				ShowQueueItem item = (ShowQueueItem)showList.List[0];
				this.titleLink.InnerText = item.Title;
				this.titleLink.HRef = EtiVo.Web.Utils.GetLinkToShowsByTitle(item.Title);
				this.episodeCell.InnerText = item.Episode;
				this.descriptionCell.InnerText = item.Description;
				this.channelCell.InnerText = item.Channel;
				SetNamesArray("actorsCell",item.Actors);
				SetNamesArray("guestStarsCell",item.GuestStars);
				SetNamesArray("execProducersCell",item.ExecProducers);

				if(showRecorded == false)
					this.AddEncodeLink(this.linksDiv,displayShowName,videoSource,"Encode this show.");
				else
				{
					this.AddDeletionLink(this.linksDiv,displayShowName,DeleteMethod.PreventCurrentRecording,"Delete this show and make sure that the current recording in EtiVo will not be reencoded.");
					this.AddDeletionLink(this.linksDiv,displayShowName,DeleteMethod.ReencodeShow,"Delete this show and allow EtiVo to reencode it if it's on TiVo.");
					this.AddDeletionLink(this.linksDiv,displayShowName,DeleteMethod.PreventShowPermanent,"Delete this show and make sure it is never again reencoded.");

					// Holds the URL for the movie viewer. It takes the first http URI across all
					// files, but any mms URI overwrites it, so http A followed by mms B gives B.
					// With only file or other links it stays empty.
					string firstHttpUrl = string.Empty;
					// Both are driven by the same count, so exactly one of the two is visible.
					this.noVideosMessage.Visible = item.VideoFileCollection.Count == 0;

					this.linksTable.Visible = item.VideoFileCollection.Count > 0;
					foreach(VideoFile file in item.VideoFileCollection)
					{
						HtmlTableRow row = new HtmlTableRow();
						HtmlTableCell cell = new HtmlTableCell();
						cell.InnerText = file.FormatName;
						cell.Attributes["Class"] = "LinkTableTd";
						row.Cells.Add(cell);
						cell = new HtmlTableCell();
						cell.InnerText = file.EncoderSettingsDescription;
						cell.Attributes["Class"] = "LinkTableTd";
						row.Cells.Add(cell);
						cell = new HtmlTableCell();
						// Dividing by 1024 twice turns bytes into megabytes, e.g. 5242880 becomes
						// 5.
						cell.InnerText = (file.Size/1024/1024) + "Mb";
						cell.Attributes["Class"] = "LinkTableTd";
						row.Cells.Add(cell);
						HtmlGenericControl div = new HtmlGenericControl("div");
						foreach(ShowUri uri in file.ShowUriCollection)
						{
							string img = "images/any-link.jpg";
							string description = uri.Protocol;
							// The protocol is lower-cased before matching, so "HTTP" takes the
							// http branch. An unknown protocol gets the generic icon and a
							// description naming it.
							switch(uri.Protocol.ToLower())
							{
								case "http":
									if(firstHttpUrl == string.Empty)
									{
										firstHttpUrl = uri.Uri;
									}
									description = "Right-click and select Save As to save to your local disk. Click to stream. Note that streaming over a slow connectiong can give sub-par results.";
									img = "images/http-link.jpg";
									break;
								case "file":
									description = "Use this link if you are on the same network as EtiVo - this will give superior performance.";
									img = "images/filep-link.jpg";
									break;
								case "mms":
									firstHttpUrl = uri.Uri;
									description = "Use this link to stream the media to your computer.";
									img = "images/mms-link.jpg";
									break;
								default:					
									description = "Link that uses the " + uri.Protocol.ToLower() + " protocol";
									img = "images/any-link.jpg";
									break;
							}
							
							div.Controls.Add(Utils.GetImageLink(img,description,uri.Uri));
						}
						cell = new HtmlTableCell();
						cell.Attributes["class"] = "LinkTableTd";
						cell.Controls.Add(div);
						row.Cells.Add(cell);
						this.linksTable.Rows.Add(row);			
					}

					string movieLink = string.Format(System.Globalization.CultureInfo.InvariantCulture,"MovieViewer.aspx?{0}={1}",QueryStrings.Url,System.Web.HttpUtility.UrlEncode(firstHttpUrl));
					this.viewMovieLink.HRef = movieLink;

					if(item.IsPreviewImagesReady == false)
					{
						this.previewImages.InnerText = "Still reading preview images.";
					}
					else
					{
						// Lays the images out three per row. A row is added only when a fourth
						// image arrives, and the last partial row is padded with blank cells, so 7
						// images give rows of 3, 3 and 1 plus 2 blanks. A count of zero adds an
						// empty table.
						int numCells = 0;
						HtmlTable table = new HtmlTable();
						HtmlTableRow currentRow = new HtmlTableRow();
						for(int i = 0; i < item.PreviewImageCount; i++)
						{
							if(numCells == 3)
							{
								table.Rows.Add(currentRow);
								currentRow = new HtmlTableRow();
								numCells = 0;
							}

							HtmlImage image = new HtmlImage();
							HtmlAnchor a = new HtmlAnchor();
							// The path is the remote show directory combined with prefix + index +
							// ".jpg". It serves as both the image source and the link, which opens
							// in the window named ImageWindow.
							string filePath = System.IO.Path.Combine(item.RemoteShowDirectory,item.PreviewImagePrefix + i.ToString(System.Globalization.CultureInfo.CurrentCulture) + ".jpg");
							image.Src = filePath;
							image.Width = 250;
							a.HRef = filePath;
							a.Target = "ImageWindow";
							a.Controls.Add(image);
							numCells++;
							HtmlTableCell cell = new HtmlTableCell();
							cell.Controls.Add(a);
							currentRow.Cells.Add(cell);
						}
						if(currentRow.Cells.Count > 0)
						{
							while(currentRow.Cells.Count < 3)
							{
								HtmlTableCell cell = new HtmlTableCell();
								cell.InnerHtml = "&nbsp;";
								currentRow.Cells.Add(cell);
							}
							table.Rows.Add(currentRow);
						}

						this.previewImages.Controls.Add(table);
					}
				}
			}
		}

		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
	}
}
