using System.Security.Cryptography;
using System.Text;

namespace Clinic.Support;

/// <summary>
/// The licence check that the program passes before its login opens. The vendor issues a code for
/// one machine id, which the user copies from the activation window.
/// </summary>
public class LicenseValidator
{
    /// <summary>
    /// A short id of this computer, the same on every call and every start: the machine's own
    /// identity, hashed, as four groups of four hexadecimal digits.
    /// </summary>
    public string GetMachineId()
    {
        byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes(MachineIdentity()));
        string hex = Convert.ToHexString(hash, 0, 8);
        return string.Join("-", hex.Chunk(4).Select(grupo => new string(grupo)));
    }

    /// <summary>
    /// Windows' installation GUID; the computer's name where the system has none.
    /// </summary>
    private static string MachineIdentity()
    {
        if (OperatingSystem.IsWindows())
        {
            using var clave = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Cryptography");
            if (clave?.GetValue("MachineGuid") is string guid && guid.Length > 0) return guid;
        }
        return Environment.MachineName;
    }

    // A code is valid only when the vendor's key, which is not part of this source, verifies it
    // for this machine id. Without that key no code can be checked, so every code is refused and
    // nothing is stored that a later HasValidLicense could accept.
    public bool SaveLicense(string code) => false;

    /// <summary>
    /// False: no stored licence can be verified without the vendor's key (see SaveLicense).
    /// </summary>
    public bool HasValidLicense() => false;
}
