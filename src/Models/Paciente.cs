/*
 * Holds one patient's contact and medical data and builds a display name.
 */
using System;

namespace AdministracionConsultorio.Models;

public class Paciente
{
    public int Id { get; set; }
    public string Nombre { get; set; } = string.Empty;
    public string ApellidoPaterno { get; set; } = string.Empty;
    public string ApellidoMaterno { get; set; } = string.Empty;
    public string Telefono { get; set; } = string.Empty;
    public string Direccion { get; set; } = string.Empty;
    public DateTime FechaNacimiento { get; set; }
    public string Alergias { get; set; } = string.Empty;
    public string Notas { get; set; } = string.Empty;

    /// <summary>
    /// Trim only clears outer spaces: Nombre "A", ApellidoPaterno "B" and an empty ApellidoMaterno
    /// give "A B", but an empty ApellidoPaterno leaves "A  C" with a double space.
    /// </summary>
    public string NombreCompleto => $"{Nombre} {ApellidoPaterno} {ApellidoMaterno}".Trim();
}
