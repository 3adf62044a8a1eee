/*
 * Shows and edits a patient's dental chart in a WinUI page: the user picks a patient, and each
 * tooth is drawn as five clickable face polygons plus a layer for whole-tooth symbols. Marks come
 * from `SqliteClinicRepository` into two in-memory maps, one for face states and one for
 * whole-tooth states. Taps change those maps, write the change back through the repository, and
 * then repaint only the affected tooth. Two charts exist per patient, "Inicial" and "Actual", and
 * `_tipoActual` decides which one every load and write touches. The `_cargando` flag stops
 * selection and focus handlers from saving or reloading while the code itself is setting controls.
 */
using Clinic.Support;
using AdministracionConsultorio.Models;
using Microsoft.UI;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Shapes;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using Windows.Foundation;

namespace AdministracionConsultorio.Views
{
    public sealed partial class OdontogramaPage : Page
    {
        /// <summary>
        /// Side length in pixels of the square canvas each tooth is drawn on; the polygon
        /// coordinates and the symbol layer both use it.
        /// </summary>
        private const double Tam = 44;
        /// <summary>
        /// Inset of the centre square from each edge of the tooth. With `Tam` 44 the centre spans
        /// 14 to 30 on both axes, and the four side faces are trapezoids between that square and
        /// the outer edge.
        /// </summary>
        private const double Interior = 14;
        /// <summary>
        /// Tool codes for the two erase tools. They share `_herramienta` with the catalogue state
        /// codes, so they must not equal any state code.
        /// </summary>
        private const string HerramientaBorrarCara = "BORRAR_CARA";
        private const string HerramientaLimpiarDiente = "LIMPIAR_DIENTE";
        private const string TextoAyuda = "Elige una herramienta y da clic en la cara del diente.";

        /// <summary>
        /// Visual positions of the five polygons in each tooth.
        /// `CatalogoOdontograma.CaraEnPosicion` turns a position into the face code stored in the
        /// data.
        /// </summary>
        private static readonly string[] Posiciones = { "Arriba", "Abajo", "Izquierda", "Derecha", "Centro" };

        private readonly SqliteClinicRepository _db = new();
        private readonly PdfReportBuilder _pdfService = new();

        private List<Paciente> _todosPacientes = new();
        private Paciente? _pacienteSeleccionado;
        /// <summary>
        /// Chart type that loads and writes target, either "Inicial" or "Actual".
        /// </summary>
        private string _tipoActual = "Inicial";
        /// <summary>
        /// Code of the selected tool, either a catalogue state code or one of the two erase
        /// constants. `ConstruirHerramientas` replaces it if it is neither.
        /// </summary>
        private string _herramienta = "CARIES";
        /// <summary>
        /// True while the code itself sets the selectors or the notes box, so their change handlers
        /// return early.
        /// </summary>
        private bool _cargando;
        /// <summary>
        /// Notes text as last loaded or saved. A blur only writes when the trimmed text differs
        /// from this.
        /// </summary>
        private string _observacionesCargadas = string.Empty;

        // cara -> codigo del estado, de la pieza que se está mostrando/editando
        private readonly Dictionary<(int pieza, string cara), string> _caras = new();
        // pieza -> codigos de estados de diente completo marcados en ella
        private readonly Dictionary<int, HashSet<string>> _estadosDiente = new();

        // cache por pieza de los poligonos y canvas que representan sus caras
        private readonly Dictionary<(int pieza, string posicion), Polygon> _poligonos = new();
        /// <summary>
        /// Reverse lookup from a polygon to its piece and position. The pointer and tap handlers
        /// use it because they only receive the polygon as sender.
        /// </summary>
        private readonly Dictionary<Polygon, (int pieza, string posicion)> _infoPoligono = new();
        /// <summary>
        /// Overlay canvas per piece where whole-tooth symbols are drawn above the face polygons.
        /// </summary>
        private readonly Dictionary<int, Canvas> _capasSimbolos = new();

        // cache de brochas por color, para no estar creando una por cada cara pintada
        private readonly Dictionary<string, SolidColorBrush> _brochas = new();

        /// <summary>
        /// Bound list shown in the patient picker, rebuilt from `_todosPacientes` on every search
        /// change.
        /// </summary>
        public ObservableCollection<Paciente> PacientesFiltrados { get; set; } = new();

        public OdontogramaPage()
        {
            // The selectors are set while `_cargando` is true so their SelectionChanged handlers
            // do not run before any patient exists.
            InitializeComponent();

            _cargando = true;
            RbTipo.SelectedIndex = 0;
            RbDenticion.SelectedIndex = 0;
            _cargando = false;

            // The catalogue is loaded before `ConstruirHerramientas`, because the tool buttons are
            // built from `CatalogoOdontograma.EstadosActivos`.
            CatalogoOdontograma.Cargar(_db.GetDentalStates());
            ConstruirHerramientas();
            CargarPacientes();
        }

        private void CargarPacientes()
        {
            _todosPacientes = _db.GetPatients();
            PacientesFiltrados.Clear();
            foreach (var p in _todosPacientes)
                PacientesFiltrados.Add(p);
        }

        /// <summary>
        /// Filters case-insensitively by first name or either surname with a substring match. A
        /// blank or whitespace-only search shows every patient again.
        /// </summary>
        private void TxtBuscar_TextChanged(object sender, TextChangedEventArgs e)
        {
            var filtro = TxtBuscar.Text.ToLower();
            PacientesFiltrados.Clear();
            var lista = string.IsNullOrWhiteSpace(filtro)
                ? _todosPacientes
                : _todosPacientes.Where(p =>
                    p.Nombre.ToLower().Contains(filtro) ||
                    p.ApellidoPaterno.ToLower().Contains(filtro) ||
                    p.ApellidoMaterno.ToLower().Contains(filtro));
            foreach (var p in lista)
                PacientesFiltrados.Add(p);
        }

        private void ListaPacientes_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A null selection, which can happen when filtering empties or rebuilds the list,
            // leaves the current patient and chart shown.
            if (ListaPacientes.SelectedItem is not Paciente paciente) return;

            _pacienteSeleccionado = paciente;
            PanelContenido.Visibility = Visibility.Visible;
            TxtSinSeleccion.Visibility = Visibility.Collapsed;
            TxtTitulo.Text = $"Odontograma — {paciente.NombreCompleto}";

            var marcasInicial = _db.GetToothMarks(paciente.Id, "Inicial");
            var marcasActual = _db.GetToothMarks(paciente.Id, "Actual");

            // Opens the "Actual" chart when the patient has any marks in either chart, and opens
            // "Inicial" only for a patient with no marks at all.
            _tipoActual = (marcasInicial.Count > 0 || marcasActual.Count > 0) ? "Actual" : "Inicial";

            _cargando = true;
            RbTipo.SelectedIndex = _tipoActual == "Inicial" ? 0 : 1;
            // Dentition is guessed from marks in both charts together, and `_cargando` keeps both
            // index changes from triggering their handlers before `CargarOdontograma` runs once.
            RbDenticion.SelectedIndex = DenticionSugerida(paciente, marcasInicial.Concat(marcasActual).ToList());
            _cargando = false;

            CargarOdontograma();
        }

        /// <summary>
        /// Returns the selector index: 1 for temporary teeth, 0 for permanent ones. When marks
        /// exist, index 1 is chosen only if every piece number is 51 or higher; a single mark below
        /// 51 gives 0.
        /// </summary>
        private static int DenticionSugerida(Paciente paciente, List<MarcaOdontograma> marcas)
        {
            if (marcas.Count > 0)
                return marcas.All(m => m.Pieza >= 51) ? 1 : 0;

            // Without marks, age decides, but only when the birth year is at least 1900. Otherwise
            // the result falls through to permanent.
            if (paciente.FechaNacimiento.Year >= 1900)
            {
                var edad = DateTime.Today.Year - paciente.FechaNacimiento.Year;
                // Subtracts one when this year's birthday has not come yet. For example, born 10
                // May 2020 and today 1 March 2025: 2025 minus 2020 is 5, the birthday is still
                // ahead, so the age is 4, which is under 6 and gives 1.
                if (paciente.FechaNacimiento.Date > DateTime.Today.AddYears(-edad)) edad--;
                if (edad < 6) return 1;
            }

            return 0;
        }

        /// <summary>
        /// Reloads both in-memory maps for the current patient and `_tipoActual` from the database,
        /// refreshes the notes and date, and then rebuilds the drawing.
        /// </summary>
        private void CargarOdontograma()
        {
            if (_pacienteSeleccionado == null) return;

            _caras.Clear();
            _estadosDiente.Clear();

            foreach (var m in _db.GetToothMarks(_pacienteSeleccionado.Id, _tipoActual))
            {
                // Face "T" marks a whole-tooth state. One piece can hold several of these, so they
                // go into a set; any other face code holds one state per face.
                if (m.Cara == "T")
                {
                    if (!_estadosDiente.TryGetValue(m.Pieza, out var conjunto))
                    {
                        conjunto = new HashSet<string>();
                        _estadosDiente[m.Pieza] = conjunto;
                    }
                    conjunto.Add(m.Estado);
                }
                else
                {
                    // If the data has two marks for the same piece and face, the later one
                    // overwrites the earlier.
                    _caras[(m.Pieza, m.Cara)] = m.Estado;
                }
            }

            var (fecha, observaciones) = _db.GetLatestAppointment(_pacienteSeleccionado.Id, _tipoActual);
            // Setting the notes text while `_cargando` is true keeps the LostFocus save from
            // treating the loaded text as a user edit.
            _cargando = true;
            TxtObservaciones.Text = observaciones;
            _observacionesCargadas = observaciones;
            _cargando = false;

            MostrarFecha(fecha);
            // Copying from the initial chart only makes sense while the current chart is shown.
            BtnCopiarInicial.Visibility = _tipoActual == "Actual" ? Visibility.Visible : Visibility.Collapsed;
            TxtInfo.Text = TextoAyuda;

            ConstruirOdontograma();
        }

        private void MostrarFecha(DateTime? fecha)
        {
            TxtFecha.Text = fecha.HasValue
                ? $"Odontograma {_tipoActual.ToLower()} — última modificación: {fecha.Value:dd/MM/yyyy HH:mm}"
                : $"Odontograma {_tipoActual.ToLower()} — sin registros todavía.";
        }

        /// <summary>
        /// Switching between "Inicial" and "Actual" reloads data from the database. Switching
        /// dentition below only redraws from the maps already in memory.
        /// </summary>
        private void RbTipo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_cargando || _pacienteSeleccionado == null) return;
            _tipoActual = RbTipo.SelectedIndex == 0 ? "Inicial" : "Actual";
            CargarOdontograma();
        }

        private void RbDenticion_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_cargando || _pacienteSeleccionado == null) return;
            TxtInfo.Text = TextoAyuda;
            ConstruirOdontograma();
        }

        /// <summary>
        /// Throws away every tooth element and all three caches, then builds the upper row, a
        /// divider and the lower row before painting. The caches must be cleared because the old
        /// polygons are no longer in the tree and stale keys would point at them.
        /// </summary>
        private void ConstruirOdontograma()
        {
            ContenedorOdontograma.Children.Clear();
            _poligonos.Clear();
            _infoPoligono.Clear();
            _capasSimbolos.Clear();

            var temporal = RbDenticion.SelectedIndex == 1;
            var superior = temporal ? CatalogoOdontograma.TemporalesSuperior : CatalogoOdontograma.PermanentesSuperior;
            var inferior = temporal ? CatalogoOdontograma.TemporalesInferior : CatalogoOdontograma.PermanentesInferior;

            ContenedorOdontograma.Children.Add(CrearFila(superior, esSuperior: true));
            ContenedorOdontograma.Children.Add(new Border
            {
                Height = 1,
                Background = new SolidColorBrush(Colors.LightGray),
                Margin = new Thickness(0, 22, 0, 22)
            });
            ContenedorOdontograma.Children.Add(CrearFila(inferior, esSuperior: false));

            // Painting runs only after both rows exist, because `PintarDiente` finds polygons
            // through `_poligonos`.
            foreach (var pieza in superior.Concat(inferior))
                PintarDiente(pieza);
        }

        /// <summary>
        /// Lays out one arch horizontally and puts a vertical divider just before the element at
        /// index `Length / 2`. With 16 pieces it falls between the 8th and 9th; with 10 it falls
        /// between the 5th and 6th.
        /// </summary>
        private StackPanel CrearFila(int[] piezas, bool esSuperior)
        {
            var fila = new StackPanel
            {
                Orientation = Orientation.Horizontal,
                Spacing = 7,
                HorizontalAlignment = HorizontalAlignment.Center
            };

            var mitad = piezas.Length / 2;
            for (var i = 0; i < piezas.Length; i++)
            {
                if (i == mitad)
                {
                    fila.Children.Add(new Border
                    {
                        Width = 2,
                        Background = new SolidColorBrush(Colors.LightGray),
                        Margin = new Thickness(10, 0, 10, 0)
                    });
                }

                fila.Children.Add(CrearDiente(piezas[i], esSuperior));
            }

            return fila;
        }

        /// <summary>
        /// Builds one tooth: a label and a 44×44 grid that stacks the face canvas under the symbol
        /// canvas. Upper teeth put the label above the drawing, lower teeth put it below.
        /// </summary>
        private StackPanel CrearDiente(int pieza, bool esSuperior)
        {
            var etiqueta = new TextBlock
            {
                Text = pieza.ToString(),
                FontSize = 12,
                Opacity = 0.7,
                HorizontalAlignment = HorizontalAlignment.Center,
                Margin = esSuperior ? new Thickness(0, 0, 0, 6) : new Thickness(0, 6, 0, 0)
            };

            var contenedor = new Canvas { Width = Tam, Height = Tam };

            foreach (var posicion in Posiciones)
            {
                // Each face gets its own white fill and gray stroke brushes. `PintarDiente`
                // replaces the fill, and the hover handlers replace the stroke.
                var poligono = new Polygon
                {
                    Points = PuntosDe(posicion),
                    Stroke = new SolidColorBrush(Colors.Gray),
                    StrokeThickness = 1,
                    Fill = new SolidColorBrush(Colors.White)
                };
                poligono.Tapped += Poligono_Tapped;
                poligono.PointerEntered += Poligono_PointerEntered;
                poligono.PointerExited += Poligono_PointerExited;

                contenedor.Children.Add(poligono);
                // Registering in both dictionaries lets painting go from piece to polygon and tap
                // handling go from polygon to piece.
                _poligonos[(pieza, posicion)] = poligono;
                _infoPoligono[poligono] = (pieza, posicion);
            }

            // Not hit-testable, so taps pass through the symbols to the face polygons underneath.
            var capaSimbolos = new Canvas { Width = Tam, Height = Tam, IsHitTestVisible = false };
            _capasSimbolos[pieza] = capaSimbolos;

            var pila = new Grid { Width = Tam, Height = Tam };
            pila.Children.Add(contenedor);
            pila.Children.Add(capaSimbolos);

            var filaPieza = new StackPanel
            {
                Width = 48
            };
            if (esSuperior)
            {
                filaPieza.Children.Add(etiqueta);
                filaPieza.Children.Add(pila);
            }
            else
            {
                filaPieza.Children.Add(pila);
                filaPieza.Children.Add(etiqueta);
            }

            return filaPieza;
        }

        /// <summary>
        /// Returns the four corners of a face as a quadrilateral on the 44-pixel square, where m =
        /// 44 − 14 = 30. For example, "Arriba" runs (0,0), (44,0), (30,14), (14,14). Any position
        /// name not listed, including "Centro", gets the inner square.
        /// </summary>
        private static PointCollection PuntosDe(string posicion)
        {
            var puntos = new PointCollection();
            double p = Tam, i = Interior, m = Tam - Interior;

            (double x, double y)[] coordenadas = posicion switch
            {
                "Arriba" => [(0, 0), (p, 0), (m, i), (i, i)],
                "Abajo" => [(0, p), (p, p), (m, m), (i, m)],
                "Izquierda" => [(0, 0), (i, i), (i, m), (0, p)],
                "Derecha" => [(p, 0), (p, p), (m, m), (m, i)],
                _ => [(i, i), (m, i), (m, m), (i, m)]
            };

            foreach (var (x, y) in coordenadas)
                puntos.Add(new Point(x, y));
            return puntos;
        }

        /// <summary>
        /// Recolours the five faces from `_caras` and redraws the symbols from `_estadosDiente`. A
        /// missing polygon or symbol layer, such as for a piece outside the current dentition, is
        /// skipped.
        /// </summary>
        private void PintarDiente(int pieza)
        {
            foreach (var posicion in Posiciones)
            {
                if (!_poligonos.TryGetValue((pieza, posicion), out var poligono)) continue;

                var cara = CatalogoOdontograma.CaraEnPosicion(pieza, posicion);
                // A face is painted white when it has no mark or when its code is not in the
                // catalogue.
                var color = _caras.TryGetValue((pieza, cara), out var codigo)
                    && CatalogoOdontograma.Buscar(codigo) is { } estado
                    ? Brocha(estado.ColorHex)
                    : new SolidColorBrush(Colors.White);

                poligono.Fill = color;
            }

            if (!_capasSimbolos.TryGetValue(pieza, out var capa)) return;

            // Old symbols are removed first because a toggle may have taken a state away, and
            // drawing on top would leave it visible.
            capa.Children.Clear();
            if (!_estadosDiente.TryGetValue(pieza, out var codigosDiente)) return;

            foreach (var codigo in codigosDiente)
            {
                if (CatalogoOdontograma.Buscar(codigo) is not { } estado) continue;
                OdontogramaDibujo.DibujarSimbolo(capa, estado, Tam, 3);
            }
        }

        /// <summary>
        /// Builds a line segment with a stroke thickness of 3 in the given brush.
        /// </summary>
        private static Microsoft.UI.Xaml.Shapes.Line Linea(double x1, double y1, double x2, double y2, Brush color) =>
            new() { X1 = x1, Y1 = y1, X2 = x2, Y2 = y2, Stroke = color, StrokeThickness = 3 };

        /// <summary>
        /// Parses "#RRGGBB" (the leading # is optional) into an opaque brush and caches it under
        /// the exact input string. For example, "#FF8000" gives r 255, g 128, b 0. Text with fewer
        /// than six hex digits makes Substring or Convert throw.
        /// </summary>
        private SolidColorBrush Brocha(string hex)
        {
            if (_brochas.TryGetValue(hex, out var brocha)) return brocha;

            var h = hex.TrimStart('#');
            var r = Convert.ToByte(h.Substring(0, 2), 16);
            var g = Convert.ToByte(h.Substring(2, 2), 16);
            var b = Convert.ToByte(h.Substring(4, 2), 16);
            brocha = new SolidColorBrush(Microsoft.UI.ColorHelper.FromArgb(255, r, g, b));
            _brochas[hex] = brocha;
            return brocha;
        }

        /// <summary>
        /// Applies the current tool to the tapped face, writes the result through the repository,
        /// and then repaints that tooth and refreshes the info line and date. The erase branches
        /// return early without writing when there is nothing to remove.
        /// </summary>
        private void Poligono_Tapped(object sender, TappedRoutedEventArgs e)
        {
            if (_pacienteSeleccionado == null) return;
            if (sender is not Polygon poligono) return;
            if (!_infoPoligono.TryGetValue(poligono, out var datos)) return;

            var (pieza, posicion) = datos;
            var cara = CatalogoOdontograma.CaraEnPosicion(pieza, posicion);
            var pacienteId = _pacienteSeleccionado.Id;

            switch (_herramienta)
            {
                case HerramientaBorrarCara:
                    // When the face has no mark, the method returns without calling the repository
                    // or repainting. Otherwise the piece and face are passed to `InsertToothMark`
                    // with no state code.
                    if (!_caras.Remove((pieza, cara))) return;
                    _db.InsertToothMark(pacienteId, _tipoActual, pieza, cara);
                    break;

                case HerramientaLimpiarDiente:
                    // Clearing applies to the whole piece, whichever face was tapped.
                    var hayAlgo = _caras.Keys.Any(k => k.pieza == pieza) || _estadosDiente.ContainsKey(pieza);
                    if (!hayAlgo) return;
                    // The keys are copied with ToList first, because removing from a dictionary
                    // while enumerating its key collection throws.
                    foreach (var k in _caras.Keys.Where(k => k.pieza == pieza).ToList())
                        _caras.Remove(k);
                    _estadosDiente.Remove(pieza);
                    _db.RemoveToothMark(pacienteId, _tipoActual, pieza);
                    break;

                default:
                    var estado = CatalogoOdontograma.Buscar(_herramienta);
                    if (estado == null) return;

                    // Whole-tooth states toggle membership in the piece's set, and an empty set is
                    // dropped so `ContainsKey` checks keep meaning that a mark exists.
                    if (estado.EsDeDienteCompleto)
                    {
                        if (!_estadosDiente.TryGetValue(pieza, out var conjunto))
                        {
                            conjunto = new HashSet<string>();
                            _estadosDiente[pieza] = conjunto;
                        }

                        if (!conjunto.Remove(estado.Codigo))
                            conjunto.Add(estado.Codigo);

                        if (conjunto.Count == 0) _estadosDiente.Remove(pieza);
                        _db.ToggleToothMark(pacienteId, _tipoActual, pieza, estado.Codigo);
                    }
                    else
                    {
                        // Tapping a face again with the state it already has removes it, using the
                        // same repository call as the face eraser. Any other state replaces the
                        // face's state.
                        if (_caras.TryGetValue((pieza, cara), out var actual) && actual == estado.Codigo)
                        {
                            _caras.Remove((pieza, cara));
                            _db.InsertToothMark(pacienteId, _tipoActual, pieza, cara);
                        }
                        else
                        {
                            _caras[(pieza, cara)] = estado.Codigo;
                            _db.UpdateToothMark(pacienteId, _tipoActual, pieza, cara, estado.Codigo);
                        }
                    }
                    break;
            }

            PintarDiente(pieza);
            MostrarInfo(pieza, posicion);
            // The date shown is the local time now, not a value read back from the database.
            MostrarFecha(DateTime.Now);
        }

        /// <summary>
        /// Hovering highlights the face outline and shows its piece, face and states in the info
        /// line. Leaving restores only the outline, so the info text stays until another hover or
        /// tap.
        /// </summary>
        private void Poligono_PointerEntered(object sender, PointerRoutedEventArgs e)
        {
            if (sender is not Polygon poligono) return;
            if (!_infoPoligono.TryGetValue(poligono, out var datos)) return;

            poligono.Stroke = Brocha("#12838F");
            poligono.StrokeThickness = 2;
            MostrarInfo(datos.pieza, datos.posicion);
        }

        private void Poligono_PointerExited(object sender, PointerRoutedEventArgs e)
        {
            if (sender is not Polygon poligono) return;
            poligono.Stroke = new SolidColorBrush(Colors.Gray);
            poligono.StrokeThickness = 1;
        }

        /// <summary>
        /// Builds text such as "Pieza 16 — cara oclusal: Caries", with whole-tooth states added
        /// after a separator. A whole-tooth code missing from the catalogue is shown as the raw
        /// code.
        /// </summary>
        private void MostrarInfo(int pieza, string posicion)
        {
            var cara = CatalogoOdontograma.CaraEnPosicion(pieza, posicion);
            var texto = $"Pieza {pieza} — cara {CatalogoOdontograma.NombreCara(cara, pieza).ToLower()}";

            if (_caras.TryGetValue((pieza, cara), out var codigo) && CatalogoOdontograma.Buscar(codigo) is { } estado)
                texto += $": {estado.Nombre}";

            if (_estadosDiente.TryGetValue(pieza, out var codigosDiente) && codigosDiente.Count > 0)
            {
                var nombres = codigosDiente.Select(c => CatalogoOdontograma.Buscar(c)?.Nombre ?? c);
                texto += $"   ·   Diente: {string.Join(", ", nombres)}";
            }

            TxtInfo.Text = texto;
        }

        /// <summary>
        /// Rebuilds the three tool panels from the active catalogue states, sorting each state into
        /// the face panel or the whole-tooth panel by `EsDeDienteCompleto`. It adds the two erase
        /// tools last.
        /// </summary>
        private void ConstruirHerramientas()
        {
            PanelHerramientasCara.Children.Clear();
            PanelHerramientasDiente.Children.Clear();
            PanelHerramientasBorrar.Children.Clear();

            var estados = CatalogoOdontograma.EstadosActivos.ToList();

            // If the selected tool is no longer an active state, it falls back to the first active
            // state. With an empty catalogue it falls back to the face eraser, so some button
            // always starts checked.
            if (_herramienta != HerramientaBorrarCara
                && _herramienta != HerramientaLimpiarDiente
                && !estados.Any(e => e.Codigo == _herramienta))
            {
                _herramienta = estados.FirstOrDefault()?.Codigo ?? HerramientaBorrarCara;
            }

            foreach (var estado in estados)
            {
                var radio = CrearBotonHerramienta(estado.Codigo, estado.Nombre, CrearMuestra(estado));
                if (estado.EsDeDienteCompleto)
                    PanelHerramientasDiente.Children.Add(radio);
                else
                    PanelHerramientasCara.Children.Add(radio);
            }

            PanelHerramientasBorrar.Children.Add(CrearBotonHerramienta(HerramientaBorrarCara, "Borrar cara",
                new FontIcon { Glyph = "\uE75C", FontSize = Interior }));
            PanelHerramientasBorrar.Children.Add(CrearBotonHerramienta(HerramientaLimpiarDiente, "Limpiar diente",
                new FontIcon { Glyph = "\uE74D", FontSize = Interior }));
        }

        /// <summary>
        /// All tool buttons share one GroupName, so checking one unchecks the rest. The Checked
        /// handler is attached after IsChecked is set in the initializer, and it is the only place
        /// where a user choice updates `_herramienta`.
        /// </summary>
        private RadioButton CrearBotonHerramienta(string codigo, string nombre, UIElement muestra)
        {
            var panel = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 6 };
            panel.Children.Add(muestra);
            panel.Children.Add(new TextBlock { Text = nombre, VerticalAlignment = VerticalAlignment.Center });

            var radio = new RadioButton
            {
                Content = panel,
                GroupName = "HerramientasOdontograma",
                Tag = codigo,
                IsChecked = codigo == _herramienta,
                MinWidth = 0,
                Margin = new Thickness(0)
            };
            radio.Checked += (_, _) => _herramienta = codigo;
            return radio;
        }

        private UIElement CrearMuestra(EstadoDental estado)
        {
            return OdontogramaDibujo.CrearMuestra(estado, 16);
        }

        /// <summary>
        /// Refuses when the stored initial chart has no marks, and asks for confirmation when the
        /// in-memory current chart has any marks. It then passes both chart names to
        /// `ClearToothMarkState` and reloads from the database, so the drawing shows what was
        /// stored.
        /// </summary>
        private async void BtnCopiarInicial_Click(object sender, RoutedEventArgs e)
        {
            if (_pacienteSeleccionado == null) return;

            if (_db.GetToothMarks(_pacienteSeleccionado.Id, "Inicial").Count == 0)
            {
                await MostrarMensaje("Sin datos", "El odontograma inicial está vacío. Captúralo primero.");
                return;
            }

            if (_caras.Count > 0 || _estadosDiente.Count > 0)
            {
                var confirmar = await Confirmar("Reemplazar odontograma actual",
                    "El odontograma actual ya tiene marcas. Se reemplazará por una copia del inicial. ¿Continuar?",
                    "Reemplazar");
                if (!confirmar) return;
            }

            _db.ClearToothMarkState(_pacienteSeleccionado.Id, "Inicial", "Actual");
            CargarOdontograma();
        }

        /// <summary>
        /// Saves the notes on blur only when the trimmed text differs from the last loaded or saved
        /// value. The loaded text is kept untrimmed, so a stored note with surrounding spaces is
        /// written back trimmed on its first blur.
        /// </summary>
        private void TxtObservaciones_LostFocus(object sender, RoutedEventArgs e)
        {
            if (_cargando || _pacienteSeleccionado == null) return;

            var observaciones = TxtObservaciones.Text.Trim();
            if (observaciones == _observacionesCargadas) return;

            _db.RecordToothHistory(_pacienteSeleccionado.Id, _tipoActual, observaciones);
            _observacionesCargadas = observaciones;
            MostrarFecha(DateTime.Now);
        }

        /// <summary>
        /// Collects each chart that has marks or non-blank notes, skipping empty ones, and shows a
        /// message when both are empty. The adult flag comes from the dentition selector as it is
        /// now, not from the marks.
        /// </summary>
        private async void BtnGenerarPdf_Click(object sender, RoutedEventArgs e)
        {
            if (_pacienteSeleccionado == null) return;

            var reportes = new List<OdontogramaParaPdf>();
            foreach (var tipo in new[] { "Inicial", "Actual" })
            {
                var marcas = _db.GetToothMarks(_pacienteSeleccionado.Id, tipo);
                var (fecha, observaciones) = _db.GetLatestAppointment(_pacienteSeleccionado.Id, tipo);
                if (marcas.Count == 0 && string.IsNullOrWhiteSpace(observaciones)) continue;

                reportes.Add(new OdontogramaParaPdf
                {
                    Tipo = tipo,
                    Marcas = marcas,
                    Fecha = fecha,
                    Observaciones = observaciones
                });
            }

            if (reportes.Count == 0)
            {
                await MostrarMensaje("Sin datos", "Este paciente todavía no tiene nada capturado en el odontograma.");
                return;
            }

            try
            {
                var temporal = RbDenticion.SelectedIndex == 1;
                var rutaPdf = _pdfService.GenerateOdontogramPdf(_pacienteSeleccionado, esAdulto: !temporal, reportes);
                // UseShellExecute hands the file path to the shell so the default PDF viewer opens
                // it. Errors from generating or opening the file are shown in a dialog instead of
                // escaping the async void handler.
                Process.Start(new ProcessStartInfo { FileName = rutaPdf, UseShellExecute = true });
            }
            catch (Exception ex)
            {
                await MostrarMensaje("Error al generar el PDF", ex.Message);
            }
        }

        /// <summary>
        /// ContentDialog in WinUI needs the XamlRoot of the page's content, or ShowAsync cannot
        /// find a window to show in.
        /// </summary>
        private async System.Threading.Tasks.Task MostrarMensaje(string titulo, string mensaje)
        {
            var dialogo = new ContentDialog
            {
                Title = titulo,
                Content = mensaje,
                CloseButtonText = "Aceptar",
                XamlRoot = Content.XamlRoot
            };
            await dialogo.ShowAsync();
        }

        /// <summary>
        /// Returns true only for the primary button. Close is the default button, so pressing Enter
        /// or Escape cancels.
        /// </summary>
        private async System.Threading.Tasks.Task<bool> Confirmar(string titulo, string mensaje, string textoBoton)
        {
            var dialogo = new ContentDialog
            {
                Title = titulo,
                Content = mensaje,
                PrimaryButtonText = textoBoton,
                CloseButtonText = "Cancelar",
                DefaultButton = ContentDialogButton.Close,
                XamlRoot = Content.XamlRoot
            };
            return await dialogo.ShowAsync() == ContentDialogResult.Primary;
        }
    }
}
