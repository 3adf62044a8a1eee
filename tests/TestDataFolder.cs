using System.Runtime.CompilerServices;

namespace AdministracionConsultorio.Tests;

internal static class TestDataFolder
{
    /// <summary>
    /// Points LocalApplicationData (XDG_DATA_HOME on Linux) at a new temporary folder before any
    /// test runs, so no real data is touched.
    /// </summary>
    [ModuleInitializer]
    internal static void UseTemporaryFolder()
    {
        string carpeta = Path.Combine(Path.GetTempPath(), "AdministracionConsultorio.Tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(carpeta);
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", carpeta);
    }

    internal static void Delete(string nombre)
    {
        if (File.Exists(DataFile(nombre))) File.Delete(DataFile(nombre));
    }

    internal static string DataFile(string nombre) => Clinic.Support.AppDataFile.PathOf(nombre);
}
