/*
 * Models one main-menu entry. The base class holds the markup control, an id used in CSS class
 * names and the owning menu, and reports itself unselected. LinkMenuOption wraps an anchor in a
 * div and counts as selected when the current request's path, taken relative to the application,
 * matches its link.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace EtiVo.Web.Controls
{
	public class MenuOptionBase
	{
		Control m_control;
    bool m_selectable;
    string m_id;
    MainMenuControl m_parentControl;
    
    internal MenuOptionBase()
		{      
		}

    internal Control Control
    {
      get
      {
        return m_control;
      }
      set
      {
        m_control = value;
      }
    }

    internal string Id
    {
      get
      {
        return m_id;
      }
      set
      {
        m_id = value;
      }
    }

    internal MainMenuControl ParentControl
    {
      get
      {
        return m_parentControl;
      }
      set
      {
        m_parentControl = value;
      }
    }

    internal bool Selectable
    {
      get
      {
        return m_selectable;
      }
      set
      {
        m_selectable = value;
      }
    }

    internal virtual bool IsSelected
    {
      get
      {
        return false;
      }
    }

    internal virtual void PreRender()
    {
    }

	}

  public class LinkMenuOption : MenuOptionBase
  {
    string m_caption;
    string m_link;


    internal LinkMenuOption() : base()
    {
    }

    internal void Create(string caption, string link, string id)
    {
      HtmlGenericControl div = new HtmlGenericControl("Div");

      HtmlAnchor c = new HtmlAnchor();
      div.Controls.Add(c);

      c.InnerText = this.m_caption = caption;
      c.HRef = this.m_link = link;


      c.Attributes["class"] = EtiVoCss.MainMenu.Link;


      
      // Control is the div, not the anchor, which PreRender's cast to HtmlGenericControl relies
      // on.
      this.Control = div;


      this.Id = id;
    }
    
    internal override bool IsSelected
    {
      get
      {
        // Determine if this menu option is currently selected.

        string srcPath = this.ParentControl.Page.Request.FilePath;

        // For example, application path "/app" and file path "/app/Shows.aspx" leave
        // "/Shows.aspx"; the slash is then dropped, and a link "shows.aspx" matches because the
        // compare ignores case. A link that starts with a slash does not match.
        srcPath = srcPath.Substring(
            this.ParentControl.Page.Request.ApplicationPath.Length);

        if (srcPath.StartsWith(@"/"))
        {
          srcPath = srcPath.Substring(1);
        }
        
        return String.Compare(
            srcPath,
            this.m_link,
            true) == 0;
      }
    }

    internal override void PreRender()
    {
      HtmlGenericControl cell = (HtmlGenericControl)this.Control;

      string c = EtiVoCss.MainMenu.Unselected;
      if (IsSelected)
      {
        c = EtiVoCss.MainMenu.Selected;
      }
      cell.Attributes["Class"] = c;
    }

  }

}
