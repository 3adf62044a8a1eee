/*
 * Lets the user pick a patient from a searchable list, edit that patient's clinical history form,
 * save it and open a PDF of it. The patient list is read once in the constructor into
 * _todosPacientes, and each search rebuilds PacientesFiltrados from that cached list. Selecting a
 * patient stores it in _pacienteSeleccionado, which the save and PDF handlers need, and then fills
 * the form from the stored record or clears it. The PDF is built from the record read back from
 * the repository, not from the text boxes, so unsaved edits are left out.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using AdministracionConsultorio.Models;
using Clinic.Support;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

#nullable enable

namespace AdministracionConsultorio.Views
{
    public sealed partial class HistoriaClinicaPage : Page
    {
        /// <summary>
        /// Null until the first selection; both button handlers do nothing while it is null.
        /// </summary>
        private Paciente? _pacienteSeleccionado;
        private readonly SqliteClinicRepository _db = new SqliteClinicRepository();
        private readonly PdfReportBuilder _pdfService = new PdfReportBuilder();
        /// <summary>
        /// Source for every search. It is filled only by CargarPacientes, which runs only in the
        /// constructor, so later changes in the database do not show up here.
        /// </summary>
        private List<Paciente> _todosPacientes = new List<Paciente>();

        /// <summary>
        /// An ObservableCollection, so each Clear and Add raises a change notification.
        /// </summary>
        public ObservableCollection<Paciente> PacientesFiltrados { get; set; } = new ObservableCollection<Paciente>();

        public HistoriaClinicaPage()
        {
            InitializeComponent();
            CargarPacientes();
        }

        private void CargarPacientes()
        {
            _todosPacientes = _db.GetPatients();
            // Cleared before refilling so patients are not listed twice.
            PacientesFiltrados.Clear();
            foreach (var paciente in _todosPacientes)
            {
                PacientesFiltrados.Add(paciente);
            }
        }

        private void TxtBuscar_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Matching ignores case because both the filter and the name fields are lowered. A
            // substring of any of the three names matches, e.g. "gar" matches an ApellidoPaterno
            // of "García". The text is not trimmed, so " gar" must match including its leading
            // space.
            string filtro = TxtBuscar.Text.ToLower();
            PacientesFiltrados.Clear();

            IEnumerable<Paciente> filtrados;
            // Empty or whitespace-only text restores the full list.
            if (!string.IsNullOrWhiteSpace(filtro))
            {
                filtrados = _todosPacientes.Where(p =>
                    p.Nombre.ToLower().Contains(filtro) ||
                    p.ApellidoPaterno.ToLower().Contains(filtro) ||
                    p.ApellidoMaterno.ToLower().Contains(filtro));
            }
            else
            {
                filtrados = _todosPacientes;
            }

            foreach (var paciente in filtrados)
            {
                PacientesFiltrados.Add(paciente);
            }
        }

        private void ListaPacientes_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // When SelectedItem is null or not a Paciente, the handler returns and the previous
            // patient and form contents are kept.
            if (ListaPacientes.SelectedItem is not Paciente paciente)
                return;

            _pacienteSeleccionado = paciente;
            PanelFormulario.Visibility = Visibility.Visible;
            TxtSinSeleccion.Visibility = Visibility.Collapsed;

            var historia = _db.GetClinicalRecord(paciente.Id);
            // A null result means no record is stored yet. The form is cleared so the previously
            // shown patient's data does not carry over into the new one.
            if (historia == null)
            {
                TxtTitulo.Text = "Nueva Historia Clínica — " + paciente.NombreCompleto;
                TxtUltimaActualizacion.Text = "";
                LimpiarFormulario();
                return;
            }

            TxtTitulo.Text = "Historia Clínica — " + paciente.NombreCompleto;
            TxtUltimaActualizacion.Text = $"Última actualización: {historia.FechaActualizacion:dd/MM/yyyy HH:mm}";
            CargarEnFormulario(historia);
        }

        /// <summary>
        /// Copies the record into the boxes one field per box. This mapping mirrors
        /// LimpiarFormulario and the initializer in BtnGuardar_Click, so a new field needs changes
        /// in all three.
        /// </summary>
        private void CargarEnFormulario(HistoriaClinica h)
        {
            TxtMotivo.Text = h.MotivoConsulta;
            TxtAlergias.Text = h.Alergias;
            TxtMedicamentos.Text = h.MedicamentosActuales;
            TxtAHF.Text = h.AntecedentesHeredoFamiliares;
            TxtAPP.Text = h.AntecedentesPersonalesPatologicos;
            TxtAPNP.Text = h.AntecedentesPersonalesNoPatologicos;
            TxtAntOdonto.Text = h.AntecedentesOdontologicos;
            TxtHabitos.Text = h.HabitosBucales;
            TxtPadecimiento.Text = h.PadecimientoActual;
            TxtTA.Text = h.TensionArterial;
            TxtFC.Text = h.FrecuenciaCardiaca;
            TxtFR.Text = h.FrecuenciaRespiratoria;
            TxtTemp.Text = h.Temperatura;
            TxtPeso.Text = h.Peso;
            TxtTalla.Text = h.Talla;
            TxtExtraoral.Text = h.ExploracionExtraoral;
            TxtIntraoral.Text = h.ExploracionIntraoral;
            TxtExpNotas.Text = h.ExploracionFisicaNotas;
            TxtEstudios.Text = h.ResultadosEstudios;
            TxtDiagnosticos.Text = h.Diagnosticos;
            TxtPronostico.Text = h.Pronostico;
            TxtPlan.Text = h.PlanTratamiento;
        }

        private void LimpiarFormulario()
        {
            TxtMotivo.Text = "";
            TxtAlergias.Text = "";
            TxtMedicamentos.Text = "";
            TxtAHF.Text = "";
            TxtAPP.Text = "";
            TxtAPNP.Text = "";
            TxtAntOdonto.Text = "";
            TxtHabitos.Text = "";
            TxtPadecimiento.Text = "";
            TxtTA.Text = "";
            TxtFC.Text = "";
            TxtFR.Text = "";
            TxtTemp.Text = "";
            TxtPeso.Text = "";
            TxtTalla.Text = "";
            TxtExtraoral.Text = "";
            TxtIntraoral.Text = "";
            TxtExpNotas.Text = "";
            TxtEstudios.Text = "";
            TxtDiagnosticos.Text = "";
            TxtPronostico.Text = "";
            TxtPlan.Text = "";
        }

        /// <summary>
        /// Builds a fresh record from the current box texts plus the patient Id. No
        /// FechaActualizacion is set here.
        /// </summary>
        private async void BtnGuardar_Click(object sender, RoutedEventArgs e)
        {
            if (_pacienteSeleccionado == null)
                return;

            var historia = new HistoriaClinica
            {
                PacienteId = _pacienteSeleccionado.Id,
                MotivoConsulta = TxtMotivo.Text,
                Alergias = TxtAlergias.Text,
                MedicamentosActuales = TxtMedicamentos.Text,
                AntecedentesHeredoFamiliares = TxtAHF.Text,
                AntecedentesPersonalesPatologicos = TxtAPP.Text,
                AntecedentesPersonalesNoPatologicos = TxtAPNP.Text,
                AntecedentesOdontologicos = TxtAntOdonto.Text,
                HabitosBucales = TxtHabitos.Text,
                PadecimientoActual = TxtPadecimiento.Text,
                TensionArterial = TxtTA.Text,
                FrecuenciaCardiaca = TxtFC.Text,
                FrecuenciaRespiratoria = TxtFR.Text,
                Temperatura = TxtTemp.Text,
                Peso = TxtPeso.Text,
                Talla = TxtTalla.Text,
                ExploracionExtraoral = TxtExtraoral.Text,
                ExploracionIntraoral = TxtIntraoral.Text,
                ExploracionFisicaNotas = TxtExpNotas.Text,
                ResultadosEstudios = TxtEstudios.Text,
                Diagnosticos = TxtDiagnosticos.Text,
                Pronostico = TxtPronostico.Text,
                PlanTratamiento = TxtPlan.Text
            };

            _db.SaveClinicalRecord(historia);

            // Shows the local clock time at save, not a value read back from the store.
            TxtUltimaActualizacion.Text = $"Última actualización: {DateTime.Now:dd/MM/yyyy HH:mm}";
            TxtTitulo.Text = "Historia Clínica — " + _pacienteSeleccionado.NombreCompleto;
            TxtEstado.Text = "Historia Clínica guardada correctamente.";
            TxtEstado.Visibility = Visibility.Visible;
            // The await keeps the UI responsive while the confirmation stays visible for 2000 ms
            // before it is hidden.
            await Task.Delay(2000);
            TxtEstado.Visibility = Visibility.Collapsed;
        }

        private async void BtnGenerarPdf_Click(object sender, RoutedEventArgs e)
        {
            if (_pacienteSeleccionado == null)
                return;

            // Read from the store rather than from the form, so the PDF reflects the last save.
            var historia = _db.GetClinicalRecord(_pacienteSeleccionado.Id);
            if (historia == null)
            {
                // XamlRoot is set from the page's content because a WinUI ContentDialog needs it
                // to know where to show.
                var dialogo = new ContentDialog
                {
                    Title = "Sin datos guardados",
                    Content = "Guarda la Historia Clínica al menos una vez antes de generar el PDF.",
                    CloseButtonText = "Aceptar",
                    XamlRoot = Content.XamlRoot
                };
                await dialogo.ShowAsync();
                return;
            }

            string ruta = _pdfService.GenerateClinicalHistoryPdf(_pacienteSeleccionado, historia);
            // UseShellExecute = true makes the OS open the returned file path with its associated
            // application. A plain Process.Start on a document path would instead try to run it as
            // an executable.
            Process.Start(new ProcessStartInfo(ruta) { UseShellExecute = true });
        }
    }
}
