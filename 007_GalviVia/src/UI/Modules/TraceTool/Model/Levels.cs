/*
 * Numeric trace levels that match RetrieveLevels' values for Error through Warning.
 */
namespace GalviVia.UI.Modules.TraceTool.Model
{
    public enum Levels
    {
        Error = 1,
        Info = 2,
        Verbose = 3,
        Warning = 4
    }
}
