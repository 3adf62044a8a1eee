/*
 * Describes one document attached to a patient through PacienteId.
 */
using System;

namespace AdministracionConsultorio.Models;

public class DocumentoPaciente
{
    public int Id { get; set; }
    public int PacienteId { get; set; }
    public string Descripcion { get; set; } = string.Empty;
    public string TipoDocumento { get; set; } = string.Empty; // "URL" o "Nota"
    public string RutaOArchivo { get; set; } = string.Empty;
    /// <summary>
    /// Defaults to the local clock time when the object is constructed.
    /// </summary>
    public DateTime FechaAgregado { get; set; } = DateTime.Now;
}
