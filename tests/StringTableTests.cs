/*
 * Checks that creating the SQLite repository and generating a clinical history PDF each throw
 * InvalidOperationException at once, with a message that states the reason.
 */
using AdministracionConsultorio.Models;
using Clinic.Support;
using Xunit;

namespace AdministracionConsultorio.Tests;

public class StringTableTests
{
    [Fact]
    public void JobsThroughTheHiddenTableStopWithAClearError()
    {
        var baseDeDatos = Assert.Throws<InvalidOperationException>(() => new SqliteClinicRepository());
        Assert.Contains("not part of this source", baseDeDatos.Message);

        var reporte = Assert.Throws<InvalidOperationException>(() =>
            new PdfReportBuilder().GenerateClinicalHistoryPdf(new Paciente(), new HistoriaClinica()));
        Assert.Contains("not part of this source", reporte.Message);
    }
}
