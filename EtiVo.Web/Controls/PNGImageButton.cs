namespace EtiVo.Web.Controls
{
	using System;
	using System.Collections;
	using System.Drawing;
	using System.ComponentModel;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Text;
	using System.Drawing.Design;
	using System.Web.UI.Design;

	/// <summary>
	/// A WebControl designed to display PNG images in web applications.
	/// Uses transparency filter for browsers that support it.
	/// </summary>
	[
	ToolboxData("<{0}:PNGImageButton runat=server></{0}:PNGImageButton>"),
	DefaultProperty("Image"),
	Designer(typeof(PNGImageButtonDesigner))
	]
	public class PNGImageButton : System.Web.UI.WebControls.ImageButton
	{
		// css style collection
		private StringBuilder styles;

		//browser type image
		private int BrowserType = 0;
		/// <summary>
		/// Constructor
		/// </summary>
		public PNGImageButton()
		{
			// The buffer lives for the whole control lifetime and is never cleared, so each Render
			// call appends to whatever earlier calls left.
			styles = new StringBuilder();
		}

		override protected void OnLoad(System.EventArgs e)
		{
			// Browser type is fixed once per request here; Render relies on it, so rendering
			// before OnLoad uses the default 0 path.
			BrowserType = getBrowserType();
			base.OnLoad(e);
		}

		/// <summary>
		/// AlternateImageURL property
		/// </summary>
		[
		Bindable(true),
		Category("Appearance"),
		Description("Replaces standard PNG image with an alternate image (Transparent GIF Recommended) if browser doesn't support PNG format.")
		] 
		public string AlternateImageURL
		{
			get
			{ 
				return (string)ViewState["AlternateImageURL"];
			}
			set
			{
				ViewState["AlternateImageURL"] = value;
			}
		}		

		/// <summary>
		/// ImageSpacerURL property
		/// </summary>
		[
		Bindable(true),
		Category("Misc"), 
		Description("For IE PNG transparency on an image to work, a dummy image is required in the image tag.  Defaults to spacer.GIF.")
		]
		public string ImageSpacerURL
		{
			get
			{
				return (string)ViewState["ImageSpacerURL"];
			}
			
			set
			{
				ViewState["ImageSpacerURL"] = value;
			}
		}


	
		/// <summary>
		/// Renders the image based on the browser type (set in OnLoad).
		/// </summary>
		/// <param name="output">HtmlTextWriter to buffer output</param>
		override protected void Render(HtmlTextWriter output)
		{
			// The tag is opened by hand and closed with a plain ">" below, so every attribute must
			// be written between these two points.
			output.WriteBeginTag("input");
			output.WriteAttribute("type", "image");
			output.WriteAttribute("name", UniqueID);
			RenderBasicAttributes(output);

			// Values other than 0, 1 and 2 write no src or size at all, only the basic attributes
			// and any styles.
			switch(BrowserType)
			{
				case 0:
				// Standard non-IE, non-NS4 type render
					OutputStandardPNG(output);
					break;

				case 1:
				// IE 5.5 and Up Transparent PNG Render
					if(ImageUrl.EndsWith(".png"))
					{
						OutputIEPNG(output);
					}
					else
					{
						OutputStandardPNG(output);
					}
					break;

				case 2:
				// Netscape 4 and Lower and IE < 5.5 Render, transparent gif render or standard image render if no AlternateImageURL is specified.
					OutputDownlevelHTML(output);
					break;

			}// end of switch statement

					
			// The style attribute is written last because the render helpers only collect styles
			// into the buffer while writing other attributes directly.
			if(styles.Length > 0)
			{
				output.WriteAttribute("style", styles.ToString());
			}
			output.Write(">");
		}// end of Render event	


		/// <summary>
		/// Outputs Standard PNG Images
		/// </summary>
		/// <param name="output">HtmlTextWriter to buffer output</param>
		private void OutputStandardPNG(HtmlTextWriter output)
		{
			this.RenderBorderBackground(output);
			this.RenderAdditionalStyles(output);			
			output.WriteAttribute("src",ImageUrl);
			OutputDimensions(output);
		}

		/// <summary>
		/// Outputs Partial PNG Transparency Images for browsers like IE 5.5+.
		/// </summary>
		/// <param name="output">HtmlTextWriter to buffer output</param>
		private void OutputIEPNG(HtmlTextWriter output)
		{
			RenderBorderBackground(output);
			RenderAdditionalStyles(output);

			// Only when both sizes are unset does the filter size itself to the image; the 1x1 tag
			// keeps the spacer from showing at its own size.
			if(Width == Unit.Empty & Height == Unit.Empty)
			// if width and height are empty, set them to 1x1 for rendering
			{
				AddStyle("FILTER","progid:DXImageTransform.Microsoft.AlphaImageLoader(src='" + ImageUrl + "', sizingMethod='image')");
				output.WriteAttribute("Width","1");
				output.WriteAttribute("Height","1");
			}
			else
			// Render normally
			{
				// Here the filter stretches the PNG to the given box, so Width and Height are
				// written even if only one of them was set.
				AddStyle("FILTER","progid:DXImageTransform.Microsoft.AlphaImageLoader(src='" + ImageUrl + "', sizingMethod='scale')");
				output.WriteAttribute("Width",Width.ToString());
				output.WriteAttribute("Height",Height.ToString());
			}
			
			// render the actual image tag using the clear gif
			if(ViewState["ImageSpacerURL"]==null)
			{
				ViewState["ImageSpacerURL"] = "images/spacer.gif";
			}
			// The visible src is only the spacer; the real PNG is drawn by the filter style added
			// above.
			output.WriteAttribute("src",ViewState["ImageSpacerURL"].ToString());			
		}

		/// <summary>
		/// Outputs Lower Level HTML Browser Images
		/// </summary>
		/// <param name="output">HtmlTextWriter to buffer output</param>
		private void OutputDownlevelHTML(HtmlTextWriter output)
		{
			// Only PNG URLs are swapped for the alternate image; other formats render unchanged
			// even if AlternateImageURL is set.
			if(ImageUrl.EndsWith(".png"))
			// if last 4 chars in URL are .png, use the alternate image
			{
				if(AlternateImageURL != null)
				// check if there is an alternate PNG resolution image
				{
					output.WriteAttribute("src",AlternateImageURL);		
				}
				else
				// Render ImageUrl as usual
				{
					output.WriteAttribute("src",ImageUrl);							
				}
			}
			else
			{
				output.WriteAttribute("src",ImageUrl);							
			}

			// set a border if necessary
			if(BorderWidth != Unit.Empty)
			{
				// Downlevel browsers get the border as an HTML attribute because this path adds no
				// border styles.
				output.WriteAttribute("Border",BorderWidth.ToString());
			}
			OutputDimensions(output);
			RenderAdditionalStyles(output);
		}


		/// <summary>
		/// Renders overriding border and background styles.
		/// </summary>
		/// <param name="output">HtmlTextWriter to buffer output</param>
		private void RenderBorderBackground(HtmlTextWriter output)
		{
			// style properties
			if(BorderStyle != BorderStyle.NotSet)
			{
				AddStyle("border-style", BorderStyle.ToString());
			}

			if(BorderColor != Color.Empty)
			{
				AddStyle("border-color", System.Drawing.ColorTranslator.ToHtml(BorderColor));
			}

			if(BorderWidth != Unit.Empty)
			{
				AddStyle("border-width", BorderWidth.ToString());
			}

			if(BackColor != Color.Empty)
			{
				AddStyle("background-color", System.Drawing.ColorTranslator.ToHtml(BackColor));
			}


		}
		
		/// <summary>
		/// Renders Additional Styles Passed in via StyleAttribute[]
		/// </summary>
		/// <param name="output">HtmlTextWriter to buffer output</param>
		private void RenderAdditionalStyles(HtmlTextWriter output)
		{
			// Entries from the control's Style collection are copied into the same buffer, so they
			// follow any border styles already appended.
			IEnumerator enu = Style.Keys.GetEnumerator();
			while (enu.MoveNext())
			{
				AddStyle((string)enu.Current, Style[(string)enu.Current]);
			}
		}

		/// <summary>
		/// Renders Width or Height if either are set
		/// </summary>
		/// <param name="output">HtmlTextWriter to buffer output</param>
		private void OutputDimensions(HtmlTextWriter output)
		{
			if(Width != Unit.Empty)
			{
				output.WriteAttribute("Width",Width.ToString());
			}
			if(Height != Unit.Empty)
			{
				output.WriteAttribute("Height",Height.ToString());
			}

		}

		/// <summary>
		/// Simple rendering of basic attributes used by most browsers
		/// </summary>
		/// <param name="output">HtmlTextWriter to buffer output</param>
		private void RenderBasicAttributes(HtmlTextWriter output)
		{
			output.WriteAttribute("ID",ID);

			// A null CssClass or ToolTip is not equal to "" and would still be written.
			if(CssClass != "")
			{
				output.WriteAttribute("Class",CssClass);
			}

			// Render ToolTip
			output.WriteAttribute("Alt",AlternateText);

			if(ImageAlign != ImageAlign.NotSet)
			{
				output.WriteAttribute("Align",Enum.Format(typeof(ImageAlign), ImageAlign, "g"));
			}

			if(DescriptionUrl != "")
			{
				output.WriteAttribute("longdesc",DescriptionUrl);
			}

			if(ToolTip != "")
			{
				output.WriteAttribute("title",ToolTip);
			}

			// Custom attributes are written after the built-in ones, so a duplicate name produces
			// two attributes in the tag.
			IEnumerator enu = Attributes.Keys.GetEnumerator();
			while (enu.MoveNext())
			{
				output.WriteAttribute((string)enu.Current, Attributes[(string)enu.Current]);
			}

		}

		/// <summary>
		/// Returns a type code corresponding to the browsers capabilities.
		/// </summary>
		private int getBrowserType()
		{
			// get current browser info
			HttpBrowserCapabilities bc = this.Context.Request.Browser;

			// declare and init vars
			int supportType = 0;

			// IE 5.5 and above
			if(bc.Browser.ToLower() == "ie" && Decimal.Parse(bc.Version) >= 5.5m)
			{
				return 1;
			}

			// Netscape 4.x and below
			if(bc.Browser.ToLower() == "netscape" & bc.MajorVersion <= 4)
			{
				return 2;
			}

			//IE versions lower than 5.5 will get straight html UNLESS 
			//an AlternateImageURL is set then IE5.01 will get that image
			//as alternate due to bugs with transparent gifs and standard html pages
			if(bc.Browser.ToLower() == "ie" && Decimal.Parse(bc.Version) < 5.5m)
			{
				return 2;
			}

			return supportType;
		}

		/// <summary>
		/// Public function used by PNGImageButtonDesigner so control can be rendered in design mode
		/// without causing an error by reading bc.version.  This method is called 
		/// from the PNGImageButtonDesigner's GetDesignTimeHtml().
		/// </summary>
		/// <param name="typeCode">Sets the browser code for rendering.</param>
		public void setBrowserType(int typeCode)
		{
			BrowserType = typeCode;
		}
		
		/// <summary>
		/// Appends "name:val;" with no check for duplicates, so a repeated name appears twice and
		/// the later one wins in CSS.
		/// </summary>
		private void AddStyle(string name, string val)
		{
			// append property to style
			styles.Append(name).Append(":").Append(val).Append(";");
		}
	}//end of class PNGImageButton
}
