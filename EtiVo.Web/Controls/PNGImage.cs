using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;

namespace EtiVo.Web.Controls
{

	[DefaultProperty("Image"),
		ToolboxData("<{0}:PNGImage runat=server></{0}:PNGImage>"),
		Designer(typeof(PNGImageDesigner))]
	public class PNGImage : Image
	{
		private System.Text.StringBuilder styles;
		/// <summary>
		/// 0 is the standard output, 1 is the IE filter and 2 is the downlevel fallback. It is set
		/// in OnLoad, or by the designer.
		/// </summary>
		private int BrowserType = 0;

		public PNGImage()
		{
			styles = new System.Text.StringBuilder();
		}

		protected override void OnLoad(System.EventArgs e)
		{
			//Determine browser type for rendering purposes

			BrowserType = getBrowserType();

			//Call the base object's OnLoad event

			base.OnLoad(e);
		}

    /// <summary>
    /// SkinImageId takes precedence over ImageUrl when it is set.
    /// </summary>
    String RealImageUrl
    {
      get
      {
        string skinImageId = SkinImageId;
        if (skinImageId == null)
        {
          return ImageUrl;
        }

        return this.SkinInfo.GetImageById(skinImageId);
      }
    }

		[
		Category("Appearance"),
			Description(
			"Replaces standard PNG image with an alternate image (Transparent GIF Recommended) if browser doesn't support PNG format."
			),
			Bindable(true)
		]
		public string AlternateImageURL
		{
			get
			{
				return (string) ViewState["AlternateImageURL"];
			}
			set
			{
				ViewState["AlternateImageURL"] = value;
			}
		}

		[
		Description(
			"For IE PNG transparency on an image to work, a dummy image is required in the image tag.  Defaults to spacer.GIF."
			),
			Bindable(true),
			Category("Misc")
		]
		public string ImageSpacerURL
		{
			get
			{
				return (string) ViewState["ImageSpacerURL"];
			}
			set
			{
				ViewState["ImageSpacerURL"] = value;
			}
		}

    [
      Bindable(true),
        Category("Misc"),
        Description("Skin id.")
    ]
    public string SkinImageId
    {
      get
      {
        return (string)ViewState["SkinImageId"];
      }
      set
      {
        ViewState["SkinImageId"] = value;
      }
    }

		//Render generates the different HTML based on the users Browser/Capabilities
		//Output's stored in the Output HTMLTextWriter
		protected override void Render(HtmlTextWriter output)
		{
			output.WriteBeginTag("img");
			//Render Standard Image Tags like ID, Width, hieght, and alt tags
			RenderBasicAttributes(output);
			switch (BrowserType)
			{
				case 0:	//Output the standard PNG tags
					OutputStandardPNG(output);
					break;
				case 1:	//Output Special IE PNG transparency tags
					// The IE filter is used only for URLs ending in lowercase ".png". Other images
					// get the standard output.
					if (RealImageUrl.EndsWith(".png"))
					{
						OutputIEPNG(output);
					}
					else
					{
						OutputStandardPNG(output);
					}
					break;

				case 2:	//Output replacement image, downlevel
					OutputDownlevelHTML(output);
					break;
			}

			// Each output path appends its styles to the shared builder, and here they are written
			// out as a single style attribute.
			if (styles.Length > 0)
			{
				//Renders any style attributes in the style collection
				//Styles need to be on 1 line, RenderAdditionalStyles handles
				output.WriteAttribute("style", styles.ToString());
			}
			output.Write(">");
		}


		private void OutputStandardPNG(HtmlTextWriter output)
		{
			RenderBorderBackground(output);
			RenderAdditionalStyles(output);
      output.WriteAttribute("src", RealImageUrl);
			OutputDimensions(output);
		}

		private void OutputIEPNG(HtmlTextWriter output)
		{
			RenderBorderBackground(output);
			RenderAdditionalStyles(output);


			// Without a set size, the filter draws the image at its natural size over a 1x1
			// spacer. Otherwise it scales the image to Width and Height.
			if (this.Width == Unit.Empty & this.Height == Unit.Empty)
			{
				//If native image, append style's for native size
				AddStyle("FILTER",
					"progid:DXImageTransform.Microsoft.AlphaImageLoader(src='" + RealImageUrl + "', sizingMethod='image')");
				output.WriteAttribute("Width", "1");
				output.WriteAttribute("Height", "1");
			}
			else
			{
				AddStyle("FILTER",
					"progid:DXImageTransform.Microsoft.AlphaImageLoader(src='" + RealImageUrl + "', sizingMethod='scale')");
				output.WriteAttribute("Width", this.Width.ToString());
				output.WriteAttribute("Height", this.Height.ToString());
			}

			// The default spacer path is relative to the current page and is saved into ViewState.
			if (ViewState["ImageSpacerURL"] == null)
			{
				ViewState["ImageSpacerURL"] = "images/spacer.gif";
			}
			output.WriteAttribute("src", (string) ViewState["ImageSpacerURL"]);
		}

		private void OutputDownlevelHTML(HtmlTextWriter output)
		{
      // AlternateImageURL replaces only PNG sources, for browsers that cannot show PNG.
      if (RealImageUrl.EndsWith(".png"))
			{
        if (AlternateImageURL == null)
        {
          output.WriteAttribute("src", RealImageUrl);
        }
        else
        {

          output.WriteAttribute("src", AlternateImageURL);
        }
			}
			else
			{
				output.WriteAttribute("src",  RealImageUrl);
			}

			if (this.BorderWidth != Unit.Empty)
			{
				output.WriteAttribute("Border", this.BorderWidth.ToString());
			}

			OutputDimensions(output);
			RenderAdditionalStyles(output);
		}

		private void RenderBorderBackground(HtmlTextWriter output)
		{
			//Check standard Border properties and apply them to the style collection directly
			if (this.BorderStyle != BorderStyle.NotSet)
			{
				AddStyle("border-style", this.BorderStyle.ToString());
			}

			if (this.BorderColor != System.Drawing.Color.Empty)
			{
				AddStyle("border-color", System.Drawing.ColorTranslator.ToHtml(this.BorderColor));
			}
			if (this.BorderWidth != Unit.Empty)
			{
				AddStyle("border-width", this.BorderWidth.ToString());
			}

			if (this.BackColor != System.Drawing.Color.Empty)
			{
				AddStyle("background-color", System.Drawing.ColorTranslator.ToHtml(this.BackColor));
			}
		}

		/// <summary>
		/// Copies the control's Style entries into the combined style string.
		/// </summary>
		private void RenderAdditionalStyles(HtmlTextWriter output)
		{
			foreach (string s in this.Style.Keys)
			{
				//Append the styles set by the user
				AddStyle(s, this.Style[s]);
			}
		}


		//Writing the width and height immediately after the image URL seems to help IE first display the image properly.
		//When done through the writeattribute method, these always get written after the URL no matter what.
		private void OutputDimensions(HtmlTextWriter output)
		{
			if (this.Width != Unit.Empty)
			{
				output.WriteAttribute("Width", this.Width.ToString());
			}

			if (this.Height != Unit.Empty)
			{
				output.WriteAttribute("Height", this.Height.ToString());
			}
		}

		private void RenderBasicAttributes(HtmlTextWriter output)
		{
			// The server ID is written as the id attribute, not ClientID, so it may be different
			// inside naming containers.
			output.WriteAttribute("ID", this.ID);

			if (this.CssClass != "")
			{
				output.WriteAttribute("Class", this.CssClass);
			}
			output.WriteAttribute("Alt", this.AlternateText);

			if (this.ImageAlign != ImageAlign.NotSet)
			{
				output.WriteAttribute("Align", Enum.Format(typeof (ImageAlign), this.ImageAlign, "g"));
			}

			if (this.DescriptionUrl != "")
			{
				output.WriteAttribute("longdesc", this.DescriptionUrl);
			}

			if (this.ToolTip != "")
			{
				output.WriteAttribute("title", this.ToolTip);
			}

			// Custom attributes such as onclick are written as they are, after the standard ones.
			foreach (string k in this.Attributes.Keys)
			{
				output.WriteAttribute(k, this.Attributes[k]);
			}
		}

		//Use the .NET Browser Capabilities to determine if the browser supports PNG images or not
		//Doesn't support versions < 5 of Netscape && IE prior to 5.5
		private int getBrowserType()
		{
			System.Web.HttpBrowserCapabilities bc = this.Context.Request.Browser;
			// Anything not matched below, including Netscape 5 and other browsers, gets the
			// standard output.
			int supportType = 0;


			//IF IE 5.5 Browser Type = 1, Netscape 5 = Type 0 , < 5 version Netscape or ie = type 2
			//Need Special PNG transparency rendering on IE 5.5 +
			if (bc.Browser.ToLower() == "ie" && decimal.Parse(bc.Version) >= 5.5m)
			{
				return 1;
			}
			if (bc.Browser.ToLower() == "netscape" & bc.MajorVersion <= 4)
			{
				return 2;
			}
			if (bc.Browser.ToLower() == "ie" && decimal.Parse(bc.Version) < 5.5m)
			{
				return 2;
			}
			return supportType;
		}

		public void setBrowserType(int typeCode)
		{
			BrowserType = typeCode;
		}

		/// <summary>
		/// Shortcut for adding a Style attribute to the styles StringBuilder
		/// </summary>
		private void AddStyle(string name, string val)
		{
			//All styles need to be on a continous string on 1 line
			styles.Append(name).Append(":").Append(val).Append(";");
		}

    ISkinInfo SkinInfo
    {
      get
      {
        return BaseControl.SkinInfoFromControl(this);
      }
    }
	}

  public class PNGImageDesigner : System.Web.UI.Design.ControlDesigner
  {
    /// <summary>
    /// Forces the standard output at design time, where there is no request to detect the browser
    /// from.
    /// </summary>
    public override string GetDesignTimeHtml()
    {
      PNGImage control = this.Component as PNGImage;
      if (control != null)
      {
        control.setBrowserType(0);
      }
      return base.GetDesignTimeHtml();
    }
  }


}
