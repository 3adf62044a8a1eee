using System;
using System.Collections.Generic;

namespace AdministracionConsultorio.Models;

/// <summary>
/// Pieza uses quadrant notation (e.g. 36); Cara is an anatomical code (O, M, D, V, L, or "T" for
/// the whole tooth); Estado matches an EstadoDental.Codigo.
/// </summary>
public class MarcaOdontograma
{
    public int Pieza { get; set; }
    public string Cara { get; set; } = string.Empty;
    public string Estado { get; set; } = string.Empty;
}

// Registro de un odontograma (inicial o actual) con su fecha, observaciones y
// marcas.
public class OdontogramaParaPdf
{
    /// <summary>
    /// Null when this odontogram has never been recorded.
    /// </summary>
    public DateTime? Fecha { get; set; }
    public string Tipo { get; set; } = string.Empty; // "Inicial" o "Actual"
    public List<MarcaOdontograma> Marcas { get; set; } = new List<MarcaOdontograma>();

    // Comentarios libres asociados a este odontograma.
    public string Observaciones { get; set; } = string.Empty;
}
