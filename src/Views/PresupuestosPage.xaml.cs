using System.Collections.ObjectModel;
using AdministracionConsultorio.Models;
using Clinic.Support;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Windows.Globalization.NumberFormatting;

namespace AdministracionConsultorio.Views;

/// <summary>
/// Presupuestos de tratamiento del consultorio.
///
/// Columna izquierda: buscador de pacientes. Al elegir uno, el panel derecho se
/// llena con SUS presupuestos: se elige uno (o se crea uno nuevo), se arman sus
/// tratamientos y se registran abonos. El total y el saldo se recalculan solos.
/// Cuando hay tratamientos, el botón de PDF genera el presupuesto impreso y lo abre.
/// </summary>
public sealed partial class PresupuestosPage : Page
{
    private readonly SqliteClinicRepository _db = new();
    private readonly PdfReportBuilder _pdfService = new();
    private readonly ConfigurationStore _configService = new();

    // Todos los pacientes y lo que se muestra después de filtrar por el buscador.
    private List<Paciente> _todosPacientes = [];
    public ObservableCollection<Paciente> PacientesFiltrados { get; set; } = [];

    private Paciente? _pacienteSeleccionado;

    // Los tratamientos que se pueden elegir al capturar uno nuevo.
    private List<Tratamiento> _catalogo = [];

    // Presupuestos del paciente y detalles/abonos del presupuesto seleccionado.
    public ObservableCollection<Presupuesto> Presupuestos { get; set; } = [];
    public ObservableCollection<PresupuestoDetalle> Detalles { get; set; } = [];
    public ObservableCollection<Abono> Abonos { get; set; } = [];

    // Presupuesto que se está mostrando a la derecha.
    private Presupuesto? _presupuestoActual;

    // Mientras es true, cambiar un control en pantalla no actualiza ni guarda
    // (para poder cerrar y abrir las vistas sin efectos secundarios).
    private bool _cargando;

    // Las opciones de los dos ComboBox; se guardan tal como se muestran.
    private static readonly string[] EstadosPresupuesto = ["Pendiente", "Aceptado", "Terminado", "Cancelado"];
    private static readonly string[] FormasPago = ["Efectivo", "Tarjeta", "Transferencia", "Otro"];

    public PresupuestosPage()
    {
        InitializeComponent();

        // Each NumberBox gets its own formatter instance from CrearFormatoMoneda.
        NbPrecio.NumberFormatter = CrearFormatoMoneda();
        NbMonto.NumberFormatter = CrearFormatoMoneda();
        CbEstado.ItemsSource = EstadosPresupuesto;
        CbFormaPago.ItemsSource = FormasPago;
        CbFormaPago.SelectedIndex = 0;

        // The catalogue is read once, when the page is created. Changes made to it elsewhere
        // appear only after the page is built again.
        _catalogo = _db.GetTreatments();
        CargarPacientes();
    }

    // Cantidades con dos decimales, también para la captura con el teclado.
    private static DecimalFormatter CrearFormatoMoneda()
    {
        return new DecimalFormatter
        {
            IsGrouped = true,
            FractionDigits = 2,
            NumberRounder = new IncrementNumberRounder
            {
                Increment = 0.01,
                RoundingAlgorithm = RoundingAlgorithm.RoundHalfUp
            }
        };
    }

    // ---------------------------------------------------------------
    // COLUMNA IZQUIERDA: BUSCADOR DE PACIENTES
    // ---------------------------------------------------------------

    private void CargarPacientes()
    {
        _todosPacientes = _db.GetPatients();
        PacientesFiltrados.Clear();
        foreach (var p in _todosPacientes)
        {
            PacientesFiltrados.Add(p);
        }
    }

    // Filtramos en tiempo real mientras escribe
    private void TxtBuscar_TextChanged(object sender, TextChangedEventArgs e)
    {
        // The search is lower-cased, and the name fields are lower-cased below, so the match
        // ignores case. Blank input shows every patient.
        string filtro = TxtBuscar.Text.ToLower();
        PacientesFiltrados.Clear();

        var coincidencias = string.IsNullOrWhiteSpace(filtro)
            ? _todosPacientes
            : _todosPacientes.Where(p =>
                p.Nombre.ToLower().Contains(filtro) ||
                p.ApellidoPaterno.ToLower().Contains(filtro) ||
                p.ApellidoMaterno.ToLower().Contains(filtro));

        foreach (var p in coincidencias)
        {
            PacientesFiltrados.Add(p);
        }
    }

    // Al elegir un paciente se muestran sus presupuestos a la derecha, sin
    // ninguno abierto todavía.
    private void ListaPacientes_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (ListaPacientes.SelectedItem is Paciente paciente)
        {
            _pacienteSeleccionado = paciente;
            PanelContenido.Visibility = Visibility.Visible;
            TxtSinSeleccion.Visibility = Visibility.Collapsed;
            TxtTitulo.Text = "Presupuestos — " + paciente.NombreCompleto;

            RecargarListaPresupuestos();
            // A patient opens with no budget selected. The detail panel stays hidden until a
            // budget is chosen or created.
            MostrarPresupuesto(null);
        }
    }

    // ---------------------------------------------------------------
    // LISTA DE PRESUPUESTOS DEL PACIENTE (arriba a la derecha)
    // ---------------------------------------------------------------

    // Vuelve a cargar la lista de presupuestos del paciente y deja seleccionado
    // el indicado (si lo hay), aunque se haya movido de lugar al cambiarle la
    // fecha o el estado. Devuelve el presupuesto seleccionado.
    private Presupuesto? RecargarListaPresupuestos(int? seleccionarId = null)
    {
        // Setting SelectedItem below raises ListaPresupuestos_SelectionChanged. The flag makes
        // that handler return early, so callers decide whether and when to call
        // MostrarPresupuesto.
        _cargando = true;

        Presupuestos.Clear();
        if (_pacienteSeleccionado is not null)
        {
            foreach (var p in _db.GetBudgets(_pacienteSeleccionado.Id))
            {
                Presupuestos.Add(p);
            }
        }

        var aSeleccionar = seleccionarId is not null
            ? Presupuestos.FirstOrDefault(p => p.Id == seleccionarId.Value)
            : null;
        // Without an id this clears the selection, for example after a budget is deleted.
        ListaPresupuestos.SelectedItem = aSeleccionar;

        bool hay = Presupuestos.Count > 0;
        ListaPresupuestos.Visibility = hay ? Visibility.Visible : Visibility.Collapsed;
        TxtSinPresupuestos.Visibility = hay ? Visibility.Collapsed : Visibility.Visible;

        _cargando = false;
        return aSeleccionar;
    }

    // Elegir otro presupuesto de la lista lo muestra con sus tratamientos y
    // abonos.
    private void ListaPresupuestos_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (_cargando) return;
        MostrarPresupuesto(ListaPresupuestos.SelectedItem as Presupuesto);
    }

    // Abre un presupuesto nuevo vacío del paciente y lo deja seleccionado,
    // para capturar el primer tratamiento.
    private void BtnNuevoPresupuesto_Click(object sender, RoutedEventArgs e)
    {
        // Creating a budget needs a patient to own it.
        if (_pacienteSeleccionado is null) return;

        var nuevo = new Presupuesto
        {
            PacienteId = _pacienteSeleccionado.Id,
            Fecha = DateTime.Today,
            Estado = "Pendiente"
        };
        int id = _db.InsertBudget(nuevo);

        // Shows the list's own instance of the new budget, so later edits stay in sync with the
        // list.
        var aSeleccionar = RecargarListaPresupuestos(id);
        MostrarPresupuesto(aSeleccionar);
        TxtPieza.Focus(FocusState.Programmatic);
    }

    // Muestra ese presupuesto a la derecha y carga sus tratamientos y abonos, o
    // lo oculta si no hay ninguno seleccionado.
    private void MostrarPresupuesto(Presupuesto? p)
    {
        _presupuestoActual = p;
        if (p is null)
        {
            PanelDetalle.Visibility = Visibility.Collapsed;
            return;
        }

        // Filling the date, state and notes controls raises their change events. The flag keeps
        // those handlers from saving the values just read back into the database.
        _cargando = true;
        PanelDetalle.Visibility = Visibility.Visible;
        TxtTituloDetalle.Text = "Presupuesto del " + p.FechaTexto;
        CdpFecha.Date = new DateTimeOffset(p.Fecha);
        int posEstado = Array.IndexOf(EstadosPresupuesto, p.Estado);
        // A state not found in EstadosPresupuesto is shown as the first option. Because the flag
        // is set, that choice is not saved until the user changes it.
        CbEstado.SelectedIndex = posEstado >= 0 ? posEstado : 0;
        TxtNotas.Text = p.Notas;
        _cargando = false;

        LimpiarCapturaTratamiento();
        LimpiarCapturaAbono();
        CargarDetallesYAbonos();
    }

    // ---------------------------------------------------------------
    // TRATAMIENTOS DEL PRESUPUESTO
    // ---------------------------------------------------------------

    // Vuelve a leer de la base los tratamientos y abonos del presupuesto
    // seleccionado y recalcula el total y el saldo.
    private void CargarDetallesYAbonos()
    {
        Detalles.Clear();
        Abonos.Clear();

        // The lists are cleared before this check, so with no budget open the totals and lists are
        // empty.
        if (_presupuestoActual is null) return;

        foreach (var d in _db.GetBudgetDetails(_presupuestoActual.Id))
        {
            Detalles.Add(d);
        }

        foreach (var a in _db.GetPayments(_presupuestoActual.Id))
        {
            Abonos.Add(a);
        }

        ListaDetalles.Visibility = Detalles.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
        TxtSinDetalles.Visibility = Detalles.Count > 0 ? Visibility.Collapsed : Visibility.Visible;
        ListaAbonos.Visibility = Abonos.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
        TxtSinAbonos.Visibility = Abonos.Count > 0 ? Visibility.Collapsed : Visibility.Visible;

        ActualizarTotales();
    }

    // Muestra debajo de la lista el total del presupuesto, lo que lleva pagado
    // y el saldo que falta. Si el paciente pagó de más, lo indica.
    private void ActualizarTotales()
    {
        decimal total = Detalles.Sum(d => d.Precio);
        decimal pagado = Abonos.Sum(a => a.Monto);
        // A negative balance means the patient paid more than the total. It is shown below as a
        // positive amount in favour of the patient.
        decimal saldo = total - pagado;

        TxtTotal.Text = $"${total:N2}";
        TxtPagado.Text = $"${pagado:N2}";

        if (saldo > 0)
        {
            TxtSaldoTitulo.Text = "Saldo pendiente";
            TxtSaldo.Text = $"${saldo:N2}";
            TxtSaldo.Foreground = new Microsoft.UI.Xaml.Media.SolidColorBrush(Microsoft.UI.Colors.Firebrick);
        }
        else if (saldo == 0)
        {
            TxtSaldoTitulo.Text = "Saldo";
            TxtSaldo.Text = "$0.00";
            TxtSaldo.Foreground = new Microsoft.UI.Xaml.Media.SolidColorBrush(Microsoft.UI.Colors.Green);
        }
        else
        {
            TxtSaldoTitulo.Text = "Saldo a favor del paciente";
            TxtSaldo.Text = $"${-saldo:N2}";
            TxtSaldo.Foreground = new Microsoft.UI.Xaml.Media.SolidColorBrush(Microsoft.UI.Colors.SteelBlue);
        }
    }

    // Tras cambiar los tratamientos o abonos de un presupuesto: volver a
    // mostrarlos, recalcular el total y el saldo, y refrescar la lista para que
    // los cambios se vean enseguida. Conserva el presupuesto seleccionado, por si
    // cambiar la fecha lo mueve de lugar en la lista.
    private void DespuesDeCambio()
    {
        CargarDetallesYAbonos();
        if (_presupuestoActual is not null)
        {
            // RecargarListaPresupuestos rebuilds the list from the database, so the selected item
            // is a new object. Reassigning keeps _presupuestoActual as the same instance shown in
            // the list. If the id is no longer found, the old instance is kept so the panel still
            // has a budget to work with.
            _presupuestoActual = RecargarListaPresupuestos(_presupuestoActual.Id) ?? _presupuestoActual;
        }
    }

    // Guarda la fecha, el estado y las notas del presupuesto seleccionado.
    private void GuardarCabecera()
    {
        if (_presupuestoActual is null) return;
        _db.UpdateBudget(_presupuestoActual);
        TxtTituloDetalle.Text = "Presupuesto del " + _presupuestoActual.FechaTexto;
        // Volver a cargar la lista por si la fecha o el estado lo mueven de lugar.
        _presupuestoActual = RecargarListaPresupuestos(_presupuestoActual.Id) ?? _presupuestoActual;
    }

    private void CdpFecha_DateChanged(CalendarDatePicker sender, CalendarDatePickerDateChangedEventArgs args)
    {
        if (_cargando || _presupuestoActual is null) return;
        // Clearing the picker is not allowed. The stored date is put back, with the flag set so
        // this handler does not run again for the restored value.
        if (sender.Date is null)
        {
            _cargando = true;
            sender.Date = new DateTimeOffset(_presupuestoActual.Fecha);
            _cargando = false;
            return;
        }
        // Only the date part is kept. The time of day from the picker is dropped.
        _presupuestoActual.Fecha = sender.Date.Value.Date;
        GuardarCabecera();
    }

    private void CbEstado_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (_cargando || _presupuestoActual is null) return;
        if (CbEstado.SelectedItem is string estado)
        {
            _presupuestoActual.Estado = estado;
            GuardarCabecera();
        }
    }

    // Al salir del campo de notas se guardan, pero solo si cambiaron.
    private void TxtNotas_LostFocus(object sender, RoutedEventArgs e)
    {
        if (_cargando || _presupuestoActual is null) return;
        string notas = TxtNotas.Text.Trim();
        // The text is trimmed before comparing, so adding only surrounding spaces does not trigger
        // a save.
        if (notas == _presupuestoActual.Notas) return;
        _presupuestoActual.Notas = notas;
        GuardarCabecera();
    }

    private void LimpiarCapturaTratamiento()
    {
        TxtPieza.Text = "";
        AsbTratamiento.Text = "";
        NbPrecio.Value = double.NaN;
    }

    // Al tocar el campo se despliega la lista completa de tratamientos del
    // catálogo, para no tener que acordarse de cómo se llama el que se quiere.
    private void AsbTratamiento_GotFocus(object sender, RoutedEventArgs e)
    {
        // The full catalogue is offered only when the box is empty, so focusing a box that already
        // has text keeps its filtered list.
        if (string.IsNullOrWhiteSpace(AsbTratamiento.Text) && _catalogo.Count > 0)
        {
            AsbTratamiento.ItemsSource = _catalogo;
            AsbTratamiento.IsSuggestionListOpen = true;
        }
    }

    // Al escribir, se filtran los tratamientos del catálogo buscando el texto en
    // cualquier parte del nombre, sin importar mayúsculas ni acentos.
    private void AsbTratamiento_TextChanged(AutoSuggestBox sender, AutoSuggestBoxTextChangedEventArgs args)
    {
        // Text set from code, such as clearing the box or choosing a suggestion, does not
        // refilter. Only typing does.
        if (args.Reason != AutoSuggestionBoxTextChangeReason.UserInput) return;

        string buscado = sender.Text.Trim();
        var comparacion = System.Globalization.CultureInfo.CurrentCulture.CompareInfo;
        var opciones = System.Globalization.CompareOptions.IgnoreCase | System.Globalization.CompareOptions.IgnoreNonSpace;
        sender.ItemsSource = buscado.Length == 0
            ? _catalogo
            : _catalogo.Where(t => comparacion.IndexOf(t.Nombre, buscado, opciones) >= 0).ToList();
    }

    // Al elegir un tratamiento del catálogo se completa el precio solo.
    private void AsbTratamiento_SuggestionChosen(AutoSuggestBox sender, AutoSuggestBoxSuggestionChosenEventArgs args)
    {
        if (args.SelectedItem is Tratamiento tratamiento)
        {
            // Choosing a suggestion only fills in the price. The name that is saved is whatever
            // text the box holds when Agregar is pressed.
            NbPrecio.Value = (double)tratamiento.Precio;
        }
    }

    private async void BtnAgregarDetalle_Click(object sender, RoutedEventArgs e)
    {
        if (_presupuestoActual is null) return;

        string nombre = AsbTratamiento.Text.Trim();
        if (nombre.Length == 0)
        {
            await MostrarMensaje("Falta información", "Elige un tratamiento del catálogo o escribe uno.");
            return;
        }

        // An empty price box holds NaN and is saved as 0. Other values are rounded to 2 decimals
        // half up, as the formatter displays them, so 12.345 becomes 12.35.
        decimal precio = double.IsNaN(NbPrecio.Value) ? 0 : Math.Round((decimal)NbPrecio.Value, 2, MidpointRounding.AwayFromZero);

        _db.InsertBudgetDetail(new PresupuestoDetalle
        {
            PresupuestoId = _presupuestoActual.Id,
            Pieza = TxtPieza.Text.Trim(),
            Tratamiento = nombre,
            Precio = precio
        });

        LimpiarCapturaTratamiento();
        DespuesDeCambio();
        TxtPieza.Focus(FocusState.Programmatic);
    }

    // Al marcar o desmarcar "Realizado" se guarda de inmediato, sin volver a
    // cargar la lista.
    private void ChkRealizado_Click(object sender, RoutedEventArgs e)
    {
        if (sender is CheckBox chk && chk.DataContext is PresupuestoDetalle d)
        {
            // The row object is updated in place and saved on its own. Totals do not depend on
            // Realizado, so nothing is reloaded.
            d.Realizado = chk.IsChecked == true;
            _db.SetBudgetDetailDone(d.Id, d.Realizado);
        }
    }

    private async void BtnQuitarDetalle_Click(object sender, RoutedEventArgs e)
    {
        // The button sits inside the row template, so its DataContext is the row's item.
        if ((sender as FrameworkElement)?.DataContext is not PresupuestoDetalle d) return;

        string pieza = string.IsNullOrWhiteSpace(d.Pieza) ? "" : " (pieza " + d.Pieza + ")";
        if (await Confirmar("Quitar tratamiento", $"¿Quitar \"{d.Tratamiento}\"{pieza} de este presupuesto?", "Quitar"))
        {
            _db.DeleteBudgetDetail(d.Id);
            DespuesDeCambio();
        }
    }

    // ---------------------------------------------------------------
    // ABONOS DEL PRESUPUESTO
    // ---------------------------------------------------------------

    private void LimpiarCapturaAbono()
    {
        // Each new payment starts with today's date, no amount and the first payment method.
        CdpFechaAbono.Date = DateTimeOffset.Now;
        NbMonto.Value = double.NaN;
        CbFormaPago.SelectedIndex = 0;
    }

    private async void BtnRegistrarAbono_Click(object sender, RoutedEventArgs e)
    {
        if (_presupuestoActual is null) return;

        // An empty box (NaN), zero or a negative amount is rejected before any total is computed.
        if (double.IsNaN(NbMonto.Value) || NbMonto.Value <= 0)
        {
            await MostrarMensaje("Falta información", "Escribe el monto del abono.");
            return;
        }

        decimal monto = Math.Round((decimal)NbMonto.Value, 2, MidpointRounding.AwayFromZero);
        // The balance is computed from the lists on screen, which match the database after the
        // last reload.
        decimal total = Detalles.Sum(d => d.Precio);
        decimal pagado = Abonos.Sum(a => a.Monto);
        decimal saldo = total - pagado;

        // Overpaying is allowed after confirmation. For example, with a total of 1,000.00 and
        // 800.00 paid, the balance is 200.00, so a payment of 250.00 asks first. When the balance
        // is 0 or below, any amount asks.
        if (monto > saldo)
        {
            string aviso = saldo > 0
                ? $"El abono (${monto:N2}) es mayor que el saldo pendiente (${saldo:N2}). ¿Registrarlo de todos modos?"
                : "Este presupuesto no tiene saldo pendiente. ¿Registrar el abono de todos modos?";
            if (!await Confirmar("Revisa el monto", aviso, "Registrar"))
            {
                return;
            }
        }

        _db.InsertPayment(new Abono
        {
            PresupuestoId = _presupuestoActual.Id,
            Fecha = CdpFechaAbono.Date?.Date ?? DateTime.Today,
            Monto = monto,
            FormaPago = CbFormaPago.SelectedItem as string ?? "Efectivo"
        });

        LimpiarCapturaAbono();
        DespuesDeCambio();
    }

    private async void BtnQuitarAbono_Click(object sender, RoutedEventArgs e)
    {
        if ((sender as FrameworkElement)?.DataContext is not Abono a) return;

        if (await Confirmar("Eliminar abono", $"¿Eliminar el abono de {a.MontoTexto} del {a.FechaTexto}?", "Eliminar"))
        {
            _db.DeletePayment(a.Id);
            DespuesDeCambio();
        }
    }

    // ---------------------------------------------------------------
    // PDF Y ELIMINAR
    // ---------------------------------------------------------------

    private async void BtnGenerarPdf_Click(object sender, RoutedEventArgs e)
    {
        if (_presupuestoActual is null || _pacienteSeleccionado is null) return;

        // A PDF is not created for a budget without treatments.
        if (Detalles.Count == 0)
        {
            await MostrarMensaje("Presupuesto vacío", "Agrega al menos un tratamiento antes de generar el PDF.");
            return;
        }

        // The configuration is read on every click, so changes made in the settings take effect
        // without reopening the page.
        var config = _configService.Load();
        if (string.IsNullOrWhiteSpace(config.NombreMedico))
        {
            await MostrarMensaje("Falta información", "Configura primero el nombre del dentista en la sección Configuración.");
            return;
        }

        try
        {
            // Copies of the lists are passed, so the PDF uses a snapshot of what is on screen.
            string ruta = _pdfService.GenerateBudgetPdf(
                _pacienteSeleccionado,
                _presupuestoActual,
                Detalles.ToList(),
                Abonos.ToList(),
                config);

            // Abrir el PDF con el programa predeterminado de Windows
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(ruta) { UseShellExecute = true });
        }
        catch (Exception ex)
        {
            await MostrarMensaje("Error al generar el PDF", ex.Message);
        }
    }

    private async void BtnEliminarPresupuesto_Click(object sender, RoutedEventArgs e)
    {
        if (_presupuestoActual is null) return;

        string fecha = _presupuestoActual.FechaTexto;
        if (await Confirmar(
            "Eliminar presupuesto",
            "¿Eliminar el presupuesto del " + fecha + "? También se borrarán sus tratamientos y abonos. Esta acción no se puede deshacer.",
            "Eliminar"))
        {
            _db.DeleteBudget(_presupuestoActual.Id);
            // No id is passed, so the list is left with nothing selected and the detail panel is
            // then hidden.
            RecargarListaPresupuestos();
            MostrarPresupuesto(null);
        }
    }

    // ---------------------------------------------------------------
    // MENSAJES (cuadros flotantes de Windows)
    // ---------------------------------------------------------------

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

    // Pregunta con dos botones: el de confirmar y el de cancelar.
    // Devuelve true si el usuario confirma.
    private async Task<bool> Confirmar(string titulo, string mensaje, string textoBoton)
    {
        var dialog = new ContentDialog
        {
            Title = titulo,
            Content = mensaje,
            PrimaryButtonText = textoBoton,
            CloseButtonText = "Cancelar",
            DefaultButton = ContentDialogButton.Close,
            XamlRoot = Content.XamlRoot
        };
        var resultado = await dialog.ShowAsync();
        return resultado == ContentDialogResult.Primary;
    }
}
