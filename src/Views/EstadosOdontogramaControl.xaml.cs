/*
 * Lets the user browse, create and edit the dental states used by the odontogram. CargarLista
 * reads the states from the repository, refreshes the shared CatalogoOdontograma and builds one
 * list row per state. Selecting a row loads that state into the form through MostrarEstado, and
 * PrepararNuevo resets the form for a new one. Form edits pass through ActualizarControles and
 * ActualizarVistaPrevia, which draw a preview from EstadoDesdeFormulario. While code is filling
 * controls, the _cargando flag is raised so the change handlers do nothing.
 */
using System;
using System.Linq;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Clinic.Support;
using AdministracionConsultorio.Models;

namespace AdministracionConsultorio.Views
{
    public sealed partial class EstadosOdontogramaControl : UserControl
    {
        private readonly SqliteClinicRepository _db = new SqliteClinicRepository();
        /// <summary>
        /// Null means the form is creating a new state. Otherwise it holds the state being edited,
        /// and its Id, Codigo and Orden are carried into the save.
        /// </summary>
        private EstadoDental? _enEdicion;
        /// <summary>
        /// AplicarColor reads this value by fixed positions, so it must keep six hex digits after
        /// the '#'.
        /// </summary>
        private string _colorHex = "#1E63C6";
        private bool _cargando;

        public EstadosOdontogramaControl()
        {
            InitializeComponent();

            _cargando = true;
            CbTipo.ItemsSource = new[] { "Una cara del diente", "Diente completo" };
            CbSimbolo.ItemsSource = SimbolosDiente.Todos.Select(s => s.Descripcion).ToList();
            _cargando = false;

            // The list is loaded first, because PrepararNuevo then clears any selection in it.
            CargarLista();
            PrepararNuevo();
        }

        // ----- Lista -----
        private void CargarLista(int? seleccionarId = null)
        {
            var estados = _db.GetDentalStates();
            // The catalog receives every stored state, inactive ones included, and BtnGuardar
            // checks for repeated names against it.
            CatalogoOdontograma.Cargar(estados);
            // The guard stops the rebuild and the programmatic SelectedItem from triggering
            // MostrarEstado. BtnGuardar calls MostrarEstado itself after reloading.
            _cargando = true;
            ListaEstados.Items.Clear();

            foreach (var estado in estados)
            {
                var fila = new StackPanel
                {
                    Orientation = Orientation.Horizontal,
                    Spacing = 10,
                    Padding = new Microsoft.UI.Xaml.Thickness(0, 4, 0, 4)
                };
                fila.Children.Add(OdontogramaDibujo.CrearMuestra(estado, 16));

                var textos = new StackPanel();
                textos.Children.Add(new TextBlock
                {
                    Text = estado.Nombre,
                    Opacity = estado.Activo ? 1 : 0.5
                });
                textos.Children.Add(new TextBlock
                {
                    Text = (estado.EsDeDienteCompleto ? "Diente completo" : "Por cara") + (estado.Activo ? "" : " · inactivo"),
                    FontSize = 11,
                    Opacity = 0.6
                });
                fila.Children.Add(textos);

                // The state is kept in Tag so the selection handler can recover it from the row.
                var item = new ListViewItem { Content = fila, Tag = estado };
                ListaEstados.Items.Add(item);

                // Only the row whose Id matches is selected. With no id, no row is selected.
                if (seleccionarId.HasValue && estado.Id == seleccionarId.Value)
                    ListaEstados.SelectedItem = item;
            }

            _cargando = false;
        }

        private void ListaEstados_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Also returns when the selection is cleared, as PrepararNuevo does.
            if (_cargando || ListaEstados.SelectedItem is not ListViewItem item) return;
            if (item.Tag is EstadoDental estado) MostrarEstado(estado);
        }

        // ----- Formulario -----
        private void PrepararNuevo()
        {
            _enEdicion = null;
            _cargando = true;

            ListaEstados.SelectedItem = null;
            TxtTituloFormulario.Text = "Nuevo estado";
            TxtNombre.Text = "";
            CbTipo.SelectedIndex = 1;        // por defecto, uno nuevo es de diente completo
            CbTipo.IsEnabled = true;
            TxtAvisoTipo.Visibility = Visibility.Collapsed;
            _colorHex = "#1E63C6";
            // AplicarColor sets PickerColor.Color, which raises ColorChanged. The guard makes that
            // handler ignore it.
            AplicarColor();
            CbSimbolo.SelectedIndex = 0;
            TxtTexto.Text = "";
            TsActivo.IsOn = true;

            _cargando = false;
            // This runs after the guard is lowered, so control visibility and the preview follow
            // the reset values.
            ActualizarControles();
        }

        private void MostrarEstado(EstadoDental estado)
        {
            _enEdicion = estado;
            _cargando = true;

            TxtTituloFormulario.Text = "Editando estado";
            TxtNombre.Text = estado.Nombre;
            CbTipo.SelectedIndex = estado.EsDeDienteCompleto ? 1 : 0;
            CbTipo.IsEnabled = false;        // el tipo se fija al crearlo
            TxtAvisoTipo.Visibility = Visibility.Visible;

            // An empty color falls back to black so that AplicarColor has hex digits to parse.
            _colorHex = string.IsNullOrWhiteSpace(estado.ColorHex) ? "#000000" : estado.ColorHex;
            AplicarColor();

            int indice = Array.FindIndex(SimbolosDiente.Todos, s => s.Valor == estado.Simbolo);
            CbSimbolo.SelectedIndex = indice >= 0 ? indice : 0;
            TxtTexto.Text = estado.Texto;
            TsActivo.IsOn = estado.Activo;

            _cargando = false;
            ActualizarControles();
        }

        private void AplicarColor()
        {
            MuestraColor.Background = OdontogramaDibujo.Brocha(_colorHex);

            // El selector va en 0-255 por canal; de "#RRGGBB" se saca cada valor.
            string hex = _colorHex.TrimStart('#');
            // For example, "#1E63C6" gives red 0x1E=30, green 0x63=99 and blue 0xC6=198, all at
            // full alpha.
            PickerColor.Color = Microsoft.UI.ColorHelper.FromArgb(
                255,
                Convert.ToByte(hex.Substring(0, 2), 16),
                Convert.ToByte(hex.Substring(2, 2), 16),
                Convert.ToByte(hex.Substring(4, 2), 16));
        }

        private void PickerColor_ColorChanged(Microsoft.UI.Xaml.Controls.ColorPicker sender, Microsoft.UI.Xaml.Controls.ColorChangedEventArgs args)
        {
            if (_cargando) return;
            var color = args.NewColor;
            // The alpha is dropped. Each channel becomes two uppercase hex digits, so red 30
            // becomes "1E".
            _colorHex = $"#{color.R:X2}{color.G:X2}{color.B:X2}";
            MuestraColor.Background = OdontogramaDibujo.Brocha(_colorHex);
            ActualizarVistaPrevia();
        }

        private void Controles_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_cargando) return;
            ActualizarControles();
        }

        private void TxtTexto_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (_cargando) return;
            ActualizarVistaPrevia();
        }

        private void TxtNombre_TextChanged(object sender, TextChangedEventArgs e) { }

        /// <summary>Muestra solo los controles que aplican según el tipo y el símbolo.</summary>
        private void ActualizarControles()
        {
            // The symbol and the text apply only to whole-tooth states, so a per-face state hides
            // both.
            bool esCompleto = CbTipo.SelectedIndex == 1;
            CbSimbolo.Visibility = esCompleto ? Visibility.Visible : Visibility.Collapsed;
            TxtTexto.Visibility = esCompleto && SimboloSeleccionado() == "TEXTO"
                ? Visibility.Visible : Visibility.Collapsed;

            ActualizarVistaPrevia();
        }

        private string SimboloSeleccionado()
        {
            int indice = CbSimbolo.SelectedIndex;
            // If there is no selection (index -1), the result falls back to "CRUZ".
            return indice < 0 ? "CRUZ" : SimbolosDiente.Todos[indice].Valor;
        }

        private EstadoDental EstadoDesdeFormulario()
        {
            // A new state gets Id 0 and an empty Codigo. The preview uses this same method, so it
            // shows unsaved edits. Hidden controls still supply their values, such as the symbol
            // of a per-face state.
            return new EstadoDental
            {
                Id = _enEdicion?.Id ?? 0,
                Codigo = _enEdicion?.Codigo ?? "",
                Nombre = TxtNombre.Text.Trim(),
                ColorHex = _colorHex,
                EsDeDienteCompleto = CbTipo.SelectedIndex == 1,
                Simbolo = SimboloSeleccionado(),
                Texto = TxtTexto.Text.Trim().ToUpper(),
                Activo = TsActivo.IsOn,
                Orden = _enEdicion?.Orden ?? 0
            };
        }

        private void ActualizarVistaPrevia()
        {
            // The preview is rebuilt on every relevant change, drawn at size 44.
            ContenedorVistaPrevia.Child = OdontogramaDibujo.CrearDienteMuestra(EstadoDesdeFormulario(), 44);
        }

        // ----- Botones -----
        private void BtnNuevo_Click(object sender, RoutedEventArgs e) => PrepararNuevo();

        private async void BtnGuardar_Click(object sender, RoutedEventArgs e)
        {
            var estado = EstadoDesdeFormulario();

            if (string.IsNullOrWhiteSpace(estado.Nombre))
            {
                await MostrarMensaje("Falta información", "Escribe el nombre del estado.");
                return;
            }

            // The text is required only when a whole-tooth state uses the "TEXTO" symbol.
            if (estado.EsDeDienteCompleto && estado.Simbolo == "TEXTO" && string.IsNullOrWhiteSpace(estado.Texto))
            {
                await MostrarMensaje("Falta información", "Escribe el texto corto (1 a 3 letras) que se dibujará en el diente.");
                return;
            }

            // Stored names are trimmed and compared ignoring case, and the state's own Id is
            // skipped. A new state has Id 0, so it is checked against all states. For example, "
            // caries " matches "Caries".
            bool nombreRepetido = CatalogoOdontograma.Estados.Any(x =>
                x.Id != estado.Id && string.Equals(x.Nombre.Trim(), estado.Nombre, StringComparison.OrdinalIgnoreCase));
            if (nombreRepetido)
            {
                await MostrarMensaje("Nombre repetido", "Ya existe un estado con ese nombre.");
                return;
            }

            // The id returned by the save is used to reselect the state after the list is
            // reloaded.
            int id = _db.SaveDentalState(estado);
            CargarLista(id);

            // The catalog was refreshed by CargarLista, so the fresh copy is looked up there.
            // MostrarEstado then switches a newly created state into edit mode, which locks its
            // type.
            var guardado = CatalogoOdontograma.Estados.FirstOrDefault(x => x.Id == id);
            if (guardado != null) MostrarEstado(guardado);

            TxtEstado.Text = "Estado guardado.";
            TxtEstado.Visibility = Visibility.Visible;
            // The confirmation hides after two seconds. The await resumes on the UI thread, so the
            // control can be touched afterwards.
            await System.Threading.Tasks.Task.Delay(2000);
            TxtEstado.Visibility = Visibility.Collapsed;
        }

        private System.Threading.Tasks.Task MostrarMensaje(string titulo, string mensaje)
        {
            // A WinUI ContentDialog needs the control's XamlRoot to know where to display.
            var dialogo = new ContentDialog
            {
                Title = titulo,
                Content = mensaje,
                CloseButtonText = "Aceptar",
                XamlRoot = this.XamlRoot
            };
            return dialogo.ShowAsync().AsTask();
        }
    }
}
