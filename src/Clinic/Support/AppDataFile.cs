using System.Text.Json;

namespace Clinic.Support;

/// <summary>
/// A JSON file in the program's data folder, LocalApplicationData/AdministracionConsultorioOdonto,
/// where the settings page's backup exports and imports it.
/// </summary>
internal static class AppDataFile
{
    internal static string PathOf(string nombre) => Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
        "AdministracionConsultorioOdonto",
        nombre);

    /// <summary>
    /// The file's content, or null when the file does not exist.
    /// </summary>
    internal static T? Read<T>(string nombre) where T : class
    {
        string ruta = PathOf(nombre);
        return File.Exists(ruta) ? JsonSerializer.Deserialize<T>(File.ReadAllText(ruta)) : null;
    }

    internal static void Write<T>(string nombre, T valor)
    {
        string ruta = PathOf(nombre);
        Directory.CreateDirectory(Path.GetDirectoryName(ruta)!);
        File.WriteAllText(ruta, JsonSerializer.Serialize(valor));
    }
}
