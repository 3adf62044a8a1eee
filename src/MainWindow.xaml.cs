/*
 * Shows a navigation shell in which the Tag of the chosen NavigationView menu item decides which
 * page the ContentFrame shows. Navigation happens only in the SelectionChanged handler, so
 * selecting the first item on load and SelectItemByTag both reach a page by changing the
 * selection.
 */
namespace AdministracionConsultorio
{
    using global::Clinic.Support;
    using global::Microsoft.UI.Xaml.Controls;
    using global::System;
    using Muxc = global::Microsoft.UI.Xaml.Controls;
    using Windows.Foundation;

    public sealed partial class MainWindow : global::Microsoft.UI.Xaml.Window
    {
        public MainWindow()
        {
            this.InitializeComponent();
            this.Title = global::App.Text.StringTable.d();
            this.AppWindow.SetIcon(global::App.Text.StringTable.E());
        }

        /// <summary>
        /// Only top-level MenuItems are searched and the first matching Tag wins. If none matches,
        /// the selection and the current page stay as they are.
        /// </summary>
        public void SelectItemByTag(string page)
        {
            foreach (var item in NavView.MenuItems)
            {
                if (item is Muxc.NavigationViewItem nvItem && nvItem.Tag?.ToString() == page)
                {
                    NavView.SelectedItem = nvItem;
                    break;
                }
            }
        }

        private void NavView_Loaded(object sender, global::Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            // This throws if MenuItems is empty; otherwise the selection change it causes performs
            // the first navigation.
            NavView.SelectedItem = NavView.MenuItems[0];
        }

        private void NavView_SelectionChanged(global::Microsoft.UI.Xaml.Controls.NavigationView sender, global::Microsoft.UI.Xaml.Controls.NavigationViewSelectionChangedEventArgs args)
        {
            // The pattern fails on a null container, so a cleared selection navigates nowhere.
            if (args.SelectedItemContainer is Muxc.NavigationViewItem item)
            {
                // A missing Tag becomes an empty string so the comparisons below run without a
                // null check.
                string tag = item.Tag?.ToString() ?? string.Empty;
                // Tags are compared in order; a tag matching none of them leaves the frame on its
                // current page.
                if (tag == global::App.Text.StringTable.e()) ContentFrame.Navigate(typeof(Views.BienvenidaPage));
                else if (tag == global::App.Text.StringTable.F()) ContentFrame.Navigate(typeof(Views.RecetaPage));
                else if (tag == global::App.Text.StringTable.G()) ContentFrame.Navigate(typeof(Views.PacientesPage));
                else if (tag == global::App.Text.StringTable.H()) ContentFrame.Navigate(typeof(Views.HistoriaClinicaPage));
                else if (tag == global::App.Text.StringTable.I()) ContentFrame.Navigate(typeof(Views.PresupuestosPage));
                else if (tag == global::App.Text.StringTable.J()) ContentFrame.Navigate(typeof(Views.CatalogoMedicamentosPage));
                else if (tag == global::App.Text.StringTable.f()) ContentFrame.Navigate(typeof(Views.ConfiguracionPage));
                else if (tag == global::App.Text.StringTable.g()) ContentFrame.Navigate(typeof(Views.HistorialRecetasPage));
                else if (tag == global::App.Text.StringTable.h()) ContentFrame.Navigate(typeof(Views.NotasEvolucionPage));
                else if (tag == global::App.Text.StringTable.i()) ContentFrame.Navigate(typeof(Views.CatalogoTratamientosPage));
                else if (tag == global::App.Text.StringTable.j()) ContentFrame.Navigate(typeof(Views.OdontogramaPage));
            }
        }
    }
}
