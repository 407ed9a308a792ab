/*
 * Builds a menu bar from skin images and a collection of link options. It uses a two-row table:
 * the top row holds a logo filler, one caption cell per option and a search box, and the bottom
 * row holds an arrow under the selected option. The markup is created in OnLoad, so options must
 * be added to MenuOptions before this control loads. OnPreRender then lets each option set its
 * selected or unselected class.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using EtiVo.Service.Api;
using System.Collections;


namespace EtiVo.Web.Controls
{
  [ToolboxData("<{0}:MainMenuControl runat=server></{0}:MainMenuControl>")]
  public class MainMenuControl : BaseControl, IPostBackEventHandler
  {
    /// <summary>
    /// This is the postback argument the search arrow sends and RaisePostBackEvent compares
    /// against.
    /// </summary>
    private const string SearchClickedEvent = "SearchClicked";
    MenuOptionCollection m_menuOptions;
    public MainMenuControl()
    {
      // The collection keeps this control so that each option it creates can reach the page's
      // request when it tests whether it is selected.
      m_menuOptions = new MenuOptionCollection(this);
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);

      HtmlGenericControl div = new HtmlGenericControl("div");
      this.Controls.Add(div);
      div.Attributes["Class"] = EtiVoCss.MainMenu.Base;
      div.Attributes["align"] = "left";

      Table table = new Table();
      TableCell cell = null;
      div.Controls.Add(table);
      table.CssClass = EtiVoCss.MainMenu.Table;

      string height;
      string width;

      // The logo goes into the div after the table, so it renders after the table in the markup.
      string logoImageURL = SkinInfo.GetImageById("Logo", out width, out height);



      PNGImage logo = new PNGImage();
      div.Controls.Add(logo);
      logo.ImageUrl = logoImageURL;
      logo.CssClass = EtiVoCss.MainMenu.Logo;


      TableRow topRow = new TableRow();
      table.Rows.Add(topRow);

      TableRow bottomRow = new TableRow();
      table.Rows.Add(bottomRow);
      cell = new TableCell();
      topRow.Cells.Add(cell);

      // Each row starts with one cell so that the selector cells sit under the option cells. With
      // three options, the top row ends with five cells (filler, three options, search) and the
      // bottom row with four.
      bottomRow.Cells.Add(new TableCell());


      string logoFillerImageUrl = SkinInfo.GetImageById("Logo.Filler", out width, out height);

      // A missing filler image only leaves the first top cell empty.
      if (logoFillerImageUrl != null)
      {

        PNGImage logoFiller = new PNGImage();
        cell.Controls.Add(logoFiller);
        logoFiller.ImageUrl = logoFillerImageUrl;
        Utils.SetSize(logoFiller, width, height);
      }

      // 100 when no options have been added.
      int cellWidth = this.MenuOptions.Count == 0 ? 100 : 100 / this.MenuOptions.Count;


      foreach (MenuOptionBase menuOption in this.MenuOptions)
      {
        TableCell textCell = new TableCell();
        topRow.Cells.Add(textCell);
        // BuildCss gives a class for each option plus the shared one; for example, id "Home"
        // yields "EtiVoMainMenuTextCellHome EtiVoMainMenuTextCell ".
        textCell.CssClass = EtiVoCss.BuildCss(EtiVoCss.MainMenu.TextCell + menuOption.Id, EtiVoCss.MainMenu.TextCell);
        textCell.Controls.Add(menuOption.Control);

        TableCell selectorCell = new TableCell();
        bottomRow.Cells.Add(selectorCell);
        selectorCell.CssClass = EtiVoCss.MainMenu.SelectorCell;


        if (menuOption.IsSelected)
        {

          PNGImage arrowImage = new PNGImage();
          selectorCell.Controls.Add(arrowImage);

          arrowImage.ImageUrl = SkinInfo.GetImageById("Menu.Selector");
        }
      }


      cell = new TableCell();
      topRow.Cells.Add(cell);
      cell.CssClass = EtiVoCss.MainMenu.SearchCell;

      HtmlGenericControl searchControls = new HtmlGenericControl("div");
      searchControls.Attributes["class"] = EtiVoCss.MainMenu.SearchDiv;

      cell.Controls.Add(searchControls);

      Label label = new Label();
      searchControls.Controls.Add(label);
      label.Text = "Search Catalog:";

      TextBox box = new TextBox();
      searchControls.Controls.Add(box);
      box.CssClass = EtiVoCss.MainMenu.SearchBox;


      PNGImage searchImage = new PNGImage();
      searchControls.Controls.Add(searchImage);
      searchImage.CssClass = EtiVoCss.MainMenu.SearchArrow;
      searchImage.ImageUrl = SkinInfo.GetImageById("Menu.SearchArrow");
      // GetPostBackClientEvent returns client script that posts the page back to this control with
      // SearchClickedEvent as the argument.
      searchImage.Attributes["onclick"] = Page.GetPostBackClientEvent(
        this,
        MainMenuControl.SearchClickedEvent);
    }

    protected override void OnPreRender(EventArgs e)
    {
      base.OnPreRender(e);

      // This runs after page event handling, and each option rewrites its div's class from the
      // current request path.
      foreach (MenuOptionBase m in this.MenuOptions)
      {
        m.PreRender();
      }
    }



    public MenuOptionCollection MenuOptions
    {
      get
      {
        return m_menuOptions;
      }
    }

		void SearchExecuted(object sender, ImageClickEventArgs e)
		{
		}


		#region IPostBackEventHandler Members

		public void RaisePostBackEvent(string eventArgument)
		{
      if (eventArgument == MainMenuControl.SearchClickedEvent)
      {
      }
		}

		#endregion
	}

  public class MenuOptionCollection : IEnumerable
  {

    MainMenuControl m_control;
    ArrayList m_menuOptions = new ArrayList();

    internal MenuOptionCollection(
        MainMenuControl control)
    {
      this.m_control = control;
    }

    /// <summary>
    /// Creates a link option, hands it this collection's menu control, builds its markup and
    /// appends it in display order.
    /// </summary>
    public MenuOptionBase Add(
        string caption,
        string link,
        string id)
    {
      LinkMenuOption item = new LinkMenuOption();
      item.ParentControl = this.m_control;
      item.Create(caption, link, id);

      m_menuOptions.Add(item);

      return item;
    }

    public int Count
    {
      get
      {
        return this.m_menuOptions.Count;
      }
    }

    public MenuOptionBase this[int i]
    {
      get
      {
        return this.m_menuOptions[i] as MenuOptionBase;
      }
    }

    public IEnumerator GetEnumerator()
    {
      return this.m_menuOptions.GetEnumerator();
    }
  }
}
