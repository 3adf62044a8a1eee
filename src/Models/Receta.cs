using System;
using Microsoft.UI.Xaml;

namespace AdministracionConsultorio.Models;

/// <summary>
/// Snapshot of one prescription. It holds its own copy of the header data, so reprinting it shows
/// the settings in force when it was created.
/// </summary>
public class Receta
{
    public int Id { get; set; }
    public int PacienteId { get; set; }
    public DateTime Fecha { get; set; } = DateTime.Now;
    public string Diagnostico { get; set; } = string.Empty;
    public string Medicamentos { get; set; } = string.Empty;
    public string IndicacionesGenerales { get; set; } = string.Empty;
    /// <summary>
    /// Together with UsarColorControlada, picks the colored frame and Rx symbol when printing.
    /// </summary>
    public bool EsControlada { get; set; }
    
    // Nuevos campos para imprimir en el PDF
    public int EdadAlMomento { get; set; }
    public bool MostrarSignosVitales { get; set; }
    public bool MostrarLeyendas { get; set; }

    // Copia del membrete y datos del consultorio al momento de generar la receta,
    // para que estos valores no cambien con futuras ediciones hechas a la ficha
    // de configuración del médico.
    public string NombreMedico { get; set; } = string.Empty;
    public string Cedula { get; set; } = string.Empty;
    public string TelefonoMedico { get; set; } = string.Empty;
    public string Especialidad { get; set; } = string.Empty;
    public string Universidad { get; set; } = string.Empty;
    public string CedulaEspecialidad { get; set; } = string.Empty;
    public string Certificaciones { get; set; } = string.Empty;
    public string NombreInstitucion { get; set; } = string.Empty;
    public string ModoInstitucion { get; set; } = "Texto";
    public string DireccionInstitucion { get; set; } = string.Empty;
    public string TelefonoInstitucion { get; set; } = string.Empty;
    public string ExtensionInstitucion { get; set; } = string.Empty;
    public string HorarioCitas { get; set; } = string.Empty;
    public string CorreoInstitucion { get; set; } = string.Empty;
    public string RedesSocialesInstitucion { get; set; } = string.Empty;

    // Columna izquierda del membrete (texto libre y/o ruta de logo alternativo).
    public string TextoIzquierdo { get; set; } = string.Empty;
    public string RutaLogoIzquierdo { get; set; } = string.Empty;

    public bool UsarColorControlada { get; set; } = true;

    // Signos vitales del paciente al momento de la consulta.
    public string Peso { get; set; } = string.Empty;
    public string Talla { get; set; } = string.Empty;
    public string PresionArterial { get; set; } = string.Empty;

    // Propiedades para lectura en el panel lateral
    public string FechaFormateada => Fecha.ToString("dd/MM/yyyy");
    /// <summary>
    /// WinUI Visibility so the panel can bind to it directly without a converter.
    /// </summary>
    public Visibility EsControladaVisibility => EsControlada ? Visibility.Visible : Visibility.Collapsed;
}
