/*
 * Runs a WinUI page where the user picks a patient from a searchable list, reviews that patient's
 * progress notes, creates, edits or deletes a note through one shared form, and exports a
 * date-filtered PDF. Patients are read once when the page is built, and each search rebuilds
 * PacientesFiltrados from that in-memory copy. Selecting a patient reloads Notas from the
 * repository and resets the form. _notaEnEdicion decides whether saving inserts or updates, and
 * PrepararNuevaNota clears it after every save, delete or patient change.
 */
using AdministracionConsultorio.Models;
using Clinic.Support;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace AdministracionConsultorio.Views
{
    public sealed partial class NotasEvolucionPage : Page
    {
        private readonly SqliteClinicRepository _db = new();
        private readonly PdfReportBuilder _pdfService = new();

        /// <summary>
        /// Unfiltered source for the search box; only CargarPacientes refills it, and that runs
        /// only from the constructor.
        /// </summary>
        private List<Paciente> _todosPacientes = new();
        public ObservableCollection<Paciente> PacientesFiltrados { get; set; } = new();
        public ObservableCollection<NotaEvolucion> Notas { get; set; } = new();

        private Paciente? _pacienteSeleccionado;
        /// <summary>
        /// Null means the form describes a new note; otherwise saving updates the note with this Id
        /// and the delete button is shown.
        /// </summary>
        private NotaEvolucion? _notaEnEdicion;

        public NotasEvolucionPage()
        {
            this.InitializeComponent();
            // Runs after InitializeComponent so the page's controls exist before the bound
            // collection is filled.
            CargarPacientes();
        }

        private void CargarPacientes()
        {
            _todosPacientes = _db.GetPatients();
            PacientesFiltrados.Clear();
            foreach (var p in _todosPacientes) PacientesFiltrados.Add(p);
        }

        private void TxtBuscar_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Matching is a lowercase substring test on each name field, so typing "ez" matches a
            // surname such as "Pérez"; whitespace-only input restores the full list.
            string filtro = TxtBuscar.Text.ToLower();
            PacientesFiltrados.Clear();
            var lista = string.IsNullOrWhiteSpace(filtro)
                ? _todosPacientes
                : _todosPacientes.Where(p => p.Nombre.ToLower().Contains(filtro)
                                           || p.ApellidoPaterno.ToLower().Contains(filtro)
                                           || p.ApellidoMaterno.ToLower().Contains(filtro));
            foreach (var p in lista) PacientesFiltrados.Add(p);
        }

        private void ListaPacientes_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Clearing PacientesFiltrados during a search can leave no selection; the type test
            // then fails and the previous patient's notes stay on screen.
            if (ListaPacientes.SelectedItem is Paciente p)
            {
                _pacienteSeleccionado = p;
                PanelContenido.Visibility = Visibility.Visible;
                TxtSinSeleccion.Visibility = Visibility.Collapsed;
                TxtTitulo.Text = "Notas de evolución — " + p.NombreCompleto;

                // Limpiar filtro de rango al cambiar de paciente
                CdpDesde.Date = null;
                CdpHasta.Date = null;

                // Notes load before the form is reset; PrepararNuevaNota clears ListaNotas'
                // selection, and that nested SelectionChanged carries no note, so it is ignored.
                CargarNotas();
                PrepararNuevaNota();
            }
        }

        private void CargarNotas()
        {
            Notas.Clear();
            if (_pacienteSeleccionado == null) return;
            foreach (var n in _db.GetProgressNotes(_pacienteSeleccionado.Id))
                Notas.Add(n);

            // With no notes, the list and the PDF panel are hidden and the empty message is shown
            // instead.
            bool hay = Notas.Count > 0;
            ListaNotas.Visibility = hay ? Visibility.Visible : Visibility.Collapsed;
            PanelPdf.Visibility = hay ? Visibility.Visible : Visibility.Collapsed;
            TxtSinNotas.Visibility = hay ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>Prepara el formulario para registrar una nota nueva.</summary>
        private void PrepararNuevaNota()
        {
            _notaEnEdicion = null;
            // This fires ListaNotas_SelectionChanged with no item, which changes nothing, so
            // _notaEnEdicion stays null.
            ListaNotas.SelectedItem = null;
            TxtTituloFormulario.Text = "Nueva nota";
            CdpFecha.Date = DateTimeOffset.Now;
            TxtPiezas.Text = "";
            TxtTA.Text = "";
            TxtProcedimiento.Text = "";
            TxtAnestesia.Text = "";
            TxtObservaciones.Text = "";
            TxtIndicaciones.Text = "";
            CdpProximaCita.Date = null;
            BtnEliminar.Visibility = Visibility.Collapsed;
        }

        /// <summary>Al seleccionar una nota de la lista, la carga en el formulario para editarla.</summary>
        private void ListaNotas_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (ListaNotas.SelectedItem is NotaEvolucion n)
            {
                _notaEnEdicion = n;
                TxtTituloFormulario.Text = "Editando nota del " + n.FechaTexto;
                // The DateTimeOffset constructor takes its offset from the DateTime's Kind, so an
                // unspecified or local Fecha gets the local offset.
                CdpFecha.Date = new DateTimeOffset(n.Fecha);
                TxtPiezas.Text = n.PiezasDentales;
                TxtTA.Text = n.TensionArterial;
                TxtProcedimiento.Text = n.Procedimiento;
                TxtAnestesia.Text = n.Anestesia;
                TxtObservaciones.Text = n.Observaciones;
                TxtIndicaciones.Text = n.Indicaciones;
                // An absent next appointment leaves the picker empty rather than showing a default
                // date.
                CdpProximaCita.Date = n.ProximaCita.HasValue ? new DateTimeOffset(n.ProximaCita.Value) : null;
                BtnEliminar.Visibility = Visibility.Visible;
            }
        }

        private void BtnNuevaNota_Click(object sender, RoutedEventArgs e) => PrepararNuevaNota();

        private void BtnQuitarProxima_Click(object sender, RoutedEventArgs e)
        {
            CdpProximaCita.Date = null;
        }

        private async void BtnGuardar_Click(object sender, RoutedEventArgs e)
        {
            if (_pacienteSeleccionado == null) return;

            // A note is rejected only when both the procedure and the observations are blank;
            // either one alone is enough to save.
            if (string.IsNullOrWhiteSpace(TxtProcedimiento.Text) && string.IsNullOrWhiteSpace(TxtObservaciones.Text))
            {
                await MostrarMensaje("Faltan datos", "Escribe al menos el procedimiento realizado o las observaciones de la visita.");
                return;
            }

            // A fresh object is built rather than editing _notaEnEdicion, so the listed item only
            // shows changes after the reload below.
            var nota = new NotaEvolucion
            {
                PacienteId = _pacienteSeleccionado.Id,
                Fecha = CdpFecha.Date?.DateTime ?? DateTime.Today,
                PiezasDentales = TxtPiezas.Text.Trim(),
                TensionArterial = TxtTA.Text.Trim(),
                Procedimiento = TxtProcedimiento.Text.Trim(),
                Anestesia = TxtAnestesia.Text.Trim(),
                Observaciones = TxtObservaciones.Text.Trim(),
                Indicaciones = TxtIndicaciones.Text.Trim(),
                ProximaCita = CdpProximaCita.Date?.DateTime
            };

            if (_notaEnEdicion == null)
            {
                _db.InsertProgressNote(nota);
                TxtEstado.Text = "Nota guardada correctamente.";
            }
            else
            {
                // Reusing the selected note's Id is what makes the update target the existing row.
                nota.Id = _notaEnEdicion.Id;
                _db.UpdateProgressNote(nota);
                TxtEstado.Text = "Nota actualizada correctamente.";
            }

            // Reloading and then resetting leaves the form ready for another new note, even after
            // an edit.
            CargarNotas();
            PrepararNuevaNota();

            TxtEstado.Visibility = Visibility.Visible;
            // The await keeps the UI responsive; after two quick saves, the first delay hides the
            // message early.
            await System.Threading.Tasks.Task.Delay(2000);
            TxtEstado.Visibility = Visibility.Collapsed;
        }

        private async void BtnEliminar_Click(object sender, RoutedEventArgs e)
        {
            if (_notaEnEdicion == null) return;

            var dialogo = new ContentDialog
            {
                Title = "Eliminar nota",
                Content = "¿Seguro que quieres eliminar la nota del " + _notaEnEdicion.FechaTexto + "? Esta acción no se puede deshacer.",
                PrimaryButtonText = "Eliminar",
                CloseButtonText = "Cancelar",
                DefaultButton = ContentDialogButton.Close,
                XamlRoot = this.Content.XamlRoot
            };

            var resultado = await dialogo.ShowAsync();
            if (resultado == ContentDialogResult.Primary)
            {
                // The delete uses the stored Id; the form is then reset because the edited note no
                // longer exists.
                _db.DeleteProgressNote(_notaEnEdicion.Id);
                CargarNotas();
                PrepararNuevaNota();
            }
        }

        private void BtnLimpiarRango_Click(object sender, RoutedEventArgs e)
        {
            CdpDesde.Date = null;
            CdpHasta.Date = null;
        }

        private async void BtnGenerarPdf_Click(object sender, RoutedEventArgs e)
        {
            if (_pacienteSeleccionado == null) return;

            // Leer filtro de fechas (opcionales)
            DateTime? desde = CdpDesde.Date?.Date;
            // .Date removes the time of day, so both limits compare whole days.
            DateTime? hasta = CdpHasta.Date?.Date;

            // Validar que el rango sea coherente
            if (desde.HasValue && hasta.HasValue && desde.Value > hasta.Value)
            {
                await MostrarMensaje("Rango inválido", "La fecha 'Desde' no puede ser posterior a la fecha 'Hasta'.");
                return;
            }

            // Filtrar notas por rango
            var todasLasNotas = _db.GetProgressNotes(_pacienteSeleccionado.Id);
            // Notes are read again from the repository instead of from Notas; both limits are
            // inclusive by day, so a note at 18:00 on the Hasta day is kept. Ascending date order,
            // with Id breaking ties, fixes the PDF sequence.
            var notasFiltradas = todasLasNotas
                .Where(n => (!desde.HasValue || n.Fecha.Date >= desde.Value)
                         && (!hasta.HasValue || n.Fecha.Date <= hasta.Value))
                .OrderBy(n => n.Fecha)
                .ThenBy(n => n.Id)
                .ToList();

            if (notasFiltradas.Count == 0)
            {
                await MostrarMensaje("Sin notas", "No hay notas de evolución en el rango de fechas seleccionado.");
                return;
            }

            // Descripción del rango para mostrar en el PDF
            string rangoTexto;
            // With only Desde set, the text reads "Del dd/MM/yyyy al hoy"; with only Hasta, it
            // reads "Del inicio al dd/MM/yyyy".
            if (!desde.HasValue && !hasta.HasValue)
                rangoTexto = "Todas las notas registradas";
            else
                rangoTexto = $"Del {(desde.HasValue ? desde.Value.ToString("dd/MM/yyyy") : "inicio")} " +
                             $"al {(hasta.HasValue ? hasta.Value.ToString("dd/MM/yyyy") : "hoy")}";

            // The builder returns a file path, and UseShellExecute opens it with the application
            // registered for that file type.
            string ruta = _pdfService.GenerateProgressNotesPdf(_pacienteSeleccionado, notasFiltradas, rangoTexto);
            System.Diagnostics.Process.Start(
                new System.Diagnostics.ProcessStartInfo(ruta) { UseShellExecute = true });
        }

        /// <summary>
        /// Shows a dialog with a single button; WinUI needs XamlRoot set to the page's root before
        /// ContentDialog can be displayed.
        /// </summary>
        private async System.Threading.Tasks.Task MostrarMensaje(string titulo, string mensaje)
        {
            var dialogo = new ContentDialog
            {
                Title = titulo,
                Content = mensaje,
                CloseButtonText = "Aceptar",
                XamlRoot = this.Content.XamlRoot
            };
            await dialogo.ShowAsync();
        }
    }
}
