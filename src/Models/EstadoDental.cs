using System.Collections.Generic;
using System.Linq;

namespace AdministracionConsultorio.Models;

// Estado dental configurable; se guarda en la tabla estado_dental y el
// usuario puede modificarlo.
public class EstadoDental
{
    /// <summary>
    /// Codigo is the key that marks store and that Buscar matches exactly (case-sensitive), so
    /// renaming a code orphans existing marks.
    /// </summary>
    public int Id { get; set; }
    public string Codigo { get; set; } = string.Empty;
    public string Nombre { get; set; } = string.Empty;

    // Color que se usa para marcarlo en el odontograma digital y en el
    // odontograma impreso.
    public string ColorHex { get; set; } = "#000000";

    // Para los estados de tipo diente completo (Ausente, etc.) se dibuja
    // encima del diente uno de los símbolos definidos en SimbolosDiente;
    // "TEXTO" muestra las 1 a 3 letras de Texto encima del diente.
    public string Simbolo { get; set; } = "CRUZ";
    /// <summary>
    /// Only used when Simbolo is "TEXTO"; meant to hold 1 to 3 letters, but this class does not
    /// enforce the length.
    /// </summary>
    public string Texto { get; set; } = string.Empty;

    // Para no tener que borrar un estado solo para ocultarlo: si Activo es false
    // deja de aparecer donde se elige, pero se conserva la referencia.
    public bool Activo { get; set; } = true;

    // Indica si el estado aplica sobre el diente completo (Ausente, etc.) en
    // vez de sobre una cara concreta como los de caries/restauraciones.
    public bool EsDeDienteCompleto { get; set; }
    /// <summary>
    /// Display order in the selector; the defaults run from 1 to 10.
    /// </summary>
    public int Orden { get; set; }
}

// Los símbolos que se pueden dibujar encima de un estado dental de diente
// completo: cruz, círculo, línea vertical, línea horizontal, recuadro y texto.
public static class SimbolosDiente
{
    public const string Cruz = "CRUZ";
    public const string Circulo = "CIRCULO";
    public const string LineaVertical = "LINEA_V";
    public const string LineaHorizontal = "LINEA_H";
    public const string Recuadro = "RECUADRO";
    // El odontograma muestra un texto corto (1 a 3 letras) en lugar de
    // dibujar una figura fija.
    public const string Texto = "TEXTO";

    /// <summary>
    /// Value/label pairs for a picker; Valor is what gets stored in EstadoDental.Simbolo.
    /// </summary>
    public static readonly (string Valor, string Descripcion)[] Todos =
    {
        (Cruz, "Cruz"),
        (Circulo, "Círculo"),
        (LineaVertical, "Línea vertical"),
        (LineaHorizontal, "Línea horizontal (puente / prótesis)"),
        (Recuadro, "Recuadro"),
        (Texto, "Texto corto (1 a 3 letras)"),
    };
}

// Catálogo estático del odontograma. Los estados dentales se cargan de la BD
// (tabla estado_dental, editable por el usuario) mediante Cargar(). "Estados"
// arranca con los valores predeterminados por si se usa antes de cargar la BD.
public static class CatalogoOdontograma
{
    public const string TipoInicial = "Inicial";
    public const string TipoActual = "Actual";
    /// <summary>
    /// Starts with the defaults so lookups work before the database loads; Cargar replaces the
    /// whole list.
    /// </summary>
    public static List<EstadoDental> Estados { get; private set; } = EstadosPredeterminados();

    // Solo los estados marcados como activos, para mostrar en el selector y
    // en el odontograma digital. Ocultar un estado (Activo = false) no lo
    // borra, solo deja de aparecer como opción.
    public static IEnumerable<EstadoDental> EstadosActivos => Estados.Where(e => e.Activo);

    // Código de cara que representa a todo el diente como una unidad.
    public const string CaraDienteCompleto = "T";

    // Cuadrantes 1, 2, 5 y 6 corresponden a la arcada superior.
    public static bool EsSuperior(int pieza)
    {
        // Quadrant is the tens digit: 36 -> 3, 55 -> 5. Numbers outside the 11-85 range fall into
        // no quadrant and return false.
        int cuadrante = pieza / 10;
        return cuadrante is 1 or 2 or 5 or 6;
    }

    // Cuadrantes 1, 4, 5 y 8 corresponden al lado DERECHO del paciente; los del
    // lado contrario (cuadrantes 2, 3, 6 y 7) al izquierdo.
    public static bool EsLadoDerechoPaciente(int pieza)
    {
        // Same tens-digit rule: 14 -> quadrant 1 -> right side; 24 -> quadrant 2 -> left.
        int cuadrante = pieza / 10;
        return cuadrante is 1 or 4 or 5 or 8;
    }

    // Las piezas 1 a 3 de cada cuadrante (incisivos y canino) son las
    // anteriores de la arcada.
    public static bool EsAnterior(int pieza) => pieza % 10 <= 3;

    // Convierte una posición relativa (centro, arriba, abajo, etc.) en la
    // cara ANATÓMICA concreta para esa pieza.
    public static string CaraEnPosicion(int pieza, string posicion)
    {
        // Unknown positions fall back to "O", so a bad position string marks the occlusal/incisal
        // face instead of failing.
        return posicion switch
        {
            "Centro" => "O",

            // Modo vertical: "Arriba" es vestibular en superiores y lingual en
            // inferiores; "Abajo" su opuesto.
            "Arriba" => EsSuperior(pieza) ? "V" : "L",
            "Abajo" => EsSuperior(pieza) ? "L" : "V",

            // Modo horizontal: la izquierda/derecha de la pantalla representan el
            // lado visual del paciente, no necesariamente la misma cara anatómica
            // porque cada cuadrante mira hacia un lado distinto. En los
            // cuadrantes del lado derecho del paciente se invierten MESIAL y
            // DISTAL respecto a los del izquierdo.
            "Izquierda" => EsLadoDerechoPaciente(pieza) ? "D" : "M",
            "Derecha" => EsLadoDerechoPaciente(pieza) ? "M" : "D",
            _ => "O",
        };
    }

    // Convierte la cara anatómica guardada en una descripción amigable.
    public static string NombreCara(string cara, int pieza) => cara switch
    {
        "O" => EsAnterior(pieza) ? "Incisal" : "Oclusal",
        "M" => "Mesial",
        "D" => "Distal",
        "V" => "Vestibular",
        "L" => EsSuperior(pieza) ? "Palatina" : "Lingual",
        _ => "Diente completo",
    };

    // Piezas permanentes (notación por cuadrantes), en el orden en que se
    // muestran de izquierda a derecha.
    public static readonly int[] PermanentesSuperior =
    {
        18, 17, 16, 15, 14, 13, 12, 11,
        21, 22, 23, 24, 25, 26, 27, 28,
    };
    /// <summary>
    /// Lower arch in the same screen order as the upper arch, so column i above sits over column i
    /// below.
    /// </summary>
    public static readonly int[] PermanentesInferior =
    {
        48, 47, 46, 45, 44, 43, 42, 41,
        31, 32, 33, 34, 35, 36, 37, 38,
    };

    // Piezas temporales (notación por cuadrantes), en el orden en que se
    // muestran de izquierda a derecha.
    public static readonly int[] TemporalesSuperior =
    {
        55, 54, 53, 52, 51,
        61, 62, 63, 64, 65,
    };
    /// <summary>
    /// Primary teeth have 5 per quadrant, so these arrays are 10 long instead of 16.
    /// </summary>
    public static readonly int[] TemporalesInferior =
    {
        85, 84, 83, 82, 81,
        71, 72, 73, 74, 75,
    };

    // Estados predeterminados, con el color de cada marca (caries rojo,
    // resina azul, etc.). Se pueden editar o borrar.
    public static List<EstadoDental> EstadosPredeterminados() => new()
    {
        new EstadoDental { Codigo = "CARIES", Nombre = "Caries", ColorHex = "#D32F2F", Orden = 1 },
        new EstadoDental { Codigo = "RESINA", Nombre = "Resina", ColorHex = "#1E63C6", Orden = 2 },
        new EstadoDental { Codigo = "AMALGAMA", Nombre = "Amalgama", ColorHex = "#5F6B73", Orden = 3 },
        new EstadoDental { Codigo = "SELLADOR", Nombre = "Sellador", ColorHex = "#2E9E5B", Orden = 4 },
        new EstadoDental { Codigo = "FRACTURA", Nombre = "Fractura", ColorHex = "#F08A00", Orden = 5 },
        new EstadoDental { Codigo = "AUSENTE", Nombre = "Ausente", ColorHex = "#1E63C6", Orden = 6, EsDeDienteCompleto = true, Simbolo = SimbolosDiente.Cruz },
        new EstadoDental { Codigo = "EXTRACCION", Nombre = "Extracción indicada", ColorHex = "#D32F2F", Orden = 7, EsDeDienteCompleto = true, Simbolo = SimbolosDiente.Cruz },
        new EstadoDental { Codigo = "CORONA", Nombre = "Corona", ColorHex = "#1E63C6", Orden = 8, EsDeDienteCompleto = true, Simbolo = SimbolosDiente.Circulo },
        new EstadoDental { Codigo = "ENDODONCIA", Nombre = "Endodoncia", ColorHex = "#1E63C6", Orden = 9, EsDeDienteCompleto = true, Simbolo = SimbolosDiente.LineaVertical },
        new EstadoDental { Codigo = "IMPLANTE", Nombre = "Implante", ColorHex = "#1E63C6", Orden = 10, EsDeDienteCompleto = true, Simbolo = SimbolosDiente.Texto, Texto = "I" },
    };

    // Recibe la lista de estados de la BD; si viene vacía, Estados se queda
    // como estaba.
    public static void Cargar(List<EstadoDental> estados)
    {
        // An empty list is ignored so the odontogram never ends up with no states; a list with
        // items replaces the current one by reference, without copying.
        if (estados.Count > 0)
        {
            Estados = estados;
        }
    }

    /// <summary>
    /// Returns null when no state has this code, for example after it was deleted from the table.
    /// </summary>
    public static EstadoDental? Buscar(string codigo) => Estados.FirstOrDefault(e => e.Codigo == codigo);
}
