/*
 * Shows a patient list that can be filtered by name and, for the selected patient, that patient's
 * prescriptions. All patients are loaded once into a private list, so typing filters that list
 * without querying the repository again. Both observable collections are cleared and refilled in
 * place so bound views update.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using System.Collections.ObjectModel;
using AdministracionConsultorio.Models;
using Clinic.Support;

namespace AdministracionConsultorio.Views
{
    public sealed partial class HistorialRecetasPage : Page
    {
        private readonly SqliteClinicRepository _db = new();
        /// <summary>
        /// Unfiltered patient list loaded at construction, which every search filters.
        /// </summary>
        private List<Paciente> _todosPacientes = new();

        public ObservableCollection<Paciente> PacientesFiltrados { get; set; } = new();
        public ObservableCollection<Receta> RecetasDelPaciente { get; set; } = new();

        public HistorialRecetasPage()
        {
            InitializeComponent();
            CargarPacientes();
        }

        private void CargarPacientes()
        {
            _todosPacientes = _db.GetPatients();
            PacientesFiltrados.Clear();
            foreach (var p in _todosPacientes)
                PacientesFiltrados.Add(p);
        }

        private void TxtBuscar_TextChanged(object sender, Microsoft.UI.Xaml.Controls.TextChangedEventArgs e)
        {
            // Both the search text and the names are lowercased, so the match ignores case; for
            // example "gar" matches ApellidoPaterno "García".
            var filtro = TxtBuscar.Text.ToLower();
            PacientesFiltrados.Clear();

            // Empty or whitespace-only input shows every patient again.
            var resultado = string.IsNullOrWhiteSpace(filtro)
                ? _todosPacientes
                : _todosPacientes.Where(p =>
                    p.Nombre.ToLower().Contains(filtro) ||
                    p.ApellidoPaterno.ToLower().Contains(filtro) ||
                    p.ApellidoMaterno.ToLower().Contains(filtro));

            foreach (var p in resultado)
                PacientesFiltrados.Add(p);
        }

        private void ListaPacientes_SelectionChanged(object sender, Microsoft.UI.Xaml.Controls.SelectionChangedEventArgs e)
        {
            // When the selection is cleared, the title and prescriptions stay as they were.
            if (ListaPacientes.SelectedItem is not Paciente paciente) return;

            TxtTituloHistorial.Text = $"Recetas de {paciente.NombreCompleto}";
            var recetas = _db.GetPrescriptionsByPatient(paciente.Id);

            RecetasDelPaciente.Clear();
            // With no prescriptions the list stays empty and the title says so instead.
            if (recetas.Count == 0)
            {
                TxtTituloHistorial.Text = $"{paciente.NombreCompleto} — sin recetas registradas";
                return;
            }

            foreach (var r in recetas)
                RecetasDelPaciente.Add(r);
        }
    }
}
