/*
 * Two sort orders, with member names kept lowercase as written.
 */
namespace GalviVia.UI.Modules.ODataQueryDesigner.Model
{
    public enum SortDirection
    {
        asc,
        desc
    }
}
