using System;

namespace AdministracionConsultorio.Models;

/// <summary>
/// One progress note per visit, tied to a patient by PacienteId.
/// </summary>
public class NotaEvolucion
{
    public int Id { get; set; }
    public int PacienteId { get; set; }
    public DateTime Fecha { get; set; } = DateTime.Now;
    /// <summary>
    /// Fixed day/month/year format, independent of the system culture's date order.
    /// </summary>
    public string FechaTexto => Fecha.ToString("dd/MM/yyyy");

    // En qué pieza/s se hace el tratamiento (ej. "12", "36, 37"). Texto libre: a
    // veces abarca varias piezas, como en el odontograma.
    public string PiezasDentales { get; set; } = string.Empty;

    public string Procedimiento { get; set; } = string.Empty;

    // Texto libre: el tipo y cantidad de anestesia aplicada.
    public string Anestesia { get; set; } = string.Empty;

    public string TensionArterial { get; set; } = string.Empty;
    public string Observaciones { get; set; } = string.Empty;

    // Resumen del recetario (medicamentos/indicaciones) recetado en la
    // consulta, si se guardó uno al mismo tiempo.
    public string Indicaciones { get; set; } = string.Empty;

    /// <summary>
    /// Null means no follow-up appointment was set.
    /// </summary>
    public DateTime? ProximaCita { get; set; }

    // Para mostrar en la lista de notas del paciente.
    public string Resumen => !string.IsNullOrWhiteSpace(Procedimiento)
        ? Procedimiento
        : "(Sin procedimiento registrado)";
}
