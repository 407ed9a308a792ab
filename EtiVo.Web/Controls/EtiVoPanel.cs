/*
 * Wraps a panel's content in a 3-by-3 table. The eight outer cells carry per-side CSS classes and
 * optional skin images, and the panel's own child controls are moved into the middle cell.
 * SpecialCorners picks which sides get the "Special" class infix and the ".Special" image id
 * suffix.
 */
using System.Web.UI.WebControls;
using System.Web.UI;
using System.ComponentModel;

namespace EtiVo.Web.Controls
{
  [ToolboxData("<{0}:EtiVoPanel runat=server></{0}:EtiVoPanel>")]
  [ParseChildren(false)]
  [PersistChildren(true)]

	public class EtiVoPanel : Panel
	{
    Sides m_specialCorners = Sides.None;

    public EtiVoPanel() : base() 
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
    /// Maps a grid position to a one-bit flag at index y*3+x, so the nine cells get distinct bits
    /// from 1 to 256; for example (2,1) gives 1 &lt;&lt; 5 = 32.
    /// </summary>
    static Sides SideFromCoordinate(int x, int y)
    {      
      int z = y * 3 + x;
      z = (1 << z);
      return (Sides)z;
      
    }

    string ClassNameFromSide(Sides side)
    {
      bool special = ((this.SpecialCorners & side) == side );
      string infix = special ? "Special" : "";
      return "EtiVoPanel" + infix + side.ToString();
    }

    void MoveAllChildControls(WebControl c)
    {
      // Each Add takes the child out of this panel's collection, so Controls[0] moves on to the
      // next child and the loop ends when the panel is empty.
      while(this.Controls.Count > 0)
      {
        c.Controls.Add(this.Controls[0]);
      }
    }

    [DefaultValue(Sides.None)]
    [Category("Appearance")]
    public Sides SpecialCorners
    {
      get
      {
        return m_specialCorners;
      }
      set
      {
        m_specialCorners = value;
      }
    }

    
    protected override void CreateChildControls()
    {
      base.CreateChildControls();

      Table table = new Table();
      table.CssClass = EtiVoCss.Panel.Base;
      TableCell centerCell = null;
      for(int y = 0;y < 3; y++)
      {
        TableRow row = new TableRow();
        table.Rows.Add(row);

        for(int x = 0;x < 3; x++)
        {
          Sides side = SideFromCoordinate(x,y);
          TableCell cell = new TableCell();
          row.Cells.Add(cell);

          cell.CssClass = ClassNameFromSide(side) + " " + EtiVoCss.Panel.BorderBase;

          string imageId = "Panel." + side.ToString();
          if((SpecialCorners & side) == side)
          {
            imageId += ".Special";
          }
          string imageUrl = this.SkinInfo.GetImageById(imageId);
          if(imageUrl != null)
          {
            PNGImage img = new PNGImage();
            cell.Controls.Add(img);
            img.ImageUrl = imageUrl;            
          }

          if(side == Sides.Middle)
          {
            centerCell = cell;
          }
        }
      }

      // The children are moved before the table is added, so the table ends up as the panel's only
      // child; in the other order the loop would move the table itself too.
      MoveAllChildControls(centerCell);
      this.Controls.Add(table);
    }

    protected override void Render(HtmlTextWriter writer)
    {
      base.Render (writer);
    }
	}
}
