using System;

namespace AdministracionConsultorio.Models;

/// <summary>
/// Every clinical field is free text with an empty default, so a new record never holds nulls.
/// </summary>
public class HistoriaClinica
{
    public int Id { get; set; }
    public int PacienteId { get; set; }
    public DateTime FechaCreacion { get; set; } = DateTime.Now;
    /// <summary>
    /// Starts equal to FechaCreacion; whatever saves the record must update it, since nothing here
    /// does.
    /// </summary>
    public DateTime FechaActualizacion { get; set; } = DateTime.Now;

    // Cabecera / motivo de la visita.
    public string MotivoConsulta { get; set; } = string.Empty;

    // Antecedentes.
    public string AntecedentesHeredoFamiliares { get; set; } = string.Empty;
    public string AntecedentesPersonalesNoPatologicos { get; set; } = string.Empty;
    public string AntecedentesPersonalesPatologicos { get; set; } = string.Empty;
    public string Alergias { get; set; } = string.Empty;
    // Medicamentos actuales (texto libre): los que el paciente reporta que
    // toma en ese momento.
    public string MedicamentosActuales { get; set; } = string.Empty;
    public string AntecedentesOdontologicos { get; set; } = string.Empty;
    public string HabitosBucales { get; set; } = string.Empty;

    // Padecimiento actual.
    public string PadecimientoActual { get; set; } = string.Empty;

    // Signos vitales (texto libre, así el médico usa las unidades que quiera).
    public string TensionArterial { get; set; } = string.Empty;
    /// <summary>
    /// Kept as text, not numbers, so entries like "120/80" or values with units are stored as
    /// typed.
    /// </summary>
    public string FrecuenciaCardiaca { get; set; } = string.Empty;
    public string FrecuenciaRespiratoria { get; set; } = string.Empty;
    public string Temperatura { get; set; } = string.Empty;
    public string Peso { get; set; } = string.Empty;
    public string Talla { get; set; } = string.Empty;

    // Exploración física.
    public string ExploracionExtraoral { get; set; } = string.Empty;
    public string ExploracionIntraoral { get; set; } = string.Empty;
    public string ExploracionFisicaNotas { get; set; } = string.Empty;

    // Resultados de estudios / imágenes requeridas para el diagnóstico.
    public string ResultadosEstudios { get; set; } = string.Empty;

    // Diagnósticos.
    public string Diagnosticos { get; set; } = string.Empty;

    // Pronóstico.
    public string Pronostico { get; set; } = string.Empty;

    // Plan de tratamiento.
    public string PlanTratamiento { get; set; } = string.Empty;
}
