namespace AdministracionConsultorio.Models;

/// <summary>
/// Catalog entry; the optional dose is joined to the name only for display.
/// </summary>
public class Medicamento
{
    public int Id { get; set; }
    public string Nombre { get; set; } = string.Empty;

    // Presentación/dosis del medicamento (ej. "500 mg", "10 mg/ml",
    // "Gel 10 ml"). Es opcional.
    public string PresentacionDosis { get; set; } = string.Empty;

    // Texto completo que aparece en la lista de elección del catálogo.
    public string NombreCompleto
    {
        get
        {
            // Whitespace-only dose counts as empty, so "Amoxicilina" shows without a trailing
            // space; with "500 mg" it reads "Amoxicilina 500 mg".
            if (!string.IsNullOrWhiteSpace(PresentacionDosis))
            {
                return Nombre + " " + PresentacionDosis;
            }
            return Nombre;
        }
    }
}
