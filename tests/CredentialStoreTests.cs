/*
 * Exercises the account kept in a credentials file: creating it, logging in, checking the recovery
 * answer and keyword, and changing the password. Each test starts from a deleted file, mostly
 * through NuevaCuenta, which creates the account doctora with a fixed password, question, answer
 * and keyword. Later checks use a new store instance to show that data is read back from the file.
 */
using Clinic.Support;
using Xunit;

namespace AdministracionConsultorio.Tests;

public class CredentialStoreTests
{
    /// <summary>
    /// The defaults give both recovery methods a value, and a caller passes an empty respuesta to
    /// leave the security answer unset.
    /// </summary>
    private static CredentialStore NuevaCuenta(string respuesta = "Firulais", string palabraClave = "molar")
    {
        TestDataFolder.Delete("credenciales.json");
        var store = new CredentialStore();
        store.SaveCredentials("doctora", "secreta1", "¿Nombre de tu mascota?", respuesta, palabraClave);
        return store;
    }

    [Fact]
    public void NoAccountUntilOneIsCreated()
    {
        TestDataFolder.Delete("credenciales.json");
        var store = new CredentialStore();

        Assert.False(store.HasCredentials());
        Assert.Null(store.LoadCredentials());
        Assert.False(store.ValidateCredentials("doctora", "secreta1"));
        Assert.False(store.ValidateKeyword("molar"));
    }

    [Fact]
    public void LoginNeedsTheUserAndThePassword()
    {
        var store = NuevaCuenta();

        Assert.True(store.HasCredentials());
        Assert.True(store.ValidateCredentials("doctora", "secreta1"));
        Assert.False(store.ValidateCredentials("doctora", "secreta2"));
        Assert.False(store.ValidateCredentials("otro", "secreta1"));
    }

    [Fact]
    public void OnlyHashesAreStored()
    {
        NuevaCuenta();

        // Reads the raw file to confirm that no password, answer or keyword appears there as plain
        // text.
        string contenido = File.ReadAllText(TestDataFolder.DataFile("credenciales.json"));
        Assert.DoesNotContain("secreta1", contenido);
        Assert.DoesNotContain("Firulais", contenido);
        Assert.DoesNotContain("molar", contenido);
    }

    [Fact]
    public void RecoveryChecksTheAnswerAndTheKeyword()
    {
        var store = NuevaCuenta();

        Assert.False(store.ValidateSecurityAnswer("Rex"));
        Assert.True(store.ValidateSecurityAnswer("Firulais"));
        Assert.False(store.ValidateKeyword("incisivo"));
        Assert.True(store.ValidateKeyword("molar"));
    }

    [Fact]
    public void MethodNotConfiguredRefusesEvenAnEmptyText()
    {
        var store = NuevaCuenta(respuesta: "", palabraClave: "molar");

        // An empty answer is stored as an empty hash, and validation still refuses an empty guess
        // instead of matching it.
        Assert.Equal(string.Empty, store.LoadCredentials()!.RespuestaSeguridadHash);
        Assert.False(store.ValidateSecurityAnswer(""));
        Assert.True(store.ValidateKeyword("molar"));
    }

    [Fact]
    public void AfterUpdatePasswordOnlyTheNewPasswordLogsIn()
    {
        var store = NuevaCuenta();

        store.UpdatePassword("nueva123");

        // A fresh instance proves the new password reached the file, and that the keyword and
        // question survived the update.
        var otraInstancia = new CredentialStore();
        Assert.True(otraInstancia.ValidateCredentials("doctora", "nueva123"));
        Assert.False(otraInstancia.ValidateCredentials("doctora", "secreta1"));
        Assert.True(otraInstancia.ValidateKeyword("molar"));
        Assert.Equal("¿Nombre de tu mascota?", otraInstancia.LoadCredentials()!.PreguntaSeguridad);
    }
}
