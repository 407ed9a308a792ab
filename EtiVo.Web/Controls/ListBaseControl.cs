/*
 * Abstract base for controls that render a list of items as a table: one header row, one detail
 * row per item, then an optional footer. Derived classes supply the column ids, the items, and the
 * label text and classes. Visibility is kept per column position in a bit array, and only visible
 * columns get cells, in AvailableColumns order.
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
  public abstract class ListBaseControl : BaseControl
  {
    /// <summary>
    /// Holds one bit per entry of AvailableColumns, matched by index rather than by column id.
    /// </summary>
    BitArray m_visibleColumns;

    protected abstract int[] AvailableColumns
    {      
      get;
    }

    protected abstract string GetClassForHeaderLabel(int id);
    protected abstract string GetClassForDetailLabel(int id);    

    protected abstract void FillDetailLabel(Label label, int column, Object item);
    protected abstract void FillHeaderLabel(Label label, int column);

    protected abstract IEnumerable ListItems
    {
      get;
    }

    
    public ListBaseControl()
    {
      // This calls the derived override before the derived constructor body runs, so
      // AvailableColumns must not depend on state set there. Its length must also stay fixed,
      // because the bit array is sized once here. All columns start hidden.
      m_visibleColumns = new BitArray(this.AvailableColumns.Length, false);
    }

    protected virtual void SetVisibleColumn(int id, bool visible)
    {
      // Looks up the id with a linear search. An id not in AvailableColumns is ignored, and when
      // ids are duplicated only the first entry changes; IsColumnVisible likewise reports unknown
      // ids as hidden.
      for (int i = 0; i < this.AvailableColumns.Length; i++)
      {
        if (id == this.AvailableColumns[i])
        {
          this.m_visibleColumns[i] = visible;
          return;
        }
      }

    }

    protected int VisibleColumnCount
    {
      get
      {
        int visibleColumnCount = 0;
        foreach (bool visible in this.m_visibleColumns)
        {
          if (visible)
          {
            visibleColumnCount++;
          }

        }

        return visibleColumnCount;
      }
    }

    protected virtual bool IsColumnVisible(int id)
    {

      for (int i = 0; i < this.AvailableColumns.Length; i++)
      {
        if (id == this.AvailableColumns[i])
        {
          return this.m_visibleColumns[i];
        }
      }
      return false;
    }

    protected virtual string GetClassForDetailCell(int id)
    {
      return EtiVoCss.GenericTable.CellDetail;
    }

    protected virtual string GetClassForHeaderCell(int id)
    {
      return EtiVoCss.GenericTable.CellHeader;
    }

    protected virtual string GetClassForDetailRow()
    {
      return EtiVoCss.GenericTable.DetailRow;
    }

    protected virtual string GetClassForHeaderRow()
    {
      return EtiVoCss.GenericTable.HeaderRow;
    }

    protected virtual string GetClassForTable()
    {
      return EtiVoCss.GenericTable.Table;
    }

    protected override void OnPreRender(EventArgs e)
    {
      base.OnPreRender(e);
    }

    protected override void CreateChildControls()
    {
      base.CreateChildControls();

      // The wrapping div clips the table to the control's box.
      HtmlGenericControl hack = new HtmlGenericControl("DIV");
      hack.Style.Add("overflow", "hidden");
      hack.Style.Add("width", "100%");
      hack.Style.Add("height", "100%");

      this.Controls.Add(hack);

      Table table = new Table();
      hack.Controls.Add(table);
      table.CssClass = GetClassForTable();


      // Header and detail rows skip the same hidden positions, so their cells line up column for
      // column; with columns {7, 3, 9} and only 9 and 7 visible, every row gets cells for 7 then
      // 9.
      AddHeaders(table);
      AddDetails(table);
      AddFooter(table);
    }


    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
    }



    /// <summary>
    /// Empty by default; override it to append rows after the detail rows.
    /// </summary>
    protected virtual void AddFooter(Table table)
    {
    }

    void AddDetails(Table table)
    {

      // With no items, only the header row and any footer are rendered. ListItems is read again by
      // the foreach, so it has to yield the same sequence both times.
      if (this.ListItems == null)
      {
        return;
      }

      foreach (Object c in this.ListItems)
      {
        AddDetailRows(table, c);
      }
    }

    void AddDetailRows(Table table, Object item)
    {
      TableRow row = new TableRow();
      table.Rows.Add(row);
      row.CssClass = this.GetClassForDetailRow();

      for (int i = 0; i < this.AvailableColumns.Length; i++)
      {
        if (this.m_visibleColumns[i])
        {
          AddDetailCell(row, this.AvailableColumns[i], item);
        }
      }
    }
    void AddDetailCell(TableRow row, int columnId, Object item)
    {
      TableCell cell = new TableCell();
      row.Cells.Add(cell);
      cell.CssClass = this.GetClassForDetailCell(columnId);

      Label label = new Label();
      cell.Controls.Add(label);
      label.CssClass = this.GetClassForDetailLabel(columnId);
      FillDetailLabel(label, columnId, item);
    }


    void AddHeaderCell(TableRow row, int columnId)
    {
      TableCell cell = new TableCell();
      row.Cells.Add(cell);
      cell.CssClass = GetClassForHeaderCell(columnId);
      Label label = new Label();
      cell.Controls.Add(label);
      label.CssClass = GetClassForHeaderLabel(columnId);
      FillHeaderLabel(label, columnId);
    }

    void AddHeaders(Table table)
    {
      TableRow row = new TableRow();
      table.Rows.Add(row);

      row.CssClass = this.GetClassForHeaderRow();

      for (int i = 0; i < this.AvailableColumns.Length; i++)
      {
        if (this.m_visibleColumns[i])
        {
          AddHeaderCell(row, this.AvailableColumns[i]);
        }
      }
    }
  }
}
