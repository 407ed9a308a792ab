/*
 * Finds skin and server objects for controls by walking up the parent chain to the nearest
 * provider; the internal static helpers also serve controls outside this class hierarchy.
 */
using System.Web.UI;
using EtiVo.Service.Api;

namespace EtiVo.Web.Controls
{
  public abstract class BaseControl : System.Web.UI.WebControls.WebControl
  {
    public BaseControl()
    {
    }

    protected ISkinInfo SkinInfo
    {
      get
      {
        return BaseControl.SkinInfoFromControl(this);
      }
    } 

    /// <summary>
    /// The search starts at c's parent, not at c; an ancestor provider must exist, or p is still
    /// null when the loop ends.
    /// </summary>
    internal static ISkinInfo SkinInfoFromControl(Control c)
    {
      ISkinInfoProvider p = null;
      while (c != null && p == null)
      {
        c = c.Parent;
        p = c as ISkinInfoProvider;
      }

      return p.Info;


    }

    protected EtiVoServer EtiVoServer
    {
      get
      {
        return EtiVoServerFromControl(this);
      }
    }

    internal static EtiVoServer EtiVoServerFromControl(Control c)
    {
      IEtiVoServerProvider p = null;
      while(c != null && p == null)
      {
        c = c.Parent;
        p = c as IEtiVoServerProvider;
      }

      return p.EtiVoServer;         
    }
}
}
