/*
 * A settings page for a clinic. It loads the saved ConfiguracionConsultorio into text boxes, combo
 * boxes, color pickers, sliders and image previews, and the user edits them there. It builds a new
 * configuration from those controls when Guardar is clicked and writes it through the same store.
 * Image paths, e-mail and social-network text live in private fields kept in step with the UI, and
 * saving reads those fields rather than the controls. It also exports the database, the JSON files
 * and the patient documents folder into a .zip, and imports such a .zip back over the current
 * data.
 */
using Clinic.Support;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Imaging;
using System;
using System.Collections.Generic;
using System.IO;
using AdministracionConsultorio.Models;
using Microsoft.UI;
using WinRT.Interop;
using Windows.Storage;
using Windows.Storage.Pickers;

namespace AdministracionConsultorio.Views
{
    public sealed partial class ConfiguracionPage : Page
    {
        /// <summary>
        /// A single store instance serves both Load in the constructor path and Save in
        /// BtnGuardarConfig_Click.
        /// </summary>
        private readonly ConfigurationStore _configService = new();
        /// <summary>
        /// The image path fields hold what will be saved. Empty means no image: the pickers set
        /// them, the Quitar buttons clear them, and loading fills them only when the stored file
        /// still exists.
        /// </summary>
        private string _rutaLogoSeleccionada = string.Empty;
        private string _rutaMarcaAguaSeleccionada = string.Empty;
        private string _rutaLogoIzquierdoSeleccionada = string.Empty;
        /// <summary>
        /// The e-mail and social-network text are saved from these fields, not from the text boxes.
        /// The TextChanged handlers and the load and save steps keep them equal to the box
        /// contents.
        /// </summary>
        private string _correoRespaldo = string.Empty;
        private string _redesSocialesRespaldo = string.Empty;

        /// <summary>
        /// InitializeComponent must run first, because CargarConfiguracionActual writes into the
        /// named XAML controls it creates.
        /// </summary>
        public ConfiguracionPage()
        {
            InitializeComponent();
            CargarConfiguracionActual();
        }

        /// <summary>
        /// Copies every stored setting into its control. Most values are assigned as they are.
        /// Style and font fall back to fixed tags, and images are shown only when their file
        /// exists. Color strings go through ColorDesdeHex, so an unreadable value shows as black.
        /// </summary>
        private void CargarConfiguracionActual()
        {
            var config = _configService.Load();

            TxtNombreMedico.Text = config.NombreMedico;
            TxtCedula.Text = config.Cedula;
            TxtTelefonoMedico.Text = config.TelefonoMedico;
            TxtEspecialidad.Text = config.Especialidad;
            TxtUniversidad.Text = config.Universidad;
            TxtCedulaEspecialidad.Text = config.CedulaEspecialidad;
            TxtCertificaciones.Text = config.Certificaciones;
            // A null or blank style selects the item tagged "Clasico". A tag that matches no item
            // leaves the combo box selection as XAML set it.
            string estiloActual = string.IsNullOrWhiteSpace(config.EstiloReceta) ? "Clasico" : config.EstiloReceta;
            foreach (ComboBoxItem item in CmbEstiloReceta.Items)
            {
                if (item.Tag?.ToString() == estiloActual)
                {
                    CmbEstiloReceta.SelectedItem = item;
                    break;
                }
            }

            TxtNombreInstitucion.Text = config.NombreInstitucion;
            TxtDireccionInstitucion.Text = config.DireccionInstitucion;
            TxtTelefonoInstitucion.Text = config.TelefonoInstitucion;
            TxtExtensionInstitucion.Text = config.ExtensionInstitucion;
            TxtHorarioCitas.Text = config.HorarioCitas;
            TxtTextoIzquierdo.Text = config.ModernoTextoIzquierdo;
            // A stored path to a file that no longer exists is skipped and the field stays empty.
            // The next save then writes an empty path, dropping the missing image from the
            // configuration.
            if (!string.IsNullOrEmpty(config.ModernoRutaLogoIzquierdo) && File.Exists(config.ModernoRutaLogoIzquierdo))
            {
                _rutaLogoIzquierdoSeleccionada = config.ModernoRutaLogoIzquierdo;
                TxtRutaLogoIzquierdo.Text = "Imagen seleccionada ✓";
                ImgPreviewLogoIzquierdo.Source = new BitmapImage(new Uri(config.ModernoRutaLogoIzquierdo));
            }
            TxtCorreoInstitucion.Text = config.CorreoInstitucion;
            // Set explicitly so the saved value matches the loaded one even before the user types
            // anything.
            _correoRespaldo = config.CorreoInstitucion;       // ← respaldo
            TxtRedesSociales.Text = config.RedesSocialesInstitucion;
            _redesSocialesRespaldo = config.RedesSocialesInstitucion;

            // Same existence check as the left logo: the preview, label and field change only for
            // a file still on disk.
            if (!string.IsNullOrEmpty(config.RutaLogo) && File.Exists(config.RutaLogo))
            {
                _rutaLogoSeleccionada = config.RutaLogo;
                TxtRutaLogo.Text = "Logo seleccionado ✓";
                ImgPreviewLogo.Source = new BitmapImage(new Uri(config.RutaLogo));
            }
            if (!string.IsNullOrEmpty(config.ModernoRutaMarcaAgua) && File.Exists(config.ModernoRutaMarcaAgua))
            {
                _rutaMarcaAguaSeleccionada = config.ModernoRutaMarcaAgua;
                TxtRutaMarcaAgua.Text = "Imagen seleccionada ✓";
                ImgPreviewMarcaAgua.Source = new BitmapImage(new Uri(config.ModernoRutaMarcaAgua));
                // The opacity slider and its label take the stored value only inside this branch.
                // With no watermark image, the slider keeps its XAML value, and that value is what
                // the next save writes.
                SliderOpacidadMarcaAgua.Value = config.ModernoOpacidadMarcaAgua;
                TxtValorOpacidad.Text = $"Opacidad: {(int)config.ModernoOpacidadMarcaAgua}%";
            }

            // Colores Clásico
            PickerClasicoAcento.Color = ColorDesdeHex(config.ClasicoColorAcento);
            MuestraClasicoAcento.Background = new SolidColorBrush(PickerClasicoAcento.Color);
            MuestraClasicoLineas.Background = new SolidColorBrush(PickerClasicoLineas.Color);
            PickerClasicoLineas.Color = ColorDesdeHex(config.ClasicoColorLineas);
            MuestraClasicoTexto.Background = new SolidColorBrush(PickerClasicoTexto.Color);
            MuestraClasicoAcento.Background = new SolidColorBrush(PickerClasicoAcento.Color);
            PickerClasicoTexto.Color = ColorDesdeHex(config.ClasicoColorTexto);
            MuestraClasicoAcento.Background = new SolidColorBrush(PickerClasicoAcento.Color);
            // Colores Moderno
            PickerModernoBanner.Color = ColorDesdeHex(config.ModernoColorBanner);
            MuestraModernoBanner.Background = new SolidColorBrush(PickerModernoBanner.Color);
            MuestraClasicoAcento.Background = new SolidColorBrush(PickerClasicoAcento.Color);
            PickerModernoLineas.Color = ColorDesdeHex(config.ModernoColorLineas);
            MuestraModernoLineas.Background = new SolidColorBrush(PickerModernoLineas.Color);
            MuestraClasicoAcento.Background = new SolidColorBrush(PickerClasicoAcento.Color);
            PickerModernoTexto.Color = ColorDesdeHex(config.ModernoColorTexto);
            MuestraModernoTexto.Background = new SolidColorBrush(PickerModernoTexto.Color);
            PickerModernoTextoBanner.Color = ColorDesdeHex(config.ModernoColorTextoBanner);
            // Line thickness is shown with one decimal, for example 2 becomes "Grosor: 2.0".
            SliderGrosorLinea.Value = config.ModernoGrosorLinea;
            TxtValorGrosorLinea.Text = $"Grosor: {config.ModernoGrosorLinea:0.0}";
            MuestraModernoTextoBanner.Background = new SolidColorBrush(PickerModernoTextoBanner.Color);
            MuestraClasicoAcento.Background = new SolidColorBrush(PickerClasicoAcento.Color);
            PickerColorControlada.Color = ColorDesdeHex(config.ColorMedicamentoControlado);
            MuestraColorControlada.Background = new SolidColorBrush(PickerColorControlada.Color);
            MuestraClasicoAcento.Background = new SolidColorBrush(PickerClasicoAcento.Color);
            // The toggle only records whether the controlled-medication color is used. The color
            // itself is loaded above, regardless of the toggle.
            ToggleUsarColorControlada.IsOn = config.UsarColorMedicamentoControlado;
            // Font selection works like the style selection, with "Calibri" as the blank fallback.
            string fuenteActual = string.IsNullOrWhiteSpace(config.ModernoFuente) ? "Calibri" : config.ModernoFuente;
            foreach (ComboBoxItem item in CmbFuenteModerno.Items)
            {
                if (item.Tag?.ToString() == fuenteActual)
                {
                    CmbFuenteModerno.SelectedItem = item;
                    break;
                }
            }
        }

        /// <summary>
        /// Lets the user choose a .png, .jpg or .jpeg for the main logo. The path is kept in
        /// _rutaLogoSeleccionada and only reaches the configuration when Guardar is clicked.
        /// </summary>
        private async void BtnSeleccionarLogo_Click(object sender, RoutedEventArgs e)
        {
            var picker = new FileOpenPicker();
            picker.FileTypeFilter.Add(".png");
            picker.FileTypeFilter.Add(".jpg");
            picker.FileTypeFilter.Add(".jpeg");
            // In a desktop WinUI app, a picker must be tied to the window handle before it is
            // shown; here that is the handle of App.CurrentWindow.
            var hwnd = WindowNative.GetWindowHandle(App.CurrentWindow);
            InitializeWithWindow.Initialize(picker, hwnd);

            // A cancelled picker returns null and leaves the current selection and preview
            // unchanged.
            var file = await picker.PickSingleFileAsync();
            if (file != null)
            {
                _rutaLogoSeleccionada = file.Path;
                TxtRutaLogo.Text = "Logo seleccionado ✓";
                // Cargar preview en lugar de modal
                ImgPreviewLogo.Source = new BitmapImage(new Uri(file.Path));
            }
        }

        private async void BtnSeleccionarLogoIzquierdo_Click(object sender, RoutedEventArgs e)
        {
            var picker = new FileOpenPicker();
            picker.FileTypeFilter.Add(".png");
            picker.FileTypeFilter.Add(".jpg");
            picker.FileTypeFilter.Add(".jpeg");
            var hwnd = WindowNative.GetWindowHandle(App.CurrentWindow);
            InitializeWithWindow.Initialize(picker, hwnd);

            var file = await picker.PickSingleFileAsync();
            if (file != null)
            {
                _rutaLogoIzquierdoSeleccionada = file.Path;
                TxtRutaLogoIzquierdo.Text = "Imagen seleccionada ✓";
                ImgPreviewLogoIzquierdo.Source = new BitmapImage(new Uri(file.Path));
            }
        }

        /// <summary>
        /// Each ColorChanged handler repaints only its own sample swatch. The picked color is read
        /// from the picker again at save time.
        /// </summary>
        private void PickerClasicoAcento_ColorChanged(ColorPicker sender, ColorChangedEventArgs args)
        {
            MuestraClasicoAcento.Background = new SolidColorBrush(args.NewColor);
        }

        /// <summary>
        /// Updates the thickness label live with the same "0.0" format used when loading.
        /// </summary>
        private void SliderGrosorLinea_ValueChanged(object sender, Microsoft.UI.Xaml.Controls.Primitives.RangeBaseValueChangedEventArgs e)
        {
            TxtValorGrosorLinea.Text = $"Grosor: {e.NewValue:0.0}";
        }

        private void PickerClasicoLineas_ColorChanged(ColorPicker sender, ColorChangedEventArgs args)
        {
            MuestraClasicoLineas.Background = new SolidColorBrush(args.NewColor);
        }

        private void PickerClasicoTexto_ColorChanged(ColorPicker sender, ColorChangedEventArgs args)
        {
            MuestraClasicoTexto.Background = new SolidColorBrush(args.NewColor);
        }

        private void PickerModernoBanner_ColorChanged(ColorPicker sender, ColorChangedEventArgs args)
        {
            MuestraModernoBanner.Background = new SolidColorBrush(args.NewColor);
        }

        private void PickerModernoLineas_ColorChanged(ColorPicker sender, ColorChangedEventArgs args)
        {
            MuestraModernoLineas.Background = new SolidColorBrush(args.NewColor);
        }

        private void PickerModernoTexto_ColorChanged(ColorPicker sender, ColorChangedEventArgs args)
        {
            MuestraModernoTexto.Background = new SolidColorBrush(args.NewColor);
        }

        private void PickerModernoTextoBanner_ColorChanged(ColorPicker sender, ColorChangedEventArgs args)
        {
            MuestraModernoTextoBanner.Background = new SolidColorBrush(args.NewColor);
        }

        private void PickerColorControlada_ColorChanged(ColorPicker sender, ColorChangedEventArgs args)
        {
            MuestraColorControlada.Background = new SolidColorBrush(args.NewColor);
        }

        /// <summary>
        /// Clearing sets the field to an empty string, so the next save stores an empty left-logo
        /// path.
        /// </summary>
        private void BtnQuitarLogoIzquierdo_Click(object sender, RoutedEventArgs e)
        {
            _rutaLogoIzquierdoSeleccionada = string.Empty;
            TxtRutaLogoIzquierdo.Text = "Ninguna imagen seleccionada";
            ImgPreviewLogoIzquierdo.Source = null;
        }

        /// <summary>
        /// Same picker flow as the main logo, storing the watermark path. The opacity slider is
        /// left as it is.
        /// </summary>
        private async void BtnSeleccionarMarcaAgua_Click(object sender, RoutedEventArgs e)
        {
            var picker = new FileOpenPicker();
            picker.FileTypeFilter.Add(".png");
            picker.FileTypeFilter.Add(".jpg");
            picker.FileTypeFilter.Add(".jpeg");
            var hwnd = WindowNative.GetWindowHandle(App.CurrentWindow);
            InitializeWithWindow.Initialize(picker, hwnd);
            var file = await picker.PickSingleFileAsync();
            if (file != null)
            {
                _rutaMarcaAguaSeleccionada = file.Path;
                TxtRutaMarcaAgua.Text = "Imagen seleccionada ✓";
                ImgPreviewMarcaAgua.Source = new BitmapImage(new Uri(file.Path));
            }
        }

        private void BtnQuitarMarcaAgua_Click(object sender, RoutedEventArgs e)
        {
            _rutaMarcaAguaSeleccionada = string.Empty;
            TxtRutaMarcaAgua.Text = "Ninguna imagen seleccionada";
            ImgPreviewMarcaAgua.Source = null;
        }

        /// <summary>
        /// Opens a larger view of the main logo, capped at 400 by 400, only when a path is set and
        /// the file exists. Otherwise the tap does nothing.
        /// </summary>
        private async void ImgPreviewLogo_Tapped(object sender, Microsoft.UI.Xaml.Input.TappedRoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(_rutaLogoSeleccionada) && File.Exists(_rutaLogoSeleccionada))
            {
                var dialog = new ContentDialog
                {
                    Title = "Logo de Consultorio o Institución Médica",
                    Content = new Microsoft.UI.Xaml.Controls.Image
                    {
                        Source = new BitmapImage(new Uri(_rutaLogoSeleccionada)),
                        MaxHeight = 400,
                        MaxWidth = 400
                    },
                    CloseButtonText = "Cerrar",
                    XamlRoot = Content.XamlRoot
                };
                await dialog.ShowAsync();
            }
        }

        /// <summary>
        /// Builds a fresh configuration entirely from the current controls and fields, so every
        /// property is overwritten on save. It writes it through the store and shows a confirmation
        /// for two seconds.
        /// </summary>
        private async void BtnGuardarConfig_Click(object sender, RoutedEventArgs e)
        {
            // Colors are converted back to "#RRGGBB" by HexDesdeColor. An unselected style or font
            // combo box saves "Clasico" or "Calibri".
            var config = new ConfiguracionConsultorio
            {
                NombreMedico = TxtNombreMedico.Text,
                Cedula = TxtCedula.Text,
                TelefonoMedico = TxtTelefonoMedico.Text,

                Especialidad = TxtEspecialidad.Text,
                Universidad = TxtUniversidad.Text,
                CedulaEspecialidad = TxtCedulaEspecialidad.Text,
                Certificaciones = TxtCertificaciones.Text,
                EstiloReceta = (CmbEstiloReceta.SelectedItem as ComboBoxItem)?.Tag?.ToString() ?? "Clasico",
                NombreInstitucion = TxtNombreInstitucion.Text,
                DireccionInstitucion = TxtDireccionInstitucion.Text,
                TelefonoInstitucion = TxtTelefonoInstitucion.Text,
                ExtensionInstitucion = TxtExtensionInstitucion.Text,

                HorarioCitas = TxtHorarioCitas.Text,
                CorreoInstitucion = _correoRespaldo,
                RedesSocialesInstitucion = _redesSocialesRespaldo,
                RutaLogo = _rutaLogoSeleccionada,
                ModernoTextoIzquierdo = TxtTextoIzquierdo.Text,
                ModernoRutaLogoIzquierdo = _rutaLogoIzquierdoSeleccionada,
                ModernoRutaMarcaAgua = _rutaMarcaAguaSeleccionada,
                ModernoOpacidadMarcaAgua = SliderOpacidadMarcaAgua.Value,
                ClasicoColorAcento = HexDesdeColor(PickerClasicoAcento.Color),
                ClasicoColorLineas = HexDesdeColor(PickerClasicoLineas.Color),
                ClasicoColorTexto = HexDesdeColor(PickerClasicoTexto.Color),
                ModernoColorBanner = HexDesdeColor(PickerModernoBanner.Color),
                ModernoColorLineas = HexDesdeColor(PickerModernoLineas.Color),
                ModernoColorTexto = HexDesdeColor(PickerModernoTexto.Color),
                ModernoColorTextoBanner = HexDesdeColor(PickerModernoTextoBanner.Color),
                ModernoGrosorLinea = SliderGrosorLinea.Value,
                ColorMedicamentoControlado = HexDesdeColor(PickerColorControlada.Color),
                UsarColorMedicamentoControlado = ToggleUsarColorControlada.IsOn,
                ModernoFuente = (CmbFuenteModerno.SelectedItem as ComboBoxItem)?.Tag?.ToString() ?? "Calibri",
            };
            // Writes the just-read values back into the institution boxes and resyncs the e-mail
            // and social-network fields with their boxes.
            TxtNombreInstitucion.Text = config.NombreInstitucion;
            TxtDireccionInstitucion.Text = config.DireccionInstitucion;
            TxtTelefonoInstitucion.Text = config.TelefonoInstitucion;
            TxtExtensionInstitucion.Text = config.ExtensionInstitucion;
            TxtHorarioCitas.Text = config.HorarioCitas;


            TxtCorreoInstitucion.Text = config.CorreoInstitucion;
            _correoRespaldo = config.CorreoInstitucion;
            TxtRedesSociales.Text = config.RedesSocialesInstitucion;
            _redesSocialesRespaldo = config.RedesSocialesInstitucion;

            // Save happens after the UI writes. Any exception it throws is not caught here, and
            // then the confirmation text is not shown.
            _configService.Save(config);
            TxtEstadoConfig.Text = "Configuración guardada correctamente.";
            TxtEstadoConfig.Visibility = Visibility.Visible;

            // Without blocking the UI, the status text is hidden again after 2000 ms.
            await System.Threading.Tasks.Task.Delay(2000);
            TxtEstadoConfig.Visibility = Visibility.Collapsed;
        }

        private void BtnQuitarLogo_Click(object sender, RoutedEventArgs e)
        {
            _rutaLogoSeleccionada = string.Empty;
            TxtRutaLogo.Text = "Ningún logo seleccionado";
            ImgPreviewLogo.Source = null;
        }

        /// <summary>
        /// Exports a backup. It checks that the database exists and asks for a .zip destination. It
        /// gathers the database, the optional JSON files and the DocumentosPacientes folder into a
        /// temp folder, zips it, copies the zip to the chosen file and removes the temp items. Any
        /// exception ends in an error dialog with its message.
        /// </summary>
        private async void BtnExportar_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Validar que exista la base de datos
                string carpetaFisicaBD = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                    "AdministracionConsultorioOdonto");
                // The database sits in a folder under LocalApplicationData. Documents come from
                // the app's ApplicationData local folder, a separate location.
                string origenBD = Path.Combine(carpetaFisicaBD, "consultorio.db");

                // Without the database nothing is exported. configuracion.json and
                // credenciales.json are optional further down.
                if (!File.Exists(origenBD))
                {
                    await MostrarMensaje("Sin datos", "No se encontró una base de datos para exportar.");
                    return;
                }

                // The suggested name carries today's date as yyyyMMdd, for example
                // Respaldo_Consultorio_20240115.
                var picker = new FileSavePicker
                {
                    SuggestedFileName = $"Respaldo_Consultorio_{DateTime.Now:yyyyMMdd}"
                };
                picker.FileTypeChoices.Add("Respaldo completo", new List<string> { ".zip" });

                var hwnd = WindowNative.GetWindowHandle(App.CurrentWindow);
                InitializeWithWindow.Initialize(picker, hwnd);

                var destino = await picker.PickSaveFileAsync();
                // A cancelled save picker returns null and ends the export before any temp file is
                // touched.
                if (destino == null) return;

                // 1. Crear carpeta temporal para preparar todo antes de comprimir
                string carpetaTemporal = Path.Combine(Path.GetTempPath(), "AdministracionConsultorio_Export");
                // The temp folder has a fixed name. Any leftover from an earlier run is deleted
                // first, so the zip holds only this export's files.
                if (Directory.Exists(carpetaTemporal)) Directory.Delete(carpetaTemporal, recursive: true);
                Directory.CreateDirectory(carpetaTemporal);

                // 2. Copiar BD y JSONs a la carpeta temporal
                File.Copy(origenBD, Path.Combine(carpetaTemporal, "consultorio.db"));

                // Each JSON file is copied only if present, so a backup may contain just the
                // database.
                string origenConfig = Path.Combine(carpetaFisicaBD, "configuracion.json");
                if (File.Exists(origenConfig))
                    File.Copy(origenConfig, Path.Combine(carpetaTemporal, "configuracion.json"));

                // credenciales.json is copied into the backup like the configuration file,
                // whenever it exists.
                string origenCreds = Path.Combine(carpetaFisicaBD, "credenciales.json");
                if (File.Exists(origenCreds))
                    File.Copy(origenCreds, Path.Combine(carpetaTemporal, "credenciales.json"));

                // 3. Copiar documentos (carpeta de Windows) a la carpeta temporal
                var carpetaDocumentosOrigen = ApplicationData.Current.LocalFolder;
                // When the local folder has no DocumentosPacientes folder, GetFolderAsync throws
                // FileNotFoundException. That case is caught so the export goes on without
                // documents; other exceptions reach the outer catch.
                try
                {
                    var carpetaDocumentos = await carpetaDocumentosOrigen.GetFolderAsync("DocumentosPacientes");
                    string destinoDocumentos = Path.Combine(carpetaTemporal, "DocumentosPacientes");
                    await CopiarCarpetaCompleta(carpetaDocumentos, destinoDocumentos);
                }
                catch (FileNotFoundException)
                {
                    // No hay documentos, OK, continuamos
                }

                // 4. Comprimir todo en un .zip
                string rutaZipFinal = Path.Combine(Path.GetTempPath(), "Respaldo_Temporal.zip");
                // ZipFile.CreateFromDirectory throws if the target file already exists, so a
                // leftover zip from an earlier run is removed first.
                if (File.Exists(rutaZipFinal)) File.Delete(rutaZipFinal);

                // Entries are stored relative to the temp folder, so the zip root holds
                // consultorio.db, the JSON files and DocumentosPacientes. This is the layout
                // BtnImportar_Click looks for.
                System.IO.Compression.ZipFile.CreateFromDirectory(carpetaTemporal, rutaZipFinal);

                // 5. Copiar el .zip a la ubicación que eligió el usuario
                File.Copy(rutaZipFinal, destino.Path, overwrite: true);

                // 6. Limpiar basura temporal
                Directory.Delete(carpetaTemporal, recursive: true);
                // Cleanup runs only on success. After an exception the temp folder and zip stay
                // until the next export deletes them at its start.
                File.Delete(rutaZipFinal);

                await MostrarMensaje("Exportación exitosa", "El respaldo completo (datos y documentos) se guardó correctamente.");
            }
            catch (Exception ex)
            {
                await MostrarMensaje("Error al exportar", ex.Message);
            }
        }


        /// <summary>
        /// Recursively copies a StorageFolder tree into a plain file-system path. It creates the
        /// target directory first, copies each file with ReplaceExisting, then recurses into each
        /// subfolder with a matching subpath.
        /// </summary>
        private async System.Threading.Tasks.Task CopiarCarpetaCompleta(StorageFolder origen, string destino)
        {
            // CreateDirectory does nothing when the directory exists. An empty source folder still
            // produces an empty directory, which then appears in the zip.
            Directory.CreateDirectory(destino);

            // Copiar archivos sueltos
            var archivos = await origen.GetFilesAsync();
            foreach (var archivo in archivos)
            {
                // The destination StorageFolder is resolved from the path once per file, after the
                // directory above exists.
                var destinoCarpeta = await StorageFolder.GetFolderFromPathAsync(destino);
                await archivo.CopyAsync(destinoCarpeta, archivo.Name, NameCollisionOption.ReplaceExisting);
            }

            // Copiar subcarpetas recursivamente
            var subCarpetas = await origen.GetFoldersAsync();
            // Subfolders are handled after the files, depth first, each into destino joined with
            // the subfolder name.
            foreach (var subCarpeta in subCarpetas)
            {
                string destinoSub = Path.Combine(destino, subCarpeta.Name);
                await CopiarCarpetaCompleta(subCarpeta, destinoSub);
            }
        }

        /// <summary>
        /// Restores a backup. After confirmation and a .zip pick, it extracts to a temp folder and
        /// requires consultorio.db at its root. It overwrites the database and any JSON present,
        /// replaces the documents folder if the backup has one, and then deletes the temp folder.
        /// Steps are not rolled back, so files copied before an exception stay replaced.
        /// </summary>
        private async void BtnImportar_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Confirmar acción
                var confirm = new ContentDialog
                {
                    Title = "Confirmar importación",
                    Content = "Esto reemplazará TODOS los datos actuales (pacientes, recetas, historias clínicas y documentos) con los del respaldo. ¿Continuar?",
                    PrimaryButtonText = "Sí, importar",
                    CloseButtonText = "Cancelar",
                    XamlRoot = Content.XamlRoot
                };
                var resultado = await confirm.ShowAsync();
                // Only the primary button continues. Cancel or closing the dialog ends the import
                // with nothing changed.
                if (resultado != ContentDialogResult.Primary) return;

                // Pedir archivo .zip
                var picker = new FileOpenPicker();
                // Only .zip files are offered. Their contents are checked only after extraction.
                picker.FileTypeFilter.Add(".zip");

                var hwnd = WindowNative.GetWindowHandle(App.CurrentWindow);
                InitializeWithWindow.Initialize(picker, hwnd);

                var archivo = await picker.PickSingleFileAsync();
                if (archivo == null) return;

                // Descomprimir en carpeta temporal
                string carpetaTemporal = Path.Combine(Path.GetTempPath(), "AdministracionConsultorio_Import");
                // ExtractToDirectory without overwrite throws when a file it writes already
                // exists, so the fixed-name temp folder is cleared first.
                if (Directory.Exists(carpetaTemporal)) Directory.Delete(carpetaTemporal, recursive: true);
                // The archive is fully extracted before validation, so even an invalid backup
                // leaves files in the temp folder.
                System.IO.Compression.ZipFile.ExtractToDirectory(archivo.Path, carpetaTemporal);

                // Validar que el ZIP contenga al menos la BD
                string dbExtraida = Path.Combine(carpetaTemporal, "consultorio.db");
                // A zip without consultorio.db at its root is rejected before any current file is
                // overwritten. That temp folder is left for the next import to delete.
                if (!File.Exists(dbExtraida))
                {
                    await MostrarMensaje("Archivo inválido", "El respaldo seleccionado no contiene una base de datos válida.");
                    return;
                }

                // Restaurar BD y JSONs
                string carpetaFisicaDestino = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                    "AdministracionConsultorioOdonto");

                // The database goes back to the same LocalApplicationData folder the export reads
                // from, replacing the current file.
                File.Copy(dbExtraida, Path.Combine(carpetaFisicaDestino, "consultorio.db"), overwrite: true);

                string configExtraido = Path.Combine(carpetaTemporal, "configuracion.json");
                // A JSON file missing from the backup leaves the current copy in place instead of
                // deleting it.
                if (File.Exists(configExtraido))
                    File.Copy(configExtraido, Path.Combine(carpetaFisicaDestino, "configuracion.json"), overwrite: true);

                string credsExtraido = Path.Combine(carpetaTemporal, "credenciales.json");
                if (File.Exists(credsExtraido))
                    File.Copy(credsExtraido, Path.Combine(carpetaFisicaDestino, "credenciales.json"), overwrite: true);

                // Restaurar documentos (si existen)
                string carpetaDocumentosExtraida = Path.Combine(carpetaTemporal, "DocumentosPacientes");
                // Documents are restored only when the backup has the folder. Otherwise the
                // existing documents remain untouched.
                if (Directory.Exists(carpetaDocumentosExtraida))
                {
                    // ReplaceExisting swaps the current DocumentosPacientes folder for a new empty
                    // one, so documents not in the backup are gone before the copy starts.
                    var carpetaDestinoDocs = await ApplicationData.Current.LocalFolder
                        .CreateFolderAsync("DocumentosPacientes", CreationCollisionOption.ReplaceExisting);

                    // Files are copied into the new folder recursively, keeping the extracted
                    // subfolder structure.
                    await CopiarCarpetaFisicaAStorageFolder(carpetaDocumentosExtraida, carpetaDestinoDocs);
                }

                // Limpiar temporal
                Directory.Delete(carpetaTemporal, recursive: true);

                // The page does not reload its controls from the restored configuration, so the
                // message asks for a restart.
                await MostrarMensaje("Importación exitosa", "Los datos y documentos se restauraron correctamente. Cierra y vuelve a abrir la app para ver los cambios.");
            }
            catch (Exception ex)
            {
                await MostrarMensaje("Error al importar", ex.Message);
            }
        }

        // Helper: copiar una carpeta física a un StorageFolder de WinRT
        private async System.Threading.Tasks.Task CopiarCarpetaFisicaAStorageFolder(string carpetaFisicaOrigen, StorageFolder carpetaDestino)
        {
            // Copiar archivos sueltos
            string[] archivos = Directory.GetFiles(carpetaFisicaOrigen);
            // Copies the files of a plain directory into a StorageFolder, replacing same-named
            // files. It opens each file through StorageFile.GetFileFromPathAsync so the WinRT
            // CopyAsync can be used.
            foreach (string rutaArchivo in archivos)
            {
                var archivo = await StorageFile.GetFileFromPathAsync(rutaArchivo);
                await archivo.CopyAsync(carpetaDestino, archivo.Name, NameCollisionOption.ReplaceExisting);
            }

            // Copiar subcarpetas recursivamente
            string[] subCarpetas = Directory.GetDirectories(carpetaFisicaOrigen);
            foreach (string rutaSub in subCarpetas)
            {
                string nombreSub = Path.GetFileName(rutaSub);
                // OpenIfExists reuses a subfolder already present at the destination, then
                // recurses into it with the matching source path.
                var subCarpetaDestino = await carpetaDestino.CreateFolderAsync(nombreSub, CreationCollisionOption.OpenIfExists);
                await CopiarCarpetaFisicaAStorageFolder(rutaSub, subCarpetaDestino);
            }
        }

        // Helper para mostrar un mensaje en un diálogo
        private async System.Threading.Tasks.Task MostrarMensaje(string titulo, string mensaje)
        {
            // Shows a single-button dialog. XamlRoot is taken from the page content, which WinUI
            // needs to place a ContentDialog. Callers await it, so the next step waits until the
            // dialog closes.
            var dialog = new ContentDialog
            {
                Title = titulo,
                Content = mensaje,
                CloseButtonText = "Aceptar",
                XamlRoot = Content.XamlRoot
            };
            await dialog.ShowAsync();
        }

        /// <summary>
        /// Keeps _correoRespaldo equal to the box on every edit, since saving reads the field.
        /// </summary>
        private void TxtCorreoInstitucion_TextChanged(object sender, TextChangedEventArgs e)
        {
            _correoRespaldo = TxtCorreoInstitucion.Text;
        }

        /// <summary>
        /// The same mirroring for the social-network text.
        /// </summary>
        private void TxtRedesSociales_TextChanged(object sender, TextChangedEventArgs e)
        {
            _redesSocialesRespaldo = TxtRedesSociales.Text;
        }

        /// <summary>
        /// Parses "#RRGGBB" or "RRGGBB" into an opaque color. Any exception returns black,
        /// including a null string, a short string or non-hex digits. For example, "#FF8000" gives
        /// 255, 128, 0, while "#FFF" fails on the second substring and gives black. Only the first
        /// six characters after the leading '#' are read, so a longer string is not rejected.
        /// </summary>
        private Windows.UI.Color ColorDesdeHex(string hex)
        {
            try
            {
                // TrimStart removes every leading '#', not just one.
                hex = hex.TrimStart('#');
                byte r = Convert.ToByte(hex.Substring(0, 2), 16);
                byte g = Convert.ToByte(hex.Substring(2, 2), 16);
                byte b = Convert.ToByte(hex.Substring(4, 2), 16);
                return Windows.UI.Color.FromArgb(255, r, g, b);
            }
            catch { return Microsoft.UI.Colors.Black; }
        }

        /// <summary>
        /// The reverse of ColorDesdeHex. It writes two uppercase hex digits per channel and drops
        /// alpha, so R=5, G=160, B=255 becomes "#05A0FF".
        /// </summary>
        private string HexDesdeColor(Windows.UI.Color color)
            => $"#{color.R:X2}{color.G:X2}{color.B:X2}";

        /// <summary>
        /// The opacity label truncates instead of rounding: a slider value of 37.8 shows "Opacidad:
        /// 37%". The slider keeps the fractional value and saves it.
        /// </summary>
        private void SliderOpacidadMarcaAgua_ValueChanged(object sender, Microsoft.UI.Xaml.Controls.Primitives.RangeBaseValueChangedEventArgs e)
        {
            TxtValorOpacidad.Text = $"Opacidad: {(int)e.NewValue}%";
        }

        /// <summary>
        /// Restablece los colores y la fuente de los selectores a sus valores por defecto.
        /// </summary>
        private void BtnRestablecerColores_Click(object sender, RoutedEventArgs e)
        {
            // Aqui son los valores que se recomiendan y que vienen por defecto
            PickerClasicoAcento.Color = ColorDesdeHex("#12838F");
            // The defaults change only the pickers and their swatches on the page. Nothing is
            // written to the store until Guardar is clicked.
            MuestraClasicoAcento.Background = new SolidColorBrush(PickerClasicoAcento.Color);

            PickerClasicoLineas.Color = ColorDesdeHex("#12838F");
            MuestraClasicoLineas.Background = new SolidColorBrush(PickerClasicoLineas.Color);

            PickerClasicoTexto.Color = ColorDesdeHex("#000000");
            MuestraClasicoTexto.Background = new SolidColorBrush(PickerClasicoTexto.Color);

            PickerModernoBanner.Color = ColorDesdeHex("#2C3E6B");
            MuestraModernoBanner.Background = new SolidColorBrush(PickerModernoBanner.Color);

            PickerModernoLineas.Color = ColorDesdeHex("#B0B0B0");
            MuestraModernoLineas.Background = new SolidColorBrush(PickerModernoLineas.Color);

            PickerModernoTexto.Color = ColorDesdeHex("#000000");
            MuestraModernoTexto.Background = new SolidColorBrush(PickerModernoTexto.Color);

            // The banner-text color is reset here. Its swatch is updated only through the picker's
            // ColorChanged handler.
            PickerModernoTextoBanner.Color = ColorDesdeHex("#FFFFFF");

            PickerColorControlada.Color = ColorDesdeHex("#B03A2E");
            MuestraColorControlada.Background = new SolidColorBrush(PickerColorControlada.Color);

            // Fuente por defecto
            foreach (ComboBoxItem item in CmbFuenteModerno.Items)
            {
                // The font is reset to the item tagged "Calibri". If no item has that tag, the
                // current selection is kept.
                if (item.Tag?.ToString() == "Calibri")
                {
                    CmbFuenteModerno.SelectedItem = item;
                    break;
                }
            }
        }
    }
}
