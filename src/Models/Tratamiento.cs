/*
 * Pairs a treatment name with a price and formats both for display.
 */
namespace AdministracionConsultorio.Models;

// Tratamiento con su nombre y precio.
public class Tratamiento
{
    public int Id { get; set; }
    public string Nombre { get; set; } = string.Empty;
    public decimal Precio { get; set; }

    public string PrecioTexto => $"${Precio:N2}";
    /// <summary>
    /// Precio 1500 gives "Limpieza — $1,500.00" under an English culture; the N2 separators follow
    /// the current culture.
    /// </summary>
    public string NombreCompleto => Nombre + " — " + PrecioTexto;
}
