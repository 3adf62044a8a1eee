/*
 * Gates the app behind license activation: the constructor shows the machine ID from
 * LicenseValidator, the copy button puts it on the clipboard, and the activate button passes the
 * trimmed code to SaveLicense. A true result opens LoginWindow and closes this window, while a
 * blank or rejected code shows a message in TxtEstado instead.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Windows.ApplicationModel.DataTransfer;
using Clinic.Support;

namespace AdministracionConsultorio.Views;

// Ventana de activación: muestra el ID del equipo y valida el código de licencia
// antes de abrir el login.
public sealed partial class ActivacionWindow : Window
{
    private readonly LicenseValidator _licenciaService = new();

    public ActivacionWindow()
    {
        InitializeComponent();
        Title = "Activación requerida — Admin Consultorio Dental";
        AppWindow.SetIcon("Assets/icono.ico");
        TxtIdEquipo.Text = _licenciaService.GetMachineId();
    }

    private void BtnCopiarId_Click(object sender, RoutedEventArgs e)
    {
        var paquete = new DataPackage();
        paquete.SetText(TxtIdEquipo.Text);
        Clipboard.SetContent(paquete);
    }

    private void BtnActivar_Click(object sender, RoutedEventArgs e)
    {
        // Hides the previous message so a stale error doesn't stay visible during this attempt.
        TxtEstado.Visibility = Visibility.Collapsed;
        var codigo = TxtCodigoLicencia.Text.Trim();

        if (string.IsNullOrWhiteSpace(codigo))
        {
            MostrarEstado("Pega el código de licencia.");
            return;
        }

        if (_licenciaService.SaveLicense(codigo))
        {
            ContinuarConLoginOApp();
        }
        else
        {
            MostrarEstado("Código de licencia inválido, o no corresponde a este equipo.");
        }
    }

    private void MostrarEstado(string mensaje)
    {
        TxtEstado.Text = mensaje;
        TxtEstado.Visibility = Visibility.Visible;
    }

    private void ContinuarConLoginOApp()
    {
        // The login window is activated before Close, so a window stays open throughout the
        // switch.
        new LoginWindow().Activate();
        Close();
    }
}
