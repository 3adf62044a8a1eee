/*
 * Lets the user search, add, edit and delete treatments that have a name and a price, stored
 * through a SQLite-backed repository. The constructor loads the full list and clears the form.
 * Every save or delete reloads from the repository, reapplies the search filter and returns the
 * form to new-entry mode. Whether the treatment being edited is set decides if a save inserts or
 * updates, and selecting a list item fills the form from that item.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Clinic.Support;
using AdministracionConsultorio.Models;

namespace AdministracionConsultorio.Views;

public sealed partial class CatalogoTratamientosPage : Page
{
    private readonly SqliteClinicRepository _db = new();

    /// <summary>
    /// Full catalog as last loaded; the bound collection below holds only the entries that match
    /// the search.
    /// </summary>
    private System.Collections.Generic.List<Tratamiento> _todos = new();
    public ObservableCollection<Tratamiento> TratamientosFiltrados { get; set; } = new();

    public CatalogoTratamientosPage()
    {
        InitializeComponent();

        // Shows prices with two decimals and group separators, rounding half up to the cent.
        var formato = new Windows.Globalization.NumberFormatting.DecimalFormatter
        {
            FractionDigits = 2,
            IsGrouped = true,
            NumberRounder = new Windows.Globalization.NumberFormatting.IncrementNumberRounder { Increment = 0.01, RoundingAlgorithm = Windows.Globalization.NumberFormatting.RoundingAlgorithm.RoundHalfUp }
        };
        NbPrecio.NumberFormatter = formato;

        CargarTratamientos();
        PrepararNuevo();
    }

    /// <summary>
    /// Null means the form creates a new treatment; otherwise it holds the selected item, whose Id
    /// a save reuses.
    /// </summary>
    private Tratamiento? _enEdicion;

    private void CargarTratamientos()
    {
        _todos = _db.GetTreatments();
        AplicarFiltro();
    }

    private void AplicarFiltro()
    {
        string buscado = TxtBuscar.Text.Trim();
        // Matching is culture-aware and ignores case and accents, so "resina" finds "Résina"
        // anywhere in the name.
        var compare = System.Globalization.CultureInfo.CurrentCulture.CompareInfo;
        var opciones = System.Globalization.CompareOptions.IgnoreCase | System.Globalization.CompareOptions.IgnoreNonSpace;

        var visibles = buscado.Length == 0
            ? _todos
            : _todos.Where(t => compare.IndexOf(t.Nombre, buscado, opciones) >= 0).ToList();

        TratamientosFiltrados.Clear();
        foreach (var t in visibles) TratamientosFiltrados.Add(t);

        // Depends on the full list, not the filtered one, so a search with no results does not
        // show the empty-catalog message.
        TxtSinTratamientos.Visibility = _todos.Count == 0 ? Visibility.Visible : Visibility.Collapsed;
    }

    private void TxtBuscar_TextChanged(object sender, TextChangedEventArgs e)
    {
        AplicarFiltro();
    }

    private void PrepararNuevo()
    {
        _enEdicion = null;
        // Clearing the selection raises SelectionChanged, which returns early because the item is
        // null.
        ListaTratamientos.SelectedItem = null;
        TxtTituloFormulario.Text = "Nuevo tratamiento";
        TxtNombre.Text = "";
        // NaN leaves the NumberBox blank instead of showing 0.
        NbPrecio.Value = double.NaN;
        BtnEliminar.Visibility = Visibility.Collapsed;
    }

    private void ListaTratamientos_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        // Also reached when the selection is cleared, leaving the form untouched.
        if (ListaTratamientos.SelectedItem is not Tratamiento t) return;
        _enEdicion = t;
        TxtTituloFormulario.Text = "Editando tratamiento";
        TxtNombre.Text = t.Nombre;
        NbPrecio.Value = (double)t.Precio;
        BtnEliminar.Visibility = Visibility.Visible;
    }

    private void BtnNuevo_Click(object sender, RoutedEventArgs e)
    {
        PrepararNuevo();
    }

    private async void BtnGuardar_Click(object sender, RoutedEventArgs e)
    {
        string nombre = TxtNombre.Text.Trim();
        if (nombre.Length == 0)
        {
            await MostrarMensaje("Falta información", "Escribe el nombre del tratamiento.");
            return;
        }

        // An empty NumberBox reports NaN, so a blank price is saved as 0. Rounding to cents half up
        // matches what the formatter displays, e.g. 149.985 becomes 149.99.
        decimal precio = double.IsNaN(NbPrecio.Value) ? 0m : System.Math.Round((decimal)NbPrecio.Value, 2, System.MidpointRounding.AwayFromZero);

        var t = new Tratamiento { Nombre = nombre, Precio = precio };

        if (_enEdicion == null)
        {
            _db.InsertTreatment(t);
            TxtEstado.Text = "Tratamiento agregado.";
        }
        else
        {
            // A fresh object carries the edited values, and copying the Id makes the update target
            // the selected row.
            t.Id = _enEdicion.Id;
            _db.UpdateTreatment(t);
            TxtEstado.Text = "Tratamiento actualizado.";
        }

        // Reloading before the reset refreshes the list, and the reset drops the selection of the
        // old object.
        CargarTratamientos();
        PrepararNuevo();

        TxtEstado.Visibility = Visibility.Visible;
        // The message stays visible for two seconds after the form has already been cleared.
        await System.Threading.Tasks.Task.Delay(2000);
        TxtEstado.Visibility = Visibility.Collapsed;
    }

    private async void BtnEliminar_Click(object sender, RoutedEventArgs e)
    {
        if (_enEdicion == null) return;

        // Close is the default button, so pressing Enter cancels instead of deleting.
        var dialog = new ContentDialog
        {
            Title = "Eliminar tratamiento",
            Content = "¿Eliminar \"" + _enEdicion.Nombre + "\" del catálogo? Los presupuestos ya hechos no se modifican.",
            PrimaryButtonText = "Eliminar",
            CloseButtonText = "Cancelar",
            DefaultButton = ContentDialogButton.Close,
            XamlRoot = Content.XamlRoot
        };
        // Only the Eliminar button deletes; Cancelar or dismissing the dialog changes nothing.
        if (await dialog.ShowAsync() == ContentDialogResult.Primary)
        {
            _db.DeleteTreatment(_enEdicion.Id);
            CargarTratamientos();
            PrepararNuevo();
        }
    }

    private async Task MostrarMensaje(string titulo, string mensaje)
    {
        var dialog = new ContentDialog
        {
            Title = titulo,
            Content = mensaje,
            CloseButtonText = "Aceptar",
            XamlRoot = Content.XamlRoot
        };
        await dialog.ShowAsync();
    }
}
