/*
 * Builds a prescription from a patient search box, a medication field and the settings held by the
 * configuration store, saves it to the repository and opens a PDF of it. Picking a patient,
 * whether from the suggestion list or by pressing Enter on a single match, goes through
 * SeleccionarPaciente, which stores _pacienteSeleccionado and shows an allergy banner from the
 * clinical record. Any text the user types clears that selection, and BtnGenerar_Click refuses to
 * run without one. Medications can be typed directly or appended from a catalog dialog with an
 * accent-insensitive filter.
 */
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using AdministracionConsultorio.Models;
using Clinic.Support;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Windows.Storage.Pickers;
using WinRT.Interop;

namespace AdministracionConsultorio.Views;

public sealed partial class RecetaPage : Page
{
    /// <summary>
    /// One repository, PDF builder and settings store per page instance; the repository serves
    /// patients, the catalog, clinical records and the prescription insert.
    /// </summary>
    private readonly SqliteClinicRepository _db = new();
    private readonly PdfReportBuilder _pdfService = new();
    private readonly ConfigurationStore _configService = new(); 
    
    // Listado completo de pacientes para las sugerencias
    public ObservableCollection<Paciente> Pacientes { get; set; } = new();

    // Paciente confirmado (seleccionado de la lista o único coincidente)
    private Paciente? _pacienteSeleccionado;

    public RecetaPage()
    {
        this.InitializeComponent();
        // The patient list is filled only here, so patients added elsewhere after the page is
        // built will not appear in the suggestions.
        CargarPacientes();
    }

    private void CargarPacientes()
    {
        // Clearing first keeps a repeated call from duplicating every patient in the collection.
        Pacientes.Clear();
        foreach (var p in _db.GetPatients())
        {
            Pacientes.Add(p);
        }
    }

    /// <summary>
    /// Quita acentos y pasa a minúsculas (incluye la "ñ") para comparar
    /// con tolerancia humana la búsqueda del paciente.
    /// </summary>
    private static string Normalizar(string texto)
    {
        // FormD splits an accented letter into its base letter plus a combining mark, so "Núñez"
        // becomes n, u, mark, n, mark, e, z, and dropping the NonSpacingMark characters leaves
        // "nunez". A null input becomes an empty string.
        string normalizado = (texto ?? string.Empty).Normalize(NormalizationForm.FormD);
        var builder = new StringBuilder();
        foreach (char caracter in normalizado)
        {
            if (CharUnicodeInfo.GetUnicodeCategory(caracter) != UnicodeCategory.NonSpacingMark)
                builder.Append(caracter);
        }
        return builder.ToString().ToLowerInvariant();
    }

    /// <summary>
    /// Busca pacientes cuyo nombre completo contenga el texto, ignorando
    /// acentos y mayúsculas (p. ej. "jose" encuentra "José").
    /// </summary>
    private List<Paciente> FiltrarPacientes(string texto)
    {
        // The query is trimmed before normalizing, so "  JOSÉ " becomes "jose", and a blank query
        // returns a copy of every patient. Each patient name is normalized again on every call.
        string buscado = Normalizar(texto.Trim());
        if (buscado.Length == 0)
            return Pacientes.ToList();
        return Pacientes.Where(p => Normalizar(p.NombreCompleto).Contains(buscado)).ToList();
    }

    private void AsbPaciente_GotFocus(object sender, RoutedEventArgs e)
    {
        // Al enfocar la caja con el texto vacío, muestra la lista completa
        // como sugerencias sin necesidad de escribir nada antes.
        if (_pacienteSeleccionado == null && string.IsNullOrWhiteSpace(AsbPaciente.Text))
        {
            // ToList hands the box a separate list, so later filtering never changes the Pacientes
            // collection.
            AsbPaciente.ItemsSource = Pacientes.ToList();
            AsbPaciente.IsSuggestionListOpen = true;
        }
    }

    private void AsbPaciente_TextChanged(AutoSuggestBox sender, AutoSuggestBoxTextChangedEventArgs args)
    {
        // Al editar el texto después de una selección, se invalida esa selección.
        if (args.Reason != AutoSuggestionBoxTextChangeReason.UserInput)
            return;

        // The check above lets text set by code through without clearing anything, such as the
        // name written by SeleccionarPaciente. Only user typing drops the selection and hides the
        // banner, so a stale allergy notice cannot stay on screen for a different patient.
        _pacienteSeleccionado = null;
        InfoAlergias.IsOpen = false;
        sender.ItemsSource = FiltrarPacientes(sender.Text);
    }

    private void AsbPaciente_SuggestionChosen(AutoSuggestBox sender, AutoSuggestBoxSuggestionChosenEventArgs args)
    {
        // Se dispara cuando el usuario elige una opción de la lista de sugerencias
        if (args.SelectedItem is Paciente paciente)
        {
            SeleccionarPaciente(paciente);
        }
    }

    private void AsbPaciente_QuerySubmitted(AutoSuggestBox sender, AutoSuggestBoxQuerySubmittedEventArgs args)
    {
        // Ej: Al presionar Enter
        if (args.ChosenSuggestion is Paciente paciente)
        {
            SeleccionarPaciente(paciente);
        }
        else
        {
            // Si no hubo suggestion elegida, buscamos una única coincidencia
            var coincidencias = FiltrarPacientes(sender.Text);
            // With zero or several matches nothing is selected and _pacienteSeleccionado stays
            // null, so generating will then ask for a patient.
            if (coincidencias.Count == 1)
                SeleccionarPaciente(coincidencias[0]);
        }
    }

    private void SeleccionarPaciente(Paciente paciente)
    {
        // Choosing the same patient again skips the repeated clinical-record lookup and the banner
        // refresh.
        if (_pacienteSeleccionado == paciente)
            return;

        _pacienteSeleccionado = paciente;
        // This assignment fires TextChanged with a non-user reason, which that handler ignores, so
        // the selection survives.
        AsbPaciente.Text = paciente.NombreCompleto;
        AsbPaciente.IsSuggestionListOpen = false;

        MostrarAvisoAlergias(paciente);
    }

    /// <summary>
    /// Abre la ventana del catálogo para que el dentista busque y elija
    /// un medicamento, que se agrega al final del campo "Medicamentos".
    /// </summary>
    private async void BtnElegirDelCatalogo_Click(object sender, RoutedEventArgs e)
    {
        // The catalog is read again on every click, so newly added medications show up without
        // reloading the page.
        var medicamentos = _db.GetMedications();
        if (medicamentos.Count == 0)
        {
            await MostrarError("Todavía no tienes medicamentos en tu catálogo. Agrégalos en la sección 'Catálogo de Medicamentos'.");
            return;
        }

        var txtBuscar = new TextBox
        {
            PlaceholderText = "Buscar medicamento...",
            Margin = new Microsoft.UI.Xaml.Thickness(0, 0, 0, 10)
        };

        var listaSeleccion = new ListView
        {
            ItemsSource = medicamentos,
            DisplayMemberPath = nameof(Medicamento.NombreCompleto),
            SelectionMode = ListViewSelectionMode.Single,
            MaxHeight = 350
        };

        // Filters with CompareInfo.IndexOf instead of Normalizar; ignoring case and non-spacing
        // marks has the same effect. An emptied box puts back the original full list.
        txtBuscar.TextChanged += (s, args) =>
        {
            string buscado = txtBuscar.Text.Trim();
            if (buscado.Length == 0)
            {
                listaSeleccion.ItemsSource = medicamentos;
                return;
            }
            // Búsqueda tolerante a acentos y mayúsculas (p. ej. "aspirina"
            // encuentra "Aspirina", y "acetaminofen" encuentra "Acetaminofén")
            var comparador = CultureInfo.CurrentCulture.CompareInfo;
            var opciones = CompareOptions.IgnoreCase | CompareOptions.IgnoreNonSpace;
            listaSeleccion.ItemsSource = medicamentos
                .Where(m => comparador.IndexOf(m.NombreCompleto, buscado, opciones) >= 0)
                .ToList();
        };

        var panel = new StackPanel();
        panel.Children.Add(txtBuscar);
        panel.Children.Add(listaSeleccion);

        // A ContentDialog needs the page's XamlRoot to know which window to show in.
        var dialogo = new ContentDialog
        {
            Title = "Elige un medicamento de tu catálogo",
            Content = panel,
            PrimaryButtonText = "Agregar a la receta",
            CloseButtonText = "Cancelar",
            XamlRoot = this.Content.XamlRoot
        };

        // Focus is moved once the dialog is actually open, so the user can start typing the search
        // right away.
        dialogo.Opened += (s, args) => txtBuscar.Focus(FocusState.Programmatic);

        var resultado = await dialogo.ShowAsync();

        // Pressing the primary button with nothing selected closes the dialog without changing the
        // field.
        if (resultado == ContentDialogResult.Primary && listaSeleccion.SelectedItem is Medicamento seleccionado)
        {
            string linea = seleccionado.NombreCompleto;
            if (string.IsNullOrWhiteSpace(TxtMedicamentos.Text))
                TxtMedicamentos.Text = linea;
            else
                TxtMedicamentos.Text = TxtMedicamentos.Text.TrimEnd() + System.Environment.NewLine + linea;
        }
    }

    private void MostrarAvisoAlergias(Paciente paciente)
    {
        // Four outcomes, checked in order: no record, an empty allergy field, a phrase that denies
        // allergies, or real allergies. The null check has to come before the empty check, because
        // a missing record also produces an empty string.
        var historia = _db.GetClinicalRecord(paciente.Id);
        string alergias = historia?.Alergias?.Trim() ?? string.Empty;

        if (historia == null)
        {
            InfoAlergias.Severity = InfoBarSeverity.Warning;
            InfoAlergias.Title = "Sin historia clínica";
            InfoAlergias.Message = "Este paciente no tiene historia clínica. Verifica alergias con el paciente antes de recetar.";
        }
        else if (alergias.Length == 0)
        {
            InfoAlergias.Severity = InfoBarSeverity.Warning;
            InfoAlergias.Title = "Alergias no registradas";
            InfoAlergias.Message = "El campo de alergias está vacío en la historia clínica. Verifica con el paciente.";
        }
        else if (EsAlergiaNegada(alergias))
        {
            InfoAlergias.Severity = InfoBarSeverity.Success;
            InfoAlergias.Title = "Alergias negadas";
            InfoAlergias.Message = string.Empty;
        }
        else
        {
            // Any text that is not an exact denial phrase is shown word for word with error
            // severity, so it stands out before prescribing.
            InfoAlergias.Severity = InfoBarSeverity.Error;
            InfoAlergias.Title = "ALERGIAS";
            InfoAlergias.Message = alergias;
        }

        InfoAlergias.IsOpen = true;
    }

    private static bool EsAlergiaNegada(string texto)
    {
        // After normalizing, trimming and stripping trailing periods, "Negadas." becomes "negadas"
        // and "No." becomes "no". Only whole matches count, so "niega alergias conocidas" is not
        // in the list and is shown as an allergy.
        string normalizado = Normalizar(texto).Trim().TrimEnd('.');
        string[] valoresEquivalentes =
        {
            "negadas", "negada", "niega", "niega alergias", "ninguna", "ninguno", "no", "sin alergias", "no refiere", "no conocidas", "no conocida"
        };
        return valoresEquivalentes.Contains(normalizado);
    }

    private void ChkMostrarSignosVitales_Checked(object sender, RoutedEventArgs e)
    {
        // This only toggles visibility. The weight, height and pressure text is still copied into
        // the Receta, and MostrarSignosVitales carries the checkbox state.
        PanelSignosVitales.Visibility = Microsoft.UI.Xaml.Visibility.Visible;
    }

    private void ChkMostrarSignosVitales_Unchecked(object sender, RoutedEventArgs e)
    {
        PanelSignosVitales.Visibility = Microsoft.UI.Xaml.Visibility.Collapsed;
    }

    private void ChkEsControlada_Checked(object sender, RoutedEventArgs e)
    {
        // Mostramos el área exclusiva para anotar el diagnóstico
        TxtDiagnostico.Visibility = Microsoft.UI.Xaml.Visibility.Visible;
    }

    private void ChkEsControlada_Unchecked(object sender, RoutedEventArgs e)
    {
        // Ocultamos el área exclusiva y limpiamos el texto
        TxtDiagnostico.Visibility = Microsoft.UI.Xaml.Visibility.Collapsed;
        // The diagnosis is always copied into the Receta, so clearing it here keeps a
        // non-controlled prescription from carrying a diagnosis typed earlier.
        TxtDiagnostico.Text = string.Empty;
    }

    private async void BtnGenerar_Click(object sender, RoutedEventArgs e)
    {
        // Errors from the repository, the settings, the PDF builder or the process launch end up
        // in TxtEstado in red instead of escaping this async void handler.
        try
        {
            // Works on a local copy, so the patient stays fixed while the awaits below run.
            var pacienteSeleccionado = _pacienteSeleccionado;
            if (pacienteSeleccionado == null)
            {
                await MostrarError("Selecciona un paciente antes de generar la receta.");
                return;
            }

            if (string.IsNullOrWhiteSpace(TxtMedicamentos.Text))
            {
                await MostrarError("Captura al menos un medicamento.");
                return;
            }

            bool esControlada = ChkEsControlada.IsChecked == true;

            // DateTime.MinValue marks a missing birth date. It is only enforced for controlled
            // medication, where the age must be printed.
            if (esControlada && pacienteSeleccionado.FechaNacimiento == DateTime.MinValue)
            {
                await MostrarError("Este paciente no tiene fecha de nacimiento registrada. Edítalo en la sección Pacientes antes de generar una receta de medicamento controlado.");
                return;
            }

            // Datos del profesional vienen del archivo de config
            var config = _configService.Load(); 

            if (string.IsNullOrWhiteSpace(config.NombreMedico))
            {
                await MostrarError("Configura primero el nombre del dentista en la sección Configuración.");
                return;
            }
                    
            int edadCalculada = CalcularEdad(pacienteSeleccionado.FechaNacimiento);

            var receta = new Receta
            {
                PacienteId = pacienteSeleccionado.Id,
                Fecha = DateTime.Now,
                Diagnostico = TxtDiagnostico.Text, // Diagnóstico de identificación de la patología
                Medicamentos = TxtMedicamentos.Text,
                IndicacionesGenerales = TxtIndicaciones.Text,
                
                NombreMedico = config.NombreMedico,
                Cedula = config.Cedula,
                TelefonoMedico = config.TelefonoMedico,
                Especialidad = config.Especialidad,
            
                Universidad = config.Universidad,
                CedulaEspecialidad = config.CedulaEspecialidad,
                Certificaciones = config.Certificaciones,
                NombreInstitucion = config.NombreInstitucion,
                ModoInstitucion = config.ModoInstitucion,
                DireccionInstitucion = config.DireccionInstitucion,
                TelefonoInstitucion = config.TelefonoInstitucion,
                ExtensionInstitucion = config.ExtensionInstitucion,
                HorarioCitas = config.HorarioCitas,
                // Se toman del perfil del dentista (Configuración), no requieren
                // captura adicional en la vista de la receta.
                CorreoInstitucion = config.CorreoInstitucion,
                RedesSocialesInstitucion = config.RedesSocialesInstitucion,
                
                TextoIzquierdo       = config.ModernoTextoIzquierdo,
                RutaLogoIzquierdo    = config.ModernoRutaLogoIzquierdo,
                UsarColorControlada  = config.UsarColorMedicamentoControlado,

                
                EsControlada = esControlada,
                EdadAlMomento = edadCalculada,
                
                // Signos Vitales
                MostrarSignosVitales = ChkMostrarSignosVitales.IsChecked == true,
                MostrarLeyendas = ChkMostrarLeyendas.IsChecked == true,
                Peso = TxtPeso.Text,
                Talla = TxtTalla.Text,
                PresionArterial = TxtPresionArterial.Text
            };

            // Guardamos el registro de la receta en SQLite
            _db.InsertPrescription(receta);

            // Generamos el PDF con la cédula inyectada
            bool usarMediaCarta = RbMediaCartaHorizontal.IsChecked == true;
            // The record is already inserted at this point, so if PDF generation fails the
            // prescription stays saved without a file. The radio button picks landscape
            // half-letter, and the full config goes along for style and header data.
            string rutaPdf = _pdfService.GeneratePrescriptionPdf(
                pacienteSeleccionado, receta, config.RutaLogo, usarMediaCarta,
                config.EstiloReceta, config);

            // Abrir PDF en el visor de Windows
            Process.Start(new ProcessStartInfo(rutaPdf) { UseShellExecute = true });
            // Success is shown only after the shell has accepted the PDF path without throwing.
            TxtEstado.Text = "Receta generada correctamente.";
            TxtEstado.Visibility = Microsoft.UI.Xaml.Visibility.Visible;
            TxtEstado.Foreground = new SolidColorBrush(Microsoft.UI.Colors.Green);
        }
        catch (Exception ex)
        {
            TxtEstado.Text = "ERROR: " + ex.Message;
            TxtEstado.Visibility = Microsoft.UI.Xaml.Visibility.Visible;
            TxtEstado.Foreground = new SolidColorBrush(Microsoft.UI.Colors.Red);
        }
    }

    private int CalcularEdad(DateTime fechaNacimiento)
    {
        var hoy = DateTime.Today;
        // Starts from the difference in years and subtracts one if this year's birthday has not
        // come yet. For someone born on 15 August, checked on 10 March 24 years later, 24 becomes
        // 23. A 29 February birthday counts as reached on 1 March in non-leap years.
        int edad = hoy.Year - fechaNacimiento.Year;
        if (fechaNacimiento.Date > hoy.AddYears(-edad))
            edad--;
        return edad;
    }

    /// <summary>
    /// Abre un cuadro de diálogo para que el dentista elija dónde guardar
    /// una copia lista para imprimir del PDF ya generado.
    /// </summary>
    private async Task GuardarComo(string rutaTemporal, Paciente paciente)
    {
        // The suggested name joins the patient's Nombre and today's date as yyyyMMdd, and the only
        // file type offered is PDF.
        var picker = new FileSavePicker
        {
            FileTypeChoices = { { "Documento PDF", new List<string> { ".pdf" } } },
            SuggestedFileName = $"Receta_{paciente.Nombre}_{DateTime.Now:yyyyMMdd}"
        };

        var hwnd = WindowNative.GetWindowHandle(App.CurrentWindow);
        // In a WinUI 3 desktop app, a picker must be tied to the owning window handle before it is
        // shown.
        InitializeWithWindow.Initialize(picker, hwnd);

        var archivo = await picker.PickSaveFileAsync();
        // A null file means the user cancelled. Otherwise the generated PDF is copied, replacing
        // any file already at that path.
        if (archivo != null)
        {
            File.Copy(rutaTemporal, archivo.Path, overwrite: true);
        }
    }

    private async Task MostrarError(string mensaje)
    {
        // The title is always "Falta información", including for the empty-catalog notice.
        var dialogo = new ContentDialog
        {
            Title = "Falta información",
            Content = mensaje,
            CloseButtonText = "Aceptar",
            XamlRoot = this.Content.XamlRoot
        };
        await dialogo.ShowAsync();
    }
}
