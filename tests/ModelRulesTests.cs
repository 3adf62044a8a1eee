/*
 * Tests static rules of the dental models. These cover how a position on a drawn tooth maps to an
 * anatomical face, face names that vary by tooth, loading the state catalogue, and fallback
 * display texts. The catalogue test swaps CatalogoOdontograma's states and restores them at the
 * end.
 */
using AdministracionConsultorio.Models;
using Xunit;

namespace AdministracionConsultorio.Tests;

/// <summary>CatalogoOdontograma's states are shared: the tests that read or change them run one at a time.</summary>
[CollectionDefinition("Catalogo")]
public class CatalogoCollection
{
}

[Collection("Catalogo")]
public class ModelRulesTests
{
    [Theory]
    // Upper right (quadrant 1): top is vestibular, the left of the screen is distal.
    [InlineData(11, "Arriba", "V")]
    [InlineData(11, "Abajo", "L")]
    [InlineData(11, "Izquierda", "D")]
    [InlineData(11, "Derecha", "M")]
    // Lower left (quadrant 3): top is lingual, the left of the screen is mesial.
    [InlineData(36, "Arriba", "L")]
    [InlineData(36, "Abajo", "V")]
    [InlineData(36, "Izquierda", "M")]
    [InlineData(36, "Derecha", "D")]
    // Primary teeth follow their quadrants: 55 is upper right, 75 lower left.
    [InlineData(55, "Arriba", "V")]
    [InlineData(75, "Izquierda", "M")]
    [InlineData(36, "Centro", "O")]
    [InlineData(36, "Otra", "O")]
    public void ScreenPositionMapsToTheAnatomicalFace(int pieza, string posicion, string cara)
    {
        // Centro and any unknown position, such as Otra, map to O whatever the tooth.
        Assert.Equal(cara, CatalogoOdontograma.CaraEnPosicion(pieza, posicion));
    }

    [Fact]
    public void FaceNamesDependOnTheTooth()
    {
        // O reads as Incisal on an incisor (11) and Oclusal on a molar (36), while L reads as
        // Palatina on an upper tooth (16) and Lingual on a lower one (46).
        Assert.Equal("Incisal", CatalogoOdontograma.NombreCara("O", 11));
        Assert.Equal("Oclusal", CatalogoOdontograma.NombreCara("O", 36));
        Assert.Equal("Palatina", CatalogoOdontograma.NombreCara("L", 16));
        Assert.Equal("Lingual", CatalogoOdontograma.NombreCara("L", 46));
        Assert.Equal("Diente completo", CatalogoOdontograma.NombreCara(CatalogoOdontograma.CaraDienteCompleto, 46));
    }

    [Fact]
    public void CatalogueLoadIgnoresAnEmptyListAndHidesInactiveStates()
    {
        try
        {
            // An empty list is ignored, so the default states, including CARIES, stay loaded.
            CatalogoOdontograma.Cargar(new List<EstadoDental>());
            Assert.Equal("Caries", CatalogoOdontograma.Buscar("CARIES")?.Nombre);

            CatalogoOdontograma.Cargar(new List<EstadoDental>
            {
                new() { Codigo = "PUENTE", Nombre = "Puente" },
                new() { Codigo = "VIEJO", Nombre = "Viejo", Activo = false },
            });
            // A non-empty list replaces the whole catalogue, so CARIES is gone. Lookup is
            // case-sensitive, so puente finds nothing even though PUENTE is loaded.
            Assert.Null(CatalogoOdontograma.Buscar("CARIES"));
            Assert.Null(CatalogoOdontograma.Buscar("puente"));
            // VIEJO is loaded but inactive, so only PUENTE is listed.
            Assert.Equal(new[] { "PUENTE" }, CatalogoOdontograma.EstadosActivos.Select(e => e.Codigo));
        }
        finally
        {
            // Restores the default states so later tests in the collection see the usual
            // catalogue, even if an assertion above fails.
            CatalogoOdontograma.Cargar(CatalogoOdontograma.EstadosPredeterminados());
        }
    }

    [Fact]
    public void DisplayTextsFallBackWhenAFieldIsBlank()
    {
        // A blank or whitespace-only field switches to a fallback: a dash for the tooth, a
        // placeholder for the procedure, and the bare name for the medicine.
        Assert.Equal("—", new PresupuestoDetalle { Pieza = "  " }.PiezaTexto);
        Assert.Equal("36, 37", new PresupuestoDetalle { Pieza = "36, 37" }.PiezaTexto);
        Assert.Equal("(Sin procedimiento registrado)", new NotaEvolucion { Procedimiento = " " }.Resumen);
        Assert.Equal("Amoxicilina", new Medicamento { Nombre = "Amoxicilina", PresentacionDosis = " " }.NombreCompleto);
        Assert.Equal("Amoxicilina 500 mg", new Medicamento { Nombre = "Amoxicilina", PresentacionDosis = "500 mg" }.NombreCompleto);
        // Only Nombre and ApellidoPaterno are set, and the result is exactly Ana Ruiz with no
        // extra space.
        Assert.Equal("Ana Ruiz", new Paciente { Nombre = "Ana", ApellidoPaterno = "Ruiz" }.NombreCompleto);
    }
}
