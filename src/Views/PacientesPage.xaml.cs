/*
 * Manages patient records on one page by reading every patient from SqliteClinicRepository into a
 * cached list, from which the search box refills the displayed collection. Selecting a patient
 * copies it into the form and enables the history and documents buttons. Saving validates the
 * form, then updates when a patient is selected or inserts otherwise, reloads and clears the form.
 * The documents dialog lists, opens, deletes and adds link or file documents for the selected
 * patient, copying files into the app's local storage. PacienteSeleccionado is the shared state:
 * selection sets it, LimpiarFormulario clears it, and it decides insert versus update and which
 * patient each dialog uses.
 */
using Clinic.Support;
using AdministracionConsultorio.Models;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Windows.Storage;
using Windows.Storage.Pickers;
using WinRT.Interop;
using Windows.System;

namespace AdministracionConsultorio.Views
{
    public sealed partial class PacientesPage : Page
    {
        /// <summary>
        /// The patient shown in the form; null means the form describes a new patient.
        /// BtnGuardar_Click uses it to choose update or insert, and the history and documents
        /// dialogs use its Id.
        /// </summary>
        public Paciente? PacienteSeleccionado { get; private set; }
        private readonly SqliteClinicRepository _db = new SqliteClinicRepository();
        public ObservableCollection<Paciente> PacientesFiltrados { get; set; } = new();
        /// <summary>
        /// Full unfiltered list from the last load; TxtBuscar_TextChanged filters from it, so the
        /// displayed collection can shrink and grow back without another query.
        /// </summary>
        private List<Paciente> _todosPacientes = new();
        /// <summary>
        /// A DatePicker always holds some date, so this flag records whether that date is meant;
        /// when false, a save stores DateTime.MinValue as the birth date.
        /// </summary>
        private bool _hayFechaNacimientoSeleccionada = false;

        public PacientesPage()
        {
            this.InitializeComponent();
            // Loaded right after InitializeComponent so the list has data when the page first
            // shows.
            CargarPacientes();
        }

        private void CargarPacientes()
        {
            _todosPacientes = _db.GetPatients();
            // Clearing and re-adding keeps the same ObservableCollection instance, so its change
            // notifications replace the contents rather than the reference.
            PacientesFiltrados.Clear();
            foreach (var paciente in _todosPacientes)
            {
                PacientesFiltrados.Add(paciente);
            }
        }

        private void TxtBuscar_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Filter and fields are both lower-cased so the substring match ignores case: typing
            // "GAR" becomes "gar" and matches a Nombre or either surname containing "Garcia".
            var filtro = TxtBuscar.Text.ToLower();
            PacientesFiltrados.Clear();

            // Blank or whitespace-only text restores the whole list; otherwise a patient stays
            // when any of the three name fields contains the text.
            var resultados = string.IsNullOrWhiteSpace(filtro)
                ? _todosPacientes
                : _todosPacientes.Where(p =>
                    p.Nombre.ToLower().Contains(filtro) ||
                    p.ApellidoPaterno.ToLower().Contains(filtro) ||
                    p.ApellidoMaterno.ToLower().Contains(filtro));

            foreach (var paciente in resultados)
            {
                PacientesFiltrados.Add(paciente);
            }
        }

        private void ListaPacientes_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // When the selection is cleared, SelectedItem is null, the pattern fails, and the form
            // and buttons keep their previous state.
            if (ListaPacientes.SelectedItem is Paciente seleccionado)
            {
                PacienteSeleccionado = seleccionado;
                CargarPacienteEnFormulario(seleccionado);
                BtnVerHistorial.IsEnabled = true;
                BtnDocumentos.IsEnabled = true;

            }
        }
        /// <summary>
        /// Builds the whole documents dialog in code; the controls and the picked-file variable are
        /// captured by the nested function and handlers, so they live exactly as long as this
        /// dialog.
        /// </summary>
        private async void BtnDocumentos_Click(object sender, RoutedEventArgs e)
        {
            if (PacienteSeleccionado == null) return;

            var listaDocs = new ListView
            {
                SelectionMode = ListViewSelectionMode.None,
                MaxHeight = 250
            };

            var txtDescripcion = new TextBox
            {
                PlaceholderText = "Descripción (ej: Estudio de sangre enero 2026)"
            };
            var txtUrl = new TextBox
            {
                PlaceholderText = "O pega aquí un enlace (URL) del estudio"
            };

            var btnAdjuntarArchivo = new Button
            {
                Content = "Adjuntar archivo (PDF o imagen)"
            };
            // Holds the picked file until a save copies it; reset after a successful file save.
            StorageFile? archivoSeleccionado = null;
            var txtArchivoSeleccionado = new TextBlock
            {
                Text = "Ningún archivo seleccionado",
                Opacity = 0.7,
                FontSize = 12
            };

            var dialog = new ContentDialog
            {
                Title = $"Documentos — {PacienteSeleccionado.NombreCompleto}",
                PrimaryButtonText = "Guardar nuevo documento",
                CloseButtonText = "Cerrar",
                XamlRoot = this.Content.XamlRoot
            };

            // Rebuilds one row per stored document with open and delete buttons; it runs on open,
            // after each delete and after each save, so the list follows the repository each time.
            void CargarLista()
            {
                listaDocs.Items.Clear();
                foreach (var doc in _db.GetPatientDocuments(PacienteSeleccionado.Id))
                {
                    var panel = new StackPanel
                    {
                        Orientation = Orientation.Horizontal,
                        Spacing = 10
                    };
                    var info = new TextBlock
                    {
                        Text = $"[{doc.TipoDocumento}] {doc.Descripcion} — {doc.FechaAgregado:dd/MM/yyyy}",
                        VerticalAlignment = VerticalAlignment.Center,
                        Width = 350,
                        TextWrapping = TextWrapping.Wrap
                    };
                    var btnAbrir = new Button { Content = "Abrir" };
                    btnAbrir.Click += async (s, args) =>
                    {
                        // Hidden first because AbrirDocumento may show its own message dialog,
                        // which cannot open while this one is still showing.
                        dialog.Hide();
                        await AbrirDocumento(doc);
                    };
                    var btnEliminar = new Button { Content = "🗑" };
                    btnEliminar.Click += (s, args) =>
                    {
                        // Deletes by the row's captured document Id without confirmation, then
                        // rebuilds every row instead of removing just this one.
                        _db.DeletePatientDocument(doc.Id);
                        CargarLista();
                    };
                    panel.Children.Add(info);
                    panel.Children.Add(btnAbrir);
                    panel.Children.Add(btnEliminar);
                    listaDocs.Items.Add(panel);
                }
            }

            CargarLista();

            var panelPrincipal = new StackPanel { Spacing = 15 };
            panelPrincipal.Children.Add(new TextBlock { Text = "Documentos guardados:", FontWeight = Microsoft.UI.Text.FontWeights.Bold });
            panelPrincipal.Children.Add(listaDocs);
            panelPrincipal.Children.Add(new AppBarSeparator());

            btnAdjuntarArchivo.Click += async (s, args) =>
            {
                var picker = new FileOpenPicker
                {
                    FileTypeFilter = { ".pdf", ".png", ".jpg", ".jpeg" }
                };
                // A FileOpenPicker in a WinUI 3 desktop app must be tied to an owning window
                // handle before it can be shown.
                nint hwnd = WindowNative.GetWindowHandle(App.CurrentWindow);
                InitializeWithWindow.Initialize(picker, hwnd);

                var archivo = await picker.PickSingleFileAsync();
                // Cancelling the picker returns null, so the earlier selection and its label are
                // kept.
                if (archivo != null)
                {
                    archivoSeleccionado = archivo;
                    txtArchivoSeleccionado.Text = archivo.Name;
                }
            };

            panelPrincipal.Children.Add(new TextBlock { Text = "Agregar nuevo documento:", FontWeight = Microsoft.UI.Text.FontWeights.Bold, Margin = new Thickness(0, 10, 0, 0) });
            panelPrincipal.Children.Add(txtDescripcion);
            panelPrincipal.Children.Add(btnAdjuntarArchivo);
            panelPrincipal.Children.Add(txtArchivoSeleccionado);
            panelPrincipal.Children.Add(txtUrl);

            dialog.Content = new ScrollViewer { Content = panelPrincipal, MaxHeight = 500 };

            // Only one ContentDialog can be open at a time, so a save error is kept here and shown
            // once this dialog has closed.
            string? errorAlGuardar = null;
            dialog.PrimaryButtonClick += async (s, args) =>
            {
                // The deferral keeps the dialog from completing the primary click until the file
                // copy and the insert have finished. Complete runs in finally, so it happens even
                // when saving fails. A successful save cancels the close, so the reloaded list is
                // seen and more documents can be added; a failed one lets the dialog close.
                var deferral = args.GetDeferral();
                try
                {
                    // A non-blank URL wins: if both a URL and a file are given, only the link is
                    // saved and the picked file stays selected.
                    if (!string.IsNullOrWhiteSpace(txtUrl.Text))
                    {
                        _db.InsertPatientDocument(new DocumentoPaciente
                        {
                            PacienteId = PacienteSeleccionado.Id,
                            Descripcion = txtDescripcion.Text,
                            TipoDocumento = "Enlace",
                            RutaOArchivo = txtUrl.Text
                        });
                        txtUrl.Text = "";
                        txtDescripcion.Text = "";
                    }
                    else if (archivoSeleccionado != null)
                    {
                        // Copies go under DocumentosPacientes/<patient Id> in the app's local
                        // folder; OpenIfExists creates each folder on first use and reuses it
                        // afterwards.
                        var carpetaDocumentos = await ApplicationData.Current.LocalFolder.CreateFolderAsync("DocumentosPacientes", CreationCollisionOption.OpenIfExists);
                        var carpetaPaciente = await carpetaDocumentos.CreateFolderAsync(PacienteSeleccionado.Id.ToString(), CreationCollisionOption.OpenIfExists);
                        // The yyyyMMdd_HHmmss prefix keeps repeated uploads of the same name
                        // apart, and GenerateUniqueName covers two saves within the same second.
                        var nombreArchivo = $"{DateTime.Now:yyyyMMdd_HHmmss}_{archivoSeleccionado.Name}";
                        var archivoCopiado = await archivoSeleccionado.CopyAsync(carpetaPaciente, nombreArchivo, NameCollisionOption.GenerateUniqueName);

                        // The stored RutaOArchivo is the copy's full path, which AbrirDocumento
                        // later checks with File.Exists and opens.
                        _db.InsertPatientDocument(new DocumentoPaciente
                        {
                            PacienteId = PacienteSeleccionado.Id,
                            Descripcion = txtDescripcion.Text,
                            TipoDocumento = "Archivo",
                            RutaOArchivo = archivoCopiado.Path
                        });

                        archivoSeleccionado = null;
                        txtArchivoSeleccionado.Text = "Ningún archivo seleccionado";
                        txtDescripcion.Text = "";
                    }

                    // Also reached when neither a URL nor a file was given; then nothing is
                    // inserted, the list just reloads and the dialog stays open.
                    CargarLista();
                    args.Cancel = true;
                }
                catch (Exception ex)
                {
                    errorAlGuardar = ex.Message;
                }
                finally
                {
                    deferral.Complete();
                }
            };

            await dialog.ShowAsync();
            // Set only by a failed save, which is also the only case where the close was not
            // cancelled.
            if (errorAlGuardar != null)
            {
                await MostrarMensaje("Error al guardar documento", errorAlGuardar);
            }
        }
        /// <summary>
        /// Links go to the system launcher, and every other document is treated as a file path; any
        /// exception, including one from the launcher, becomes a message dialog instead of
        /// escaping.
        /// </summary>
        private async System.Threading.Tasks.Task AbrirDocumento(DocumentoPaciente doc)
        {
            try
            {
                // A link with blank text skips this branch, reaches the file check, and is
                // reported as a file not found.
                if (doc.TipoDocumento == "Enlace" && !string.IsNullOrWhiteSpace(doc.RutaOArchivo))
                {
                    var textoUrl = doc.RutaOArchivo.Trim();
                    if (!textoUrl.StartsWith("http://", StringComparison.OrdinalIgnoreCase) &&
                        !textoUrl.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                    {
                        textoUrl = "https://" + textoUrl;
                    }
                    if (Uri.TryCreate(textoUrl, UriKind.Absolute, out var enlace))
                    {
                        await Launcher.LaunchUriAsync(enlace);
                    }
                    else
                    {
                        await MostrarMensaje("Enlace inválido", $"No se pudo interpretar el enlace:\n{doc.RutaOArchivo}");
                    }
                    return;
                }

                // Checked first so a moved or deleted copy gives a readable message instead of an
                // exception from GetFileFromPathAsync.
                if (!File.Exists(doc.RutaOArchivo))
                {
                    await MostrarMensaje("Archivo no encontrado", $"No se encontró el archivo en:\n{doc.RutaOArchivo}");
                    return;
                }
                var archivo = await StorageFile.GetFileFromPathAsync(doc.RutaOArchivo);
                await Launcher.LaunchFileAsync(archivo);
            }
            catch (Exception ex)
            {
                await MostrarMensaje("Error al abrir", ex.Message);
            }
        }

        private void CargarPacienteEnFormulario(Paciente paciente)
        {
            TxtTituloFormulario.Text = $"Editando: {paciente.NombreCompleto}";
            TxtNombre.Text = paciente.Nombre;
            TxtApPaterno.Text = paciente.ApellidoPaterno;
            TxtApMaterno.Text = paciente.ApellidoMaterno;

            // DateTime.MinValue is the stored marker for "no birth date", matching what
            // BtnGuardar_Click writes when the flag is false.
            if (paciente.FechaNacimiento != DateTime.MinValue)
            {
                DpFechaNacimiento.Date = paciente.FechaNacimiento;
                // Set after Date, so it ends true even if DateChanged fires during the assignment.
                _hayFechaNacimientoSeleccionada = true;
            }
            else
            {
                // The flag is reset after ClearValue, so a DateChanged raised by clearing cannot
                // leave it true.
                DpFechaNacimiento.ClearValue(DatePicker.DateProperty);
                _hayFechaNacimientoSeleccionada = false;
            }

            TxtTelefono.Text = paciente.Telefono;
            TxtDireccion.Text = paciente.Direccion;
            TxtNotas.Text = paciente.Notas;
        }

        /// <summary>
        /// Checks run in order (Nombre, then ApellidoPaterno, then Telefono if not blank), and the
        /// first failure shows one message and stops without saving.
        /// </summary>
        private async void BtnGuardar_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(TxtNombre.Text))
            {
                await MostrarMensaje("Falta información", "El nombre es obligatorio.");
                return;
            }

            if (string.IsNullOrWhiteSpace(TxtApPaterno.Text))
            {
                await MostrarMensaje("Falta información", "El apellido paterno es obligatorio.");
                return;
            }

            if (!string.IsNullOrWhiteSpace(TxtTelefono.Text) && !EsTelefonoValido(TxtTelefono.Text))
            {
                await MostrarMensaje("Teléfono inválido", "Captura un teléfono a 10 dígitos.");
                return;
            }

            // A new patient gets Id 0; the PacienteSeleccionado check below, not the Id, chooses
            // insert or update. The picker's DateTimeOffset is reduced to its DateTime part.
            var paciente = new Paciente
            {
                Id = PacienteSeleccionado?.Id ?? 0,
                Nombre = TxtNombre.Text,
                ApellidoPaterno = TxtApPaterno.Text,
                ApellidoMaterno = TxtApMaterno.Text,
                FechaNacimiento = _hayFechaNacimientoSeleccionada ? DpFechaNacimiento.Date.DateTime : DateTime.MinValue,
                Telefono = TxtTelefono.Text,
                Direccion = TxtDireccion.Text,
                Notas = TxtNotas.Text
            };

            if (PacienteSeleccionado != null)
            {
                _db.UpdatePatient(paciente);
            }
            else
            {
                _db.InsertPatient(paciente);
            }

            // Clearing after the reload sets PacienteSeleccionado to null, so the next save
            // inserts instead of overwriting the patient just saved.
            CargarPacientes();
            LimpiarFormulario();
        }

        private void BtnLimpiar_Click(object sender, RoutedEventArgs e)
        {
            LimpiarFormulario();
        }
        /// <summary>
        /// Only digits count, so spaces, dashes and parentheses are ignored: "(55) 1234-5678" gives
        /// 5512345678, 10 digits, valid; "+52 55 1234 5678" gives 12 digits, invalid.
        /// </summary>
        private bool EsTelefonoValido(string telefono)
        {
            var soloDigitos = new string(telefono.Where(char.IsDigit).ToArray());
            return soloDigitos.Length == 10;
        }
        /// <summary>
        /// Any change marks the date as chosen, including a change made while loading a patient
        /// into the form.
        /// </summary>
        private void DpFechaNacimiento_DateChanged(object sender, DatePickerValueChangedEventArgs e)
        {
            _hayFechaNacimientoSeleccionada = true;
        }
        /// <summary>
        /// The patient id comes from the clicked button's Tag; if the sender is not a Button or the
        /// Tag is not an int, nothing happens. Deletion runs only after the user confirms with the
        /// primary button.
        /// </summary>
        private async void BtnEliminarPaciente_Click(object sender, RoutedEventArgs e)
        {
            if (sender is Button btn && btn.Tag is int id)
            {
                var dialog = new ContentDialog
                {
                    Title = "Confirmar eliminación",
                    Content = "¿Seguro que quieres eliminar este paciente? También se borrarán sus recetas.",
                    PrimaryButtonText = "Eliminar",
                    CloseButtonText = "Cancelar",
                    XamlRoot = this.Content.XamlRoot
                };

                var result = await dialog.ShowAsync();
                if (result == ContentDialogResult.Primary)
                {
                    _db.DeletePatient(id);
                    CargarPacientes();
                    // The form is cleared after every deletion, whether or not the deleted patient
                    // was the one being edited.
                    LimpiarFormulario();
                }
            }
        }
        private async void BtnVerHistorial_Click(object sender, RoutedEventArgs e)
        {
            if (PacienteSeleccionado == null) return;

            var recetas = _db.GetPrescriptionsByPatient(PacienteSeleccionado.Id);

            // Each prescription becomes a date line, a diagnosis line and a medications line, with
            // a blank line between prescriptions; an empty list gives a fixed message instead.
            var texto = recetas.Count == 0
                ? "Este paciente no tiene recetas registradas."
                : string.Join("\n\n", recetas.Select(r =>
                    $"📅 {r.Fecha:dd/MM/yyyy}\nDiagnóstico: {r.Diagnostico}\nMedicamentos: {r.Medicamentos}"));

            var dialog = new ContentDialog
            {
                Title = $"Historial - {PacienteSeleccionado.NombreCompleto}",
                Content = new ScrollViewer
                {
                    Content = new TextBlock
                    {
                        Text = texto,
                        TextWrapping = TextWrapping.Wrap
                    }
                },
                CloseButtonText = "Cerrar",
                XamlRoot = this.Content.XamlRoot
            };

            await dialog.ShowAsync();
        }

        /// <summary>
        /// Shared by every validation and error path; the page's XamlRoot tells the ContentDialog
        /// which window to appear in, and awaiting lets callers wait until it is dismissed.
        /// </summary>
        private async System.Threading.Tasks.Task MostrarMensaje(string titulo, string mensaje)
        {
            var dialog = new ContentDialog
            {
                Title = titulo,
                Content = mensaje,
                CloseButtonText = "Aceptar",
                XamlRoot = this.Content.XamlRoot
            };
            await dialog.ShowAsync();
        }

        /// <summary>
        /// Returns the form to new-patient mode; clearing PacienteSeleccionado makes the next save
        /// an insert, and history stays disabled until another selection.
        /// </summary>
        private void LimpiarFormulario()
        {
            TxtTituloFormulario.Text = "Nuevo Paciente";
            PacienteSeleccionado = null;
            BtnVerHistorial.IsEnabled = false;


            TxtNombre.Text = "";
            TxtApPaterno.Text = "";
            TxtApMaterno.Text = "";
            DpFechaNacimiento.ClearValue(DatePicker.DateProperty);
            // Reset after ClearValue for the same reason as in CargarPacienteEnFormulario.
            _hayFechaNacimientoSeleccionada = false;
            TxtTelefono.Text = "";
            TxtDireccion.Text = "";
            TxtNotas.Text = "";
        }
    }
}
