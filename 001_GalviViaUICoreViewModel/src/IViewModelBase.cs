namespace GalviVia.UI.Core.ViewModel
{
    /// <summary>
    /// What a view knows of its view model: the view it belongs to, and how it closes.
    /// </summary>
    public interface IViewModelBase
    {
        View.ViewBase View { get; set; }

        void CloseView();
    }
}
