using System.Text.Json;
using AdministracionConsultorio.Models;

namespace Clinic.Support;

/// <summary>
/// Keeps the office's settings as JSON in configuracion.json under
/// LocalApplicationData/AdministracionConsultorioOdonto, the file that the settings page's backup
/// exports and imports.
/// </summary>
public class ConfigurationStore
{
    private static string RutaArchivo => Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
        "AdministracionConsultorioOdonto",
        "configuracion.json");

    /// <summary>
    /// The saved settings, or ConfiguracionConsultorio's defaults when none were saved yet.
    /// </summary>
    public ConfiguracionConsultorio Load()
    {
        string ruta = RutaArchivo;
        return File.Exists(ruta)
            ? JsonSerializer.Deserialize<ConfiguracionConsultorio>(File.ReadAllText(ruta)) ?? new ConfiguracionConsultorio()
            : new ConfiguracionConsultorio();
    }

    public void Save(ConfiguracionConsultorio configuracion)
    {
        string ruta = RutaArchivo;
        Directory.CreateDirectory(Path.GetDirectoryName(ruta)!);
        File.WriteAllText(ruta, JsonSerializer.Serialize(configuracion));
    }
}
