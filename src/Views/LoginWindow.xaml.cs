/*
 * A WinUI login window either creates the single account on first run or checks a username and
 * password against saved credentials. It can also reset a forgotten password through a security
 * question or a recovery keyword. The constructor asks the credential store whether credentials
 * exist and fixes the mode for the window's life, and BtnAccion_Click branches on that mode.
 * Recovery is a two-step flow in BtnConfirmarRecuperacion_Click: the first press verifies the
 * chosen method and sets a flag, and the second saves the new password. BtnVolverALogin_Click
 * clears that shared state, and AbrirAppPrincipal replaces this window with MainWindow once access
 * is granted.
 */
using AdministracionConsultorio;
using AdministracionConsultorio.Models;
using Clinic.Support;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using System;

namespace AdministracionConsultorio.Views
{
    public sealed partial class LoginWindow : Window
    {
        /// <summary>
        /// One store instance serves every read and write of the saved credentials in this window.
        /// </summary>
        private readonly CredentialStore _credencialesService = new();
        /// <summary>
        /// True when no credentials existed at construction. It is readonly, so a window opened in
        /// create mode stays in create mode until it closes.
        /// </summary>
        private readonly bool _modoCrearCuenta;
        /// <summary>
        /// Set once the recovery answer or keyword checks out, which switches the confirm button
        /// from verifying to saving. Only BtnVolverALogin_Click resets it.
        /// </summary>
        private bool _verificacionExitosa;
        /// <summary>
        /// Holds "pregunta", "palabraclave" or empty, and picks the validator used in
        /// BtnConfirmarRecuperacion_Click. Any value other than "pregunta", including empty, takes
        /// the keyword branch.
        /// </summary>
        private string _metodoRecuperacionActivo = string.Empty;

        public LoginWindow()
        {
            InitializeComponent();
            AppWindow.SetIcon("Assets/icono.ico");
            Title = "Admin Consultorio Dental";

            // With no saved credentials, the window shows the confirm field and recovery options
            // and hides the forgot-password button, since there is nothing to recover yet.
            _modoCrearCuenta = !_credencialesService.HasCredentials();
            if (_modoCrearCuenta)
            {
                TxtTituloModo.Text = "Crear usuario y contraseña";
                BtnAccion.Content = "Crear cuenta";
                TxtConfirmarPassword.Visibility = Visibility.Visible;
                PanelRecuperacion.Visibility = Visibility.Visible;
                BtnOlvideContrasena.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Enter in a login field acts like clicking the main button. The key event args are passed
        /// on as RoutedEventArgs, which BtnAccion_Click does not read.
        /// </summary>
        private void CampoLogin_KeyDown(object sender, Microsoft.UI.Xaml.Input.KeyRoutedEventArgs e)
        {
            if (e.Key == Windows.System.VirtualKey.Enter)
                BtnAccion_Click(sender, e);
        }

        /// <summary>
        /// The checkbox handlers only toggle the matching input panel. Whether a method is used is
        /// read from IsChecked at submit time, not from panel visibility.
        /// </summary>
        private void ChkUsarPregunta_Checked(object sender, RoutedEventArgs e)
        {
            PanelPregunta.Visibility = Visibility.Visible;
        }

        private void ChkUsarPregunta_Unchecked(object sender, RoutedEventArgs e)
        {
            PanelPregunta.Visibility = Visibility.Collapsed;
        }

        private void ChkUsarPalabraClave_Checked(object sender, RoutedEventArgs e)
        {
            PanelPalabraClave.Visibility = Visibility.Visible;
        }

        private void ChkUsarPalabraClave_Unchecked(object sender, RoutedEventArgs e)
        {
            PanelPalabraClave.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// The handler is async void because create mode may await the keyword dialog before
        /// opening the main window.
        /// </summary>
        private async void BtnAccion_Click(object sender, RoutedEventArgs e)
        {
            TxtError.Visibility = Visibility.Collapsed;

            // The username is trimmed, but the password is taken exactly as typed, so its leading
            // and trailing spaces count. A password made only of spaces is rejected below.
            var usuario = TxtUsuario.Text.Trim();
            var password = TxtPassword.Password;

            if (string.IsNullOrWhiteSpace(usuario) || string.IsNullOrWhiteSpace(password))
            {
                MostrarError("Completa usuario y contraseña.");
                return;
            }

            if (_modoCrearCuenta)
            {
                // Create-mode checks run in this order: passwords match, minimum length of 4, at
                // least one recovery method, then the details of each chosen method. The first
                // failure shows its message and nothing is saved.
                if (password != TxtConfirmarPassword.Password)
                {
                    MostrarError("Las contraseñas no coinciden.");
                    return;
                }
                if (password.Length < 4)
                {
                    MostrarError("La contraseña debe tener al menos 4 caracteres.");
                    return;
                }

                // IsChecked is a nullable bool, so comparing it to true treats a null state as
                // unchecked.
                var usarPregunta = ChkUsarPregunta.IsChecked == true;
                var usarPalabraClave = ChkUsarPalabraClave.IsChecked == true;

                if (!usarPregunta && !usarPalabraClave)
                {
                    MostrarError("Elige al menos un método de recuperación de contraseña.");
                    return;
                }

                // A method that is not chosen is passed to the store as an empty string.
                var pregunta = string.Empty;
                var respuesta = string.Empty;
                if (usarPregunta)
                {
                    if (CmbPregunta.SelectedItem is not ComboBoxItem item)
                    {
                        MostrarError("Elige una pregunta de seguridad.");
                        return;
                    }
                    if (string.IsNullOrWhiteSpace(TxtRespuestaSeguridad.Text))
                    {
                        MostrarError("Escribe una respuesta para la pregunta de seguridad.");
                        return;
                    }
                    // The stored question is the selected item's display text, which
                    // BtnUsarPregunta_Click later shows back as is. The answer, unlike the
                    // username, is not trimmed.
                    pregunta = item.Content?.ToString() ?? string.Empty;
                    respuesta = TxtRespuestaSeguridad.Text;
                }

                var palabraClave = string.Empty;
                if (usarPalabraClave)
                {
                    if (string.IsNullOrWhiteSpace(TxtPalabraClave.Password))
                    {
                        MostrarError("Escribe una palabra clave de recuperación.");
                        return;
                    }
                    palabraClave = TxtPalabraClave.Password;
                }

                // Credentials are saved before the keyword dialog is shown.
                _credencialesService.SaveCredentials(usuario, password, pregunta, respuesta, palabraClave);

                if (usarPalabraClave)
                {
                    // The dialog shows the keyword once in plain text. A WinUI ContentDialog needs
                    // a XamlRoot to be displayed, so it borrows the one from this window's
                    // content.
                    var dialogo = new ContentDialog
                    {
                        Title = "Guarda tu palabra clave",
                        Content = $"Tu palabra clave de recuperación es:\n\n{palabraClave}\n\nGuárdala en un lugar seguro. La necesitarás si olvidas tu contraseña.",
                        CloseButtonText = "Entendido",
                        XamlRoot = Content.XamlRoot
                    };
                    await dialogo.ShowAsync();
                }

                AbrirAppPrincipal();
            }
            else
            {
                // In login mode a single validation call decides the outcome. A failure gives one
                // generic message that does not say which field was wrong.
                if (_credencialesService.ValidateCredentials(usuario, password))
                    AbrirAppPrincipal();
                else
                    MostrarError("Usuario o contraseña incorrectos.");
            }
        }

        /// <summary>
        /// Recovery opens only when stored credentials exist and at least one recovery hash is
        /// non-empty. A button appears only for each method that was set up.
        /// </summary>
        private void BtnOlvideContrasena_Click(object sender, RoutedEventArgs e)
        {
            var credenciales = _credencialesService.LoadCredentials();
            if (credenciales == null)
            {
                MostrarError("No hay una cuenta configurada.");
                return;
            }

            var tienePregunta = !string.IsNullOrEmpty(credenciales.RespuestaSeguridadHash);
            var tienePalabraClave = !string.IsNullOrEmpty(credenciales.PalabraClaveHash);

            if (!tienePregunta && !tienePalabraClave)
            {
                MostrarError("No configuraste un método de recuperación al crear tu cuenta.");
                return;
            }

            BtnUsarPregunta.Visibility = tienePregunta ? Visibility.Visible : Visibility.Collapsed;
            BtnUsarPalabraClave.Visibility = tienePalabraClave ? Visibility.Visible : Visibility.Collapsed;

            // Every recovery sub-panel is reset so the recovery view opens at the method-choice
            // step.
            PanelLogin.Visibility = Visibility.Collapsed;
            PanelRecuperar.Visibility = Visibility.Visible;
            PanelElegirMetodo.Visibility = Visibility.Visible;
            PanelResponderPregunta.Visibility = Visibility.Collapsed;
            PanelIngresarPalabraClave.Visibility = Visibility.Collapsed;
            PanelNuevaPassword.Visibility = Visibility.Collapsed;
            BtnConfirmarRecuperacion.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Credentials are reloaded to show the saved question text. If they are missing, the
        /// handler silently does nothing.
        /// </summary>
        private void BtnUsarPregunta_Click(object sender, RoutedEventArgs e)
        {
            var credenciales = _credencialesService.LoadCredentials();
            if (credenciales == null) return;

            _metodoRecuperacionActivo = "pregunta";
            TxtPreguntaMostrada.Text = credenciales.PreguntaSeguridad;

            PanelElegirMetodo.Visibility = Visibility.Collapsed;
            PanelResponderPregunta.Visibility = Visibility.Visible;
            BtnConfirmarRecuperacion.Visibility = Visibility.Visible;
            BtnConfirmarRecuperacion.Content = "Verificar respuesta";
        }

        private void BtnUsarPalabraClave_Click(object sender, RoutedEventArgs e)
        {
            // The keyword path has no stored text to display, so it skips loading credentials.
            _metodoRecuperacionActivo = "palabraclave";

            PanelElegirMetodo.Visibility = Visibility.Collapsed;
            PanelIngresarPalabraClave.Visibility = Visibility.Visible;
            BtnConfirmarRecuperacion.Visibility = Visibility.Visible;
            BtnConfirmarRecuperacion.Content = "Verificar palabra clave";
        }

        /// <summary>
        /// Enter in a recovery field triggers the confirm button for whichever step is current.
        /// </summary>
        private void CampoRecuperar_KeyDown(object sender, Microsoft.UI.Xaml.Input.KeyRoutedEventArgs e)
        {
            if (e.Key == Windows.System.VirtualKey.Enter)
                BtnConfirmarRecuperacion_Click(sender, e);
        }

        /// <summary>
        /// Example with method "pregunta": the first press calls ValidateSecurityAnswer on the
        /// typed answer, and on success flips the flag and shows the new-password panel. The second
        /// press checks length and confirmation, updates the password and returns to login.
        /// </summary>
        private void BtnConfirmarRecuperacion_Click(object sender, RoutedEventArgs e)
        {
            TxtErrorRecuperar.Visibility = Visibility.Collapsed;

            if (!_verificacionExitosa)
            {
                var verificacionOk = _metodoRecuperacionActivo == "pregunta"
                    ? _credencialesService.ValidateSecurityAnswer(TxtRespuestaIntento.Text)
                    : _credencialesService.ValidateKeyword(TxtPalabraClaveIntento.Password);

                if (!verificacionOk)
                {
                    MostrarErrorRecuperar(_metodoRecuperacionActivo == "pregunta"
                        ? "Respuesta incorrecta."
                        : "Palabra clave incorrecta.");
                    return;
                }

                _verificacionExitosa = true;
                PanelResponderPregunta.Visibility = Visibility.Collapsed;
                PanelIngresarPalabraClave.Visibility = Visibility.Collapsed;
                PanelNuevaPassword.Visibility = Visibility.Visible;
                BtnConfirmarRecuperacion.Content = "Guardar nueva contraseña";
            }
            else
            {
                var nuevaPassword = TxtNuevaPassword.Password;
                // A value of four spaces passes the length test but fails the whitespace check, so
                // it is rejected.
                if (string.IsNullOrWhiteSpace(nuevaPassword) || nuevaPassword.Length < 4)
                {
                    MostrarErrorRecuperar("La contraseña debe tener al menos 4 caracteres.");
                    return;
                }
                if (nuevaPassword != TxtConfirmarNuevaPassword.Password)
                {
                    MostrarErrorRecuperar("Las contraseñas no coinciden.");
                    return;
                }

                // Returning to login clears the flag and the typed secrets. The success message is
                // shown through MostrarError, so it appears in red.
                _credencialesService.UpdatePassword(nuevaPassword);
                BtnVolverALogin_Click(sender, e);
                MostrarError("Contraseña actualizada. Inicia sesión con tu nueva contraseña.");
            }
        }

        /// <summary>
        /// Clears recovery state and typed secrets so a later recovery starts at verification
        /// again. The login fields are left as they were.
        /// </summary>
        private void BtnVolverALogin_Click(object sender, RoutedEventArgs e)
        {
            _verificacionExitosa = false;
            _metodoRecuperacionActivo = string.Empty;
            TxtRespuestaIntento.Text = "";
            TxtPalabraClaveIntento.Password = "";
            TxtNuevaPassword.Password = "";
            TxtConfirmarNuevaPassword.Password = "";
            PanelRecuperar.Visibility = Visibility.Collapsed;
            PanelLogin.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Sets the foreground to red on every call, success messages included.
        /// </summary>
        private void MostrarError(string mensaje)
        {
            TxtError.Text = mensaje;
            TxtError.Foreground = new Microsoft.UI.Xaml.Media.SolidColorBrush(Microsoft.UI.Colors.Red);
            TxtError.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// The recovery error keeps whatever colour the markup gives it.
        /// </summary>
        private void MostrarErrorRecuperar(string mensaje)
        {
            TxtErrorRecuperar.Text = mensaje;
            TxtErrorRecuperar.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// The new window becomes App.CurrentWindow and is activated before this one closes.
        /// </summary>
        private void AbrirAppPrincipal()
        {
            App.CurrentWindow = new MainWindow();
            App.CurrentWindow.Activate();
            Close();
        }
    }
}
