using System;

namespace AdministracionConsultorio.Models;

// Cabecera de un presupuesto para un paciente.
public class Presupuesto
{
    /// <summary>
    /// Total and Pagado are stored values, not computed from the lines and payments, so the code
    /// that saves them must keep them in step.
    /// </summary>
    public int Id { get; set; }
    public int PacienteId { get; set; }
    public DateTime Fecha { get; set; } = DateTime.Today;
    public string Estado { get; set; } = "Pendiente";
    public string Notas { get; set; } = string.Empty;

    // Total de los renglones del presupuesto y lo abonado por el paciente
    // hasta ahora.
    public decimal Total { get; set; }
    public decimal Pagado { get; set; }
    /// <summary>
    /// Goes negative if the payments exceed the total: Total 1000 and Pagado 1200 give -200.
    /// </summary>
    public decimal Saldo => Total - Pagado;

    public string FechaTexto => Fecha.ToString("dd/MM/yyyy");
    /// <summary>
    /// Shown as "$" with N2 using the current culture's separators, e.g. "Pendiente · Total
    /// $1,500.00 · Saldo $500.00".
    /// </summary>
    public string Resumen => $"{Estado} · Total ${Total:N2} · Saldo ${Saldo:N2}";
}

// Renglón de un presupuesto: pieza dental, tratamiento y precio.
public class PresupuestoDetalle
{
    public int Id { get; set; }
    public int PresupuestoId { get; set; }
    /// <summary>
    /// Free text, so it can hold several teeth or be empty; when blank, PiezaTexto shows "—".
    /// </summary>
    public string Pieza { get; set; } = string.Empty;
    public string Tratamiento { get; set; } = string.Empty;
    public decimal Precio { get; set; }

    // Marca qué tratamientos de este presupuesto ya se realizaron.
    public bool Realizado { get; set; }

    public string PiezaTexto => string.IsNullOrWhiteSpace(Pieza) ? "—" : Pieza;
    public string PrecioTexto => $"${Precio:N2}";
}

// Abono a un presupuesto.
public class Abono
{
    public int Id { get; set; }
    public int PresupuestoId { get; set; }
    public DateTime Fecha { get; set; } = DateTime.Today;
    public decimal Monto { get; set; }
    public string FormaPago { get; set; } = "Efectivo";

    public string FechaTexto => Fecha.ToString("dd/MM/yyyy");
    public string MontoTexto => $"${Monto:N2}";
}
