using AdministracionConsultorio.Models;

namespace Clinic.Support;

/// <summary>
/// Keeps the office's settings as JSON in configuracion.json under
/// LocalApplicationData/AdministracionConsultorioOdonto, the file that the settings page's backup
/// exports and imports.
/// </summary>
public class ConfigurationStore
{
    private const string Archivo = "configuracion.json";

    /// <summary>
    /// The saved settings, or ConfiguracionConsultorio's defaults when none were saved yet.
    /// </summary>
    public ConfiguracionConsultorio Load() => AppDataFile.Read<ConfiguracionConsultorio>(Archivo) ?? new ConfiguracionConsultorio();

    public void Save(ConfiguracionConsultorio configuracion) => AppDataFile.Write(Archivo, configuracion);
}
