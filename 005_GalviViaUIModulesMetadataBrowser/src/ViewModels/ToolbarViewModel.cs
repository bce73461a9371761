/*
 * Toolbar commands for the BodyRegion: opening the entities list and exporting the active view to
 * Excel. Only one EntitiesView is kept in the region, keyed by its type name. Later requests
 * activate that view. Export is enabled only while the first active view is an EntitiesView or
 * EntityView, and it is rechecked whenever the region's active views change. For an EntitiesView,
 * its uxData grid is exported. For an EntityView, the user picks a file, then the four
 * relationship and attribute grids are written as named sheets on the view's dispatcher.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using GalviVia.UI.Core.ViewModel;
using GalviVia.UI.Core.View;
using System.Windows.Controls;
using GalviVia.UI.Modules.MetadataBrowser.Views;
using System.Windows.Threading;
using GalviVia.Core;
using GalviVia.UI.Core.Events;

namespace GalviVia.UI.Modules.MetadataBrowser.ViewModels
{
    public class ToolbarViewModel : ViewModelBase
    {
        public DelegateCommand<object> ViewEntitiesCommand { get; private set; }
        public DelegateCommand<object> ExportToExcelCommand { get; private set; }

        public ToolbarViewModel(IRegionManager regionManager, IEventAggregator eventAggregator, IUnityContainer container) : base(regionManager, eventAggregator, container)
        {
            HeaderInfo = "Metadata Browser";

            ViewEntitiesCommand = new DelegateCommand<object>(ViewEntities, CanViewEntities);
            ExportToExcelCommand = new DelegateCommand<object>(ExportToExcel, CanExportToExcel);

            // Re-evaluates CanExportToExcel each time a view is activated or deactivated in
            // BodyRegion, so the export button follows the active view.
            RegionManager.Regions["BodyRegion"].ActiveViews.CollectionChanged += delegate
            {
                ExportToExcelCommand.RaiseCanExecuteChanged();
            };
        }

        private void ViewEntities(object commandArg)
        {
            // The full type name is the view's name in the region, so at most one EntitiesView is
            // added; later calls just activate it.
            string dataTypeView = typeof(EntitiesView).FullName;
            var region = RegionManager.Regions["BodyRegion"];
            var view = region.GetView(dataTypeView);

            if (view == null)
            {
                // Resolving through the container injects a new EntitiesViewModel, which starts
                // retrieving entities immediately.
                var newView = UnityContainer.Resolve<EntitiesView>();

                region.Add(newView, dataTypeView);
                region.Activate(newView);

                // ViewAddedEvent is published only when the view is first added, not on
                // reactivation.
                EventAggregator.GetEvent<ViewAddedEvent>().Publish(newView);
            }
            else
                region.Activate(view);
        }

        private bool CanViewEntities(object commandArg)
        {
            return true;
        }


        private void ExportToExcel(object commandArg)
        {
            // Only the first active view in BodyRegion is considered.
            object activeView = RegionManager.Regions["BodyRegion"].ActiveViews.FirstOrDefault();
            if (activeView != null)
            {
                // Active views in BodyRegion are expected to derive from ViewBase; the cast throws
                // otherwise.
                ViewBase view = (ViewBase)activeView;

                // Exact type comparison, so a subclass of EntitiesView or EntityView does not
                // match.
                if (view.GetType() == typeof(EntitiesView))
                {
                    // The grid is looked up by its XAML name uxData; if it is not found, nothing
                    // is exported.
                    object grdObj = view.FindName("uxData");
                    if (grdObj != null)
                        ExportGridToExcel((DataGrid)grdObj);
                }
                else if (view.GetType() == typeof(EntityView))
                {
                    var objSFD = new System.Windows.Controls.SaveFileDialog();
                    objSFD.DefaultExt = "xml";
                    objSFD.Filter = "Excel XML (*.xml)|*.xml";
                    objSFD.FilterIndex = 1;

                    // ShowDialog gives true only when the user confirms a file; cancelling yields
                    // false, and nothing is written.
                    Nullable<bool> result = objSFD.ShowDialog();

                    if (result == true)
                    {
                        // Takes the text after the last dot of the chosen file name and
                        // uppercases it; "schema.xml" gives "XML".
                        string strFormat = objSFD.SafeFileName.Substring(objSFD.SafeFileName.LastIndexOf('.') + 1).ToUpper();
                        // Filled inside the dispatched action, not here.
                        List<DataGridExportSheet> dataGrids = new List<DataGridExportSheet>();
                        EntityView entityView = (EntityView)view;

                        Action uiUpdate = () =>
                        {
                            // Each tab is selected and laid out in turn so its grid goes through
                            // layout before export; the first tab is then reselected so the view
                            // ends where it started.
                            foreach (TabItem tab in entityView.uxTab.Items)
                            {
                                tab.IsSelected = true;
                                tab.UpdateLayout();
                            }

                            ((TabItem)(entityView.uxTab.Items[0])).IsSelected = true;
                            ((TabItem)(entityView.uxTab.Items[0])).UpdateLayout();

                            // Sheets are written in this order: Attributes, Many To One, Many To
                            // Many, One To Many, one per grid.
                            dataGrids.Add(new DataGridExportSheet()
                            {
                                Grid = entityView.uxData,
                                Name = "Attributes"
                            });
                            dataGrids.Add(new DataGridExportSheet()
                            {
                                Grid = entityView.uxManyToOne,
                                Name = "Many To One"
                            });
                            dataGrids.Add(new DataGridExportSheet()
                            {
                                Grid = entityView.uxManyToMany,
                                Name = "Many To Many"
                            });
                            dataGrids.Add(new DataGridExportSheet()
                            {
                                Grid = entityView.uxOneToMany,
                                Name = "One To Many"
                            });

                            // OpenFile opens the file chosen in the dialog, and strFormat from its
                            // extension is passed as the export format.
                            DataGridExtensions.ExportDataGrids(dataGrids, objSFD.OpenFile(), strFormat);
                        };

                        // The tab switching and export are queued on the view's dispatcher.
                        entityView.Dispatcher.BeginInvoke(uiUpdate);
                    }
                }
            }
        }

        private void ExportGridToExcel(DataGrid Grid)
        {
            // A null ItemsSource means the grid was never bound; an empty bound collection is
            // still exported.
            if (Grid.ItemsSource != null)
                DataGridExtensions.ExportDataGrid(Grid);
            else
            {
                ChildWindow cWindow = new ChildWindow();
                cWindow.Content = "No data to export";
                cWindow.Show();
            }
        }

        /// <summary>
        /// Uses the same first-active-view type checks as ExportToExcel, so the command is enabled
        /// only for the two exportable views.
        /// </summary>
        private bool CanExportToExcel(object commandArg)
        {
            bool canExport = false;

            object activeView = RegionManager.Regions["BodyRegion"].ActiveViews.FirstOrDefault();
            if (activeView != null)
            {
                ViewBase view = (ViewBase)activeView;
                if (view.GetType() == typeof(EntitiesView) || view.GetType() == typeof(EntityView))
                {
                    canExport = true;
                }
            }

            return canExport;
        }
    }
}
