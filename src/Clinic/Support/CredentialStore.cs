using System.Security.Cryptography;
using System.Text;
using AdministracionConsultorio.Models;

namespace Clinic.Support;

/// <summary>
/// Keeps the program's one account in credenciales.json under
/// LocalApplicationData/AdministracionConsultorioOdonto, the file that the settings page's backup
/// exports and imports. Only hashes of the password, the security answer and the keyword are
/// stored; an answer or keyword left empty is stored as an empty hash, "not configured".
/// </summary>
public class CredentialStore
{
    private const string Archivo = "credenciales.json";

    public bool HasCredentials() => LoadCredentials() != null;

    /// <summary>
    /// The saved account, or null when there is none.
    /// </summary>
    public Credenciales? LoadCredentials() => AppDataFile.Read<Credenciales>(Archivo);

    public void SaveCredentials(string usuario, string password, string pregunta, string respuesta, string palabraClave)
    {
        AppDataFile.Write(Archivo, new Credenciales
        {
            Usuario = usuario,
            PasswordHash = Hash(password),
            PreguntaSeguridad = pregunta,
            RespuestaSeguridadHash = HashSiConfigurado(respuesta),
            PalabraClaveHash = HashSiConfigurado(palabraClave),
        });
    }

    public bool ValidateCredentials(string usuario, string password)
    {
        var credenciales = LoadCredentials();
        return credenciales != null && credenciales.Usuario == usuario && credenciales.PasswordHash == Hash(password);
    }

    public bool ValidateSecurityAnswer(string respuesta) => Coincide(LoadCredentials()?.RespuestaSeguridadHash, respuesta);

    public bool ValidateKeyword(string palabraClave) => Coincide(LoadCredentials()?.PalabraClaveHash, palabraClave);

    /// <summary>
    /// Replaces the password hash and keeps the rest of the account.
    /// </summary>
    public void UpdatePassword(string nuevaPassword)
    {
        var credenciales = LoadCredentials();
        if (credenciales == null) return;
        credenciales.PasswordHash = Hash(nuevaPassword);
        AppDataFile.Write(Archivo, credenciales);
    }

    // An empty stored hash means the method was not configured, so nothing matches it.
    private static bool Coincide(string? hashGuardado, string texto) =>
        !string.IsNullOrEmpty(hashGuardado) && hashGuardado == Hash(texto);

    private static string HashSiConfigurado(string texto) => string.IsNullOrEmpty(texto) ? string.Empty : Hash(texto);

    private static string Hash(string texto) => Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(texto)));
}
