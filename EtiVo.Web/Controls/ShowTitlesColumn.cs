namespace EtiVo.Web.Controls
{
    /// <summary>
    /// Columns used in the titles table view.
    /// </summary>
    public enum ShowTitlesColumn
    {
        /// <summary>
        /// Cast to and from int column ids; keep the numbers stable.
        /// </summary>
        Title = 0,
        Count = 1
    }
}
