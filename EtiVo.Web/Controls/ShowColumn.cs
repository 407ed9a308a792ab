/*
 * Column ids for the show table, cast to and from int.
 */
namespace EtiVo.Web.Controls
{
    public enum ShowColumn
    {
        Title = 0,
        Episode = 1,
        Aired = 2,
        Size = 3,
        Completed = 4,
        Links = 5,
        Description = 6
    }
}
