/*
 * Checks that the settings store writes its settings to a file and reads them back. Each test
 * first deletes that file so earlier runs leave nothing behind. The second test saves through one
 * store and loads through a fresh one, so the values must come from the file.
 */
using AdministracionConsultorio.Models;
using Clinic.Support;
using Xunit;

namespace AdministracionConsultorio.Tests;

public class ConfigurationStoreTests
{
    [Fact]
    public void LoadWithoutAFileGivesTheDefaults()
    {
        TestDataFolder.Delete("configuracion.json");

        var config = new ConfigurationStore().Load();

        // With no file present, Load returns built-in defaults instead of failing.
        Assert.Equal("Clasico", config.EstiloReceta);
        Assert.Equal("#12838F", config.ClasicoColorAcento);
        Assert.True(config.UsarColorMedicamentoControlado);
        Assert.Equal(string.Empty, config.NombreMedico);
    }

    [Fact]
    public void SavedSettingsComeBackInANewStore()
    {
        TestDataFolder.Delete("configuracion.json");
        new ConfigurationStore().Save(new ConfiguracionConsultorio
        {
            NombreMedico = "Dra. Lucía Peña",
            EstiloReceta = "Moderno",
            ModernoGrosorLinea = 1.5,
            UsarColorMedicamentoControlado = false,
            Certificaciones = "Línea 1\nLínea 2",
        });

        var config = new ConfigurationStore().Load();

        Assert.Equal("Dra. Lucía Peña", config.NombreMedico);
        Assert.Equal("Moderno", config.EstiloReceta);
        Assert.Equal(1.5, config.ModernoGrosorLinea);
        Assert.False(config.UsarColorMedicamentoControlado);
        Assert.Equal("Línea 1\nLínea 2", config.Certificaciones);
        // ModernoColorBanner was never set before saving, yet it comes back with its default
        // value.
        Assert.Equal("#2C3E6B", config.ModernoColorBanner);
    }
}
