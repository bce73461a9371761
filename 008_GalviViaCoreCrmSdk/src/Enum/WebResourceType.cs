namespace GalviVia.Core.Enum
{
    /// <summary>
    /// The webresourcetype codes of CRM web resources.
    /// </summary>
    public enum WebResourceType
    {
        HTML = 1,
        CSS = 2,
        JSCRIPT = 3,
        XML = 4,
        PNG = 5,
        JPG = 6,
        GIF = 7,
        SILVERLIGHT_CODE = 8,
        XSL = 9,
        ICO = 10
    }
}
