/*
 * Holds one user's login data as strings: user name, password hash, security question, answer hash
 * and keyword hash.
 */
namespace AdministracionConsultorio.Models;

public class Credenciales
{
    public string Usuario { get; set; } = string.Empty;
    public string PasswordHash { get; set; } = string.Empty;
    public string PreguntaSeguridad { get; set; } = string.Empty;
    public string RespuestaSeguridadHash { get; set; } = string.Empty;
    public string PalabraClaveHash { get; set; } = string.Empty;
}
