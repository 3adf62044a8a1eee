namespace AdministracionConsultorio.Models;

/// <summary>
/// Plain settings bag with non-null defaults; colors are hex strings, and EstiloReceta and
/// ModoInstitucion hold one of the literal values noted beside them.
/// </summary>
public class ConfiguracionConsultorio
{
    public string NombreMedico { get; set; } = string.Empty;
    public string Cedula { get; set; } = string.Empty;
    public string TelefonoMedico { get; set; } = string.Empty;

    // Datos para las recetas
    public string Especialidad { get; set; } = string.Empty;
    public string Universidad { get; set; } = string.Empty;
    public string CedulaEspecialidad { get; set; } = string.Empty;
    public string Certificaciones { get; set; } = string.Empty;
    public string RutaLogo { get; set; } = string.Empty;
    public string NombreInstitucion { get; set; } = string.Empty;
    public string DireccionInstitucion { get; set; } = string.Empty;
    public string TelefonoInstitucion { get; set; } = string.Empty;

    // Extensión del consultorio (número interno, si comparte línea).
    public string ExtensionInstitucion { get; set; } = string.Empty;

    // Horario de atención (ej. "Lunes a viernes 9:00 a 20:00 h").
    public string HorarioCitas { get; set; } = string.Empty;

    // Correo electrónico del consultorio.
    public string CorreoInstitucion { get; set; } = string.Empty;

    // Redes sociales (ej. "Facebook: MiClinica").
    public string RedesSocialesInstitucion { get; set; } = string.Empty;

    /// <summary>
    /// Compared as exact strings, so "Clasico" is written without an accent and must match wherever
    /// the style is chosen.
    /// </summary>
    public string EstiloReceta { get; set; } = "Clasico"; // "Clasico" o "Moderno"
    /// <summary>
    /// Copied into each Receta as ModoInstitucion, so later changes here do not alter prescriptions
    /// already generated.
    /// </summary>
    public string ModoInstitucion { get; set; } = "Texto"; // "Texto", "Logo" o "Ambos"

    // Colores del estilo Clásico (hex, ej. "#12838F").
    public string ClasicoColorAcento { get; set; } = "#12838F";
    public string ClasicoColorLineas { get; set; } = "#12838F";
    public string ClasicoColorTexto { get; set; } = "#000000";

    // Colores, fuente y grosor de línea del estilo Moderno.
    public string ModernoColorBanner { get; set; } = "#2C3E6B";
    public string ModernoColorLineas { get; set; } = "#B0B0B0";
    public string ModernoColorTexto { get; set; } = "#000000";
    public string ModernoColorTextoBanner { get; set; } = "#FFFFFF";
    /// <summary>
    /// Line width for the Moderno style; 0.5 is the default thickness.
    /// </summary>
    public double ModernoGrosorLinea { get; set; } = 0.5;

    // Medicamentos controlados (estilo Clásico): color del recuadro y del
    // símbolo "Rx". Por defecto rojo (#B03A2E).
    public string ColorMedicamentoControlado { get; set; } = "#B03A2E";
    /// <summary>
    /// When false, controlled medicines keep the default look even though
    /// ColorMedicamentoControlado still holds a color.
    /// </summary>
    public bool UsarColorMedicamentoControlado { get; set; } = true;

    // Fuente general del estilo Moderno. Por defecto Calibri. Se puede cambiar
    // por el nombre exacto de una fuente instalada en el equipo.
    public string ModernoFuente { get; set; } = "Calibri";

    // Marca de agua del estilo Moderno: ruta a una imagen (vacío = sin marca).
    // Para recetas médicas conviene el logo del médico o del consultorio.
    public string ModernoRutaMarcaAgua { get; set; } = string.Empty;

    // Opacidad de la marca de agua (1 a 100, porcentaje). Conservadora (5-10%)
    // para que no interfiera con la lectura de la receta.
    public double ModernoOpacidadMarcaAgua { get; set; } = 8;

    // Columna izquierda del membrete Moderno: texto libre (nombre de la
    // especialidad, del médico, etc.).
    public string ModernoTextoIzquierdo { get; set; } = string.Empty;

    // Columna izquierda: ruta a una imagen (logo) alternativa o adicional al texto.
    public string ModernoRutaLogoIzquierdo { get; set; } = string.Empty;
}
