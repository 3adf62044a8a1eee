using System;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media.Imaging;

namespace AdministracionConsultorio.Views;

// Página de bienvenida y navegación principal — acceso visual a los módulos.
public sealed partial class BienvenidaPage : Page
{
    public BienvenidaPage()
    {
        InitializeComponent();
        CargarLogo();
    }

    // Carga el logo de bienvenida desde Assets.
    private void CargarLogo()
    {
        ImgLogoBienvenida.Source = new BitmapImage(new Uri("ms-appx:///Assets/logo_bienvenida.png"));
    }

    private void Tarjeta_Click(object sender, RoutedEventArgs e)
    {
        // Only buttons with a string Tag navigate, using it as the key. Nothing happens unless the
        // current window is a MainWindow.
        if (sender is Button btn && btn.Tag is string clave)
            (App.CurrentWindow as MainWindow)?.SelectItemByTag(clave);
    }
}
