/*
 * Code-behind for a medication catalog page that mirrors the repository's medications in an
 * observable collection. It adds a medication from two text boxes and deletes one by the integer
 * id in a button's Tag, reloading the whole list after each change.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Clinic.Support;
using AdministracionConsultorio.Models;
using System.Collections.ObjectModel;

namespace AdministracionConsultorio.Views
{
    public sealed partial class CatalogoMedicamentosPage : Page
    {
        public ObservableCollection<Medicamento> Medicamentos { get; set; } = new();
        private readonly SqliteClinicRepository _db = new();

        public CatalogoMedicamentosPage()
        {
            this.InitializeComponent();
            CargarMedicamentos();
        }

        private void CargarMedicamentos()
        {
            // Clearing before refilling keeps repeated reloads from duplicating entries while
            // keeping the same collection instance.
            Medicamentos.Clear();
            foreach (var m in _db.GetMedications())
                Medicamentos.Add(m);
        }

        private void BtnAgregar_Click(object sender, RoutedEventArgs e)
        {
            // A blank or whitespace-only name saves nothing; the dose field may stay empty.
            if (string.IsNullOrWhiteSpace(TxtNombreMedicamento.Text)) return;

            var medicamento = new Medicamento
            {
                Nombre = TxtNombreMedicamento.Text,
                PresentacionDosis = TxtPresentacionDosis.Text
            };

            _db.SaveMedication(medicamento);
            CargarMedicamentos();

            TxtNombreMedicamento.Text = "";
            TxtPresentacionDosis.Text = "";
        }

        private void BtnEliminar_Click(object sender, RoutedEventArgs e)
        {
            // Only a button whose Tag holds an int triggers a delete; any other sender or tag is
            // ignored.
            if (sender is Button btn && btn.Tag is int id)
            {
                _db.DeleteMedication(id);
                CargarMedicamentos();
            }
        }
    }
}
