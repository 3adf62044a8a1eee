/*
 * Builds PDF files with QuestPDF for a clinic: prescriptions in three layouts, odontogram reports,
 * budgets, progress notes and clinical-history summaries. Each public Generate method works the
 * same way. It creates one subfolder of the system temp directory and builds a file name from a
 * table prefix, the patient's first name and a formatted date. It then composes the document
 * through nested layout delegates, writes it with GeneratePdf and returns the path. Prescriptions
 * share CalculateScale for shrinking fonts and AddMedicationLines for the drug list. Report tables
 * style their cells through the four static container helpers. Fixed labels, formats and
 * separators are read from StringTable.
 */
using QuestPDF.Fluent;
using QuestPDF.Infrastructure;
using QuestPDF.Helpers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AdministracionConsultorio.Models;
using App.Text;

// Generador de PDFs con QuestPDF.
// - Recetas: clásico, con banner (marca de agua opcional) y sencillo
// - Odontograma: carta con imagenes embebidas y tabla de marcas
// - Notas de evolución, presupuestos e historia clínica

namespace Clinic.Support
{
    /// <summary>
    /// Holds no fields, so one instance can produce any number of documents; each call computes its
    /// own path and builds its document from its arguments alone.
    /// </summary>
    public class PdfReportBuilder
    {
        public PdfReportBuilder()
        {
            // QuestPDF.Settings.License is a process-wide static setting. Assigning it here puts
            // it in place before any instance method of this class reaches GeneratePdf. Creating
            // further instances just assigns the same value again.
            QuestPDF.Settings.License = LicenseType.Professional;
        }

        // ===========================================================
        // RECETAS
        // ===========================================================

        public string GeneratePrescriptionPdf(Paciente paciente, Receta receta, string rutaLogo = null, bool mediaCarta = false, string estilo = "Clasico", ConfiguracionConsultorio config = null)
        {
            // Every report type writes into this same temp subfolder. CreateDirectory does nothing
            // when the folder already exists, so the call can run on every generation.
            string tempDir = Path.Combine(Path.GetTempPath(), StringTable.GetString614());
            Directory.CreateDirectory(tempDir);
            // The name joins a table prefix, the patient's first name, a table separator, the
            // prescription date in a table format and a table extension. Only Nombre is used, so
            // two prescriptions for patients with the same first name and the same formatted date
            // resolve to the same path.
            string path = Path.Combine(tempDir, StringTable.GetString639() + paciente.Nombre + StringTable.GetString640() + receta.Fecha.ToString(StringTable.GetString641()) + StringTable.GetString642());

            // A null configuration is replaced by a default-constructed ConfiguracionConsultorio.
            // This lets the banner and classic builders read its colour and font properties
            // without null checks. The simple builder never receives a configuration at all.
            if (config == null) config = new ConfiguracionConsultorio();

            // The style is compared with == (ordinal, case-sensitive) against two table strings:
            // one selects the banner layout, the other the simple layout. Any other value,
            // including null or unrecognised text, falls through to the classic layout.
            if (estilo == StringTable.GetString643()) this.GenerateBannerPrescription(paciente, receta, rutaLogo, mediaCarta, path, config);
            else if (estilo == StringTable.GetString644()) this.GenerateSimplePrescription(paciente, receta, rutaLogo, mediaCarta, path);
            else this.GenerateClassicPrescription(paciente, receta, rutaLogo, mediaCarta, path, config);
            // The path is returned only after the chosen builder has written the file; an
            // exception during generation propagates to the caller instead.
            return path;
        }

        // --- Estilo Clásico (acentuado) ---
        private void GenerateClassicPrescription(Paciente paciente, Receta receta, string rutaLogo, bool mediaCarta, string ruta, ConfiguracionConsultorio config)
        {
            // The factor is 1 for letter pages and between 0.70 and 1 for half-letter pages. It
            // multiplies only font sizes and gaps in the body column; header and footer sizes stay
            // fixed.
            float escala = this.CalculateScale(receta, mediaCarta);
            // The controlled-drug colour replaces the accent and line colours only when the
            // prescription is controlled and its colour flag is also set. A controlled
            // prescription without the flag still gets the page border below, drawn in the normal
            // accent colour.
            bool esControladaConColor = receta.EsControlada && receta.UsarColorControlada;
            string colorAcento = esControladaConColor ? config.ColorMedicamentoControlado : config.ClasicoColorAcento;
            string colorLineas = esControladaConColor ? config.ColorMedicamentoControlado : config.ClasicoColorLineas;
            string colorTexto = config.ClasicoColorTexto;
            // The institution name takes precedence over the logo. The logo is used only when no
            // institution name is given, a path is supplied and the file exists on disk, so a
            // missing file simply means no image is drawn.
            bool tieneInstitucion = !string.IsNullOrWhiteSpace(receta.NombreInstitucion);
            bool tieneLogo = !tieneInstitucion && !string.IsNullOrEmpty(rutaLogo) && File.Exists(rutaLogo);
            // The footer contact block (schedule, phone, address) depends on this flag; the
            // certifications line in the footer is printed independently of it.
            bool mostrarPie = tieneInstitucion || tieneLogo;

            Document.Create(delegate(IDocumentContainer container)
            {
                container.Page(delegate(PageDescriptor page)
                {
                    // Half-letter keeps the full letter width and halves the height, so the page
                    // is 612 by 396 points instead of 612 by 792.
                    if (mediaCarta) page.Size(PageSizes.Letter.Width, PageSizes.Letter.Height / 2f);
                    else page.Size(PageSizes.Letter);
                    page.MarginHorizontal(15f);
                    page.MarginTop(10f);
                    page.MarginBottom(20f);
                    // Every span inherits 10 pt in the table font family unless it sets its own
                    // size, weight or colour.
                    page.DefaultTextStyle((TextStyle s) => s.FontSize(10f).FontFamily(StringTable.StringAt838()));
                    // The border sits on the page background layer, so it frames the whole page
                    // behind header, content and footer. It is drawn for every controlled
                    // prescription, whether or not the colour flag is set.
                    if (receta.EsControlada) page.Background().Border(3f).BorderColor(colorAcento);

                    page.Header().Column(delegate(ColumnDescriptor c)
                    {
                        // Médico a la izquierda, logo al centro, institución a la derecha
                        c.Item().Row(delegate(RowDescriptor row)
                        {
                            // The header row has two side columns of equal relative weight 3
                            // around a fixed 150-point middle slot. The page is 612 wide with
                            // 15-point side margins, leaving 582 points, so each side column gets
                            // (582 − 150) / 2 = 216 points.
                            row.RelativeItem(3f).Column(delegate(ColumnDescriptor col)
                            {
                                // The doctor's name is always printed. Each credential line below
                                // appears only when its field is non-blank, so missing data leaves
                                // no dangling label.
                                col.Item().Text(receta.NombreMedico).FontSize(13f).Bold().FontFamily(StringTable.StringAt838()).FontColor(colorAcento);
                                if (!string.IsNullOrWhiteSpace(receta.Especialidad))
                                    col.Item().Text(receta.Especialidad).FontSize(8f).Italic().FontColor(Colors.Grey.Darken2);
                                if (!string.IsNullOrWhiteSpace(receta.Cedula))
                                    col.Item().PaddingTop(2f).Text(delegate(TextDescriptor t) { t.Span(StringTable.StringAt882()).FontSize(7f).SemiBold(); t.Span(receta.Cedula).FontSize(7f); });
                                if (!string.IsNullOrWhiteSpace(receta.TelefonoMedico))
                                    col.Item().Text(delegate(TextDescriptor t) { t.Span(StringTable.StringAt883()).FontSize(7f).SemiBold(); t.Span(receta.TelefonoMedico).FontSize(7f); });
                                if (!string.IsNullOrWhiteSpace(receta.CedulaEspecialidad))
                                    col.Item().Text(delegate(TextDescriptor t) { t.Span(StringTable.StringAt884()).FontSize(7f).SemiBold(); t.Span(receta.CedulaEspecialidad).FontSize(7f); });
                                if (!string.IsNullOrWhiteSpace(receta.Universidad))
                                    col.Item().Text(StringTable.StringAt881() + receta.Universidad).FontSize(7f).FontColor(Colors.Grey.Darken1);
                            });

                            // The middle slot stays 150 by 95 points even when it is empty, so the
                            // side columns keep the same widths with or without a logo. FitArea
                            // scales the image to fit inside that box while keeping its
                            // proportions.
                            row.ConstantItem(150f).Height(95f).AlignCenter().AlignMiddle().Column(delegate(ColumnDescriptor col)
                            {
                                if (tieneLogo)
                                    col.Item().AlignCenter().AlignMiddle().Image(rutaLogo).FitArea();
                            });

                            // The right column carries the institution and stays empty when there
                            // is none. Because tieneLogo excludes an institution, the logo and the
                            // institution name never appear together.
                            row.RelativeItem(3f).Column(delegate(ColumnDescriptor col)
                            {
                                if (tieneInstitucion)
                                {
                                    col.Item().AlignCenter().Text(receta.NombreInstitucion).FontSize(13f).Bold().FontFamily(StringTable.StringAt838()).FontColor(colorAcento);
                                    if (!string.IsNullOrWhiteSpace(receta.DireccionInstitucion))
                                    {
                                        // The stored address passes through two Replace calls
                                        // before display. The same pair of replacements is
                                        // repeated in this footer, in the banner footer and in the
                                        // simple footer; a change to one should be mirrored in the
                                        // others.
                                        string direccion = receta.DireccionInstitucion
                                            .Replace(StringTable.GetString647(), StringTable.GetString682())
                                            .Replace(StringTable.GetString646(), StringTable.GetString620());
                                        col.Item().AlignCenter().Text(direccion).FontSize(7f).FontColor(Colors.Grey.Darken1);
                                    }
                                }
                            });
                        });

                        // A 2-point rule closes the header. It uses the line colour, which
                        // switches to the controlled colour under the same rule as the accent.
                        c.Item().PaddingTop(3f).LineHorizontal(2f)
                            .LineColor(colorLineas);
                    });

                    // The body row holds an optional fixed 90-point vital-signs column on the
                    // left; the main column then takes all remaining width.
                    page.Content().PaddingVertical(10f).Row(delegate(RowDescriptor row)
                    {
                        // The vital-signs column appears only when MostrarSignosVitales is set.
                        // Inside it, weight, height and blood pressure each print a label and
                        // value only when that value is non-blank, so the column can show just its
                        // heading.
                        if (receta.MostrarSignosVitales)
                        {
                            row.ConstantItem(90f).Column(col => {
                                col.Item().AlignCenter().Text(StringTable.StringAt861()).FontSize(9f).Bold().FontColor(colorAcento);
                                col.Item().PaddingTop(4f);
                                if(!string.IsNullOrWhiteSpace(receta.Peso)) { col.Item().AlignCenter().Text(StringTable.cz()).FontSize(7f).SemiBold(); col.Item().AlignCenter().Text(receta.Peso).FontSize(8f); col.Item().PaddingTop(4f); }
                                if(!string.IsNullOrWhiteSpace(receta.Talla)) { col.Item().AlignCenter().Text(StringTable.DA()).FontSize(7f).SemiBold(); col.Item().AlignCenter().Text(receta.Talla).FontSize(8f); col.Item().PaddingTop(4f); }
                                if(!string.IsNullOrWhiteSpace(receta.PresionArterial)) { col.Item().AlignCenter().Text(StringTable.StringAt885()).FontSize(7f).SemiBold(); col.Item().AlignCenter().Text(receta.PresionArterial).FontSize(8f); }
                            });
                        }

                        // The main column stacks the patient box, an optional diagnosis, the
                        // medication list and the general indications. Each size and gap below the
                        // patient box is multiplied by escala.
                        row.RelativeItem(1f).Column(delegate(ColumnDescriptor c)
                        {
                            c.Item().Background(Colors.Grey.Lighten4).Padding(8f).Column(delegate(ColumnDescriptor inner)
                            {
                                inner.Item().Row(delegate(RowDescriptor fila)
                                {
                                    fila.RelativeItem(1f).Text(StringTable.StringAt876() + paciente.Nombre + StringTable.GetString682() + paciente.ApellidoPaterno + StringTable.GetString682() + paciente.ApellidoMaterno).Bold();
                                    // The date sits in a fixed 100-point slot aligned right. A
                                    // long patient name therefore wraps inside the relative item
                                    // instead of pushing the date off the row.
                                    fila.ConstantItem(100f).AlignRight().Text(receta.Fecha.ToString(StringTable.GetString654()));
                                });
                                // Birth date and age appear only on controlled prescriptions.
                                // EdadAlMomento is printed as stored on the prescription, not
                                // recomputed from the birth date.
                                if (receta.EsControlada)
                                {
                                    inner.Item().PaddingTop(4f).Row(delegate(RowDescriptor fila)
                                    {
                                        fila.RelativeItem(1f).Text(StringTable.GetString653() + paciente.FechaNacimiento.ToString(StringTable.GetString654())).FontSize(9f);
                                        fila.RelativeItem(1f).AlignRight().Text(StringTable.StringAt888() + receta.EdadAlMomento + StringTable.GetString656()).FontSize(9f);
                                    });
                                }
                            });

                            if (receta.EsControlada)
                            {
                                // The diagnosis is printed only for controlled prescriptions. With
                                // escala 0.80 the gap above the heading becomes 12 × 0.8 = 9.6
                                // points and the text 8 points.
                                c.Item().PaddingTop(12f * escala).Text(StringTable.StringAt872()).Bold().FontColor(colorAcento).FontSize(10f * escala);
                                c.Item().Text(receta.Diagnostico).FontColor(colorTexto).FontSize(10f * escala);
                            }

                            // The headings before and after the medication list are both
                            // controlled by MostrarLeyendas. The indications text further down
                            // prints either way.
                            if (receta.MostrarLeyendas)
                                c.Item().PaddingTop(16f * escala).Text(StringTable.StringAt886()).Bold().FontSize(13f * escala).FontColor(colorAcento);
                            // AddMedicationLines splits the medication text into one item per line
                            // at 10 × escala points in the configured text colour.
                            this.AddMedicationLines(c, receta.Medicamentos, 10f * escala, colorTexto);
                            if (receta.MostrarLeyendas)
                                c.Item().PaddingTop(16f * escala).Text(StringTable.StringAt887()).Bold().FontColor(colorAcento).FontSize(10f * escala);

                            // General indications are written as one text block, without the line
                            // splitting applied to medications.
                            c.Item().Text(receta.IndicacionesGenerales).FontColor(colorTexto).FontSize(10f * escala);
                        });
                    });

                    // The footer always starts with a thin grey rule. Institution contact details
                    // follow only when mostrarPie holds, then certifications whenever they are
                    // present.
                    page.Footer().Column(delegate(ColumnDescriptor c)
                    {
                        c.Item().LineHorizontal(1f)
                            .LineColor(Colors.Grey.Lighten2);
                        if (mostrarPie)
                        {
                            c.Item().PaddingTop(4f).Row(delegate(RowDescriptor row)
                            {
                                row.RelativeItem(1f).Text(delegate(TextDescriptor t)
                                {
                                    // When the schedule is blank the left cell is left empty but
                                    // keeps its half of the row, so the phone in the right half
                                    // stays right-aligned.
                                    if (!string.IsNullOrWhiteSpace(receta.HorarioCitas))
                                    {
                                        t.Span(StringTable.StringAt892()).FontSize(7f).SemiBold();
                                        t.Span(receta.HorarioCitas).FontSize(7f);
                                    }
                                });
                                row.RelativeItem(1f).AlignRight().Text(delegate(TextDescriptor t)
                                {
                                    if (!string.IsNullOrWhiteSpace(receta.TelefonoInstitucion))
                                    {
                                        // Three separator strings in the phone are each replaced
                                        // by the same table string. The simple style uses this
                                        // same replacement and the banner style uses a different
                                        // one.
                                        string telefono = receta.TelefonoInstitucion.Replace(StringTable.GetString645(), StringTable.StringAt893()).Replace(StringTable.GetString647(), StringTable.StringAt893()).Replace(StringTable.GetString646(), StringTable.StringAt893());
                                        t.Span(StringTable.StringAt894()).FontSize(7f).SemiBold();
                                        t.Span(telefono).FontSize(7f);
                                        // The extension is appended only inside the phone branch,
                                        // so an extension without a phone is never printed.
                                        if (!string.IsNullOrWhiteSpace(receta.ExtensionInstitucion))
                                            t.Span(StringTable.StringAt895() + receta.ExtensionInstitucion).FontSize(7f);
                                    }
                                });
                            });
                            // The address repeats here whenever mostrarPie holds, even when the
                            // header already shows it under the institution name.
                            if (!string.IsNullOrWhiteSpace(receta.DireccionInstitucion))
                            {
                                string direccion = receta.DireccionInstitucion
                                    .Replace(StringTable.GetString647(), StringTable.GetString682())
                                    .Replace(StringTable.GetString646(), StringTable.GetString620());
                                c.Item().PaddingTop(2f).AlignRight().Text(StringTable.StringAt889() + direccion).FontSize(7f).FontColor(Colors.Grey.Darken1);
                            }
                        }
                        // Certifications print on a single line after one separator is replaced,
                        // regardless of whether a logo or institution is present.
                        if (!string.IsNullOrWhiteSpace(receta.Certificaciones))
                        {
                            c.Item().PaddingTop(2f).Text(StringTable.StringAt890() + receta.Certificaciones.Replace(StringTable.GetString647(), StringTable.StringAt891())).FontSize(7f).FontColor(Colors.Grey.Darken1);
                        }
                    });
                });
            }).GeneratePdf(ruta);
        }

        // --- Estilo con banner (marca de agua opcional) ---
        private void GenerateBannerPrescription(Paciente paciente, Receta receta, string rutaLogo, bool mediaCarta, string ruta, ConfiguracionConsultorio config)
        {
            // The banner style uses the same scale rule. Here the controlled colour replaces only
            // the banner colour, while rules and body text keep their configured colours.
            float escala = this.CalculateScale(receta, mediaCarta);
            bool esControladaConColor = receta.EsControlada && receta.UsarColorControlada;
            string colorBanner = esControladaConColor ? config.ColorMedicamentoControlado : config.ModernoColorBanner;
            string colorLineas = config.ModernoColorLineas;
            string colorTexto = config.ModernoColorTexto;
            string colorTextoBanner = config.ModernoColorTextoBanner;
            // The configured line thickness is converted to float because LineHorizontal takes a
            // float.
            float grosorLinea = (float)config.ModernoGrosorLinea;
            bool tieneInstitucion = !string.IsNullOrWhiteSpace(receta.NombreInstitucion);
            bool tieneLogo = !tieneInstitucion && !string.IsNullOrEmpty(rutaLogo) && File.Exists(rutaLogo);
            bool mostrarPie = tieneInstitucion || tieneLogo;
            Document.Create(delegate(IDocumentContainer container)
            {
                container.Page(delegate(PageDescriptor page)
                {
                    if (mediaCarta) page.Size(PageSizes.Letter.Width, PageSizes.Letter.Height / 2f);
                    else page.Size(PageSizes.Letter);
                    // A zero page margin lets the coloured header band reach the paper edges. All
                    // spacing instead comes from the paddings on the header, content and footer.
                    page.Margin(0f);
                    page.DefaultTextStyle((TextStyle s) => s.FontSize(10f).FontFamily(config.ModernoFuente));

                    // A watermark is drawn only when a path is configured and the file exists. The
                    // file is read on every generation. The opacity setting is treated as a
                    // percentage, so 30 becomes 0.30 before ApplyOpacity receives the image bytes.
                    if (!string.IsNullOrWhiteSpace(config.ModernoRutaMarcaAgua) && File.Exists(config.ModernoRutaMarcaAgua))
                    {
                        byte[] bytes = ImageTransformer.ApplyOpacity(File.ReadAllBytes(config.ModernoRutaMarcaAgua), (float)(config.ModernoOpacidadMarcaAgua / 100d));
                        // The watermark box is 400 points wide on letter and 200 on half-letter,
                        // centred on the background layer. FitWidth scales the image to that
                        // width.
                        float width = mediaCarta ? 200f : 400f;
                        page.Background().AlignCenter().AlignMiddle()
                            .Width(width)
                            .Image(bytes).FitWidth();
                    }

                    // On the left of the banner, text wins over an image. The left logo is used
                    // only when TextoIzquierdo is blank and the logo file exists, so the two
                    // branches below never both apply.
                    bool tieneTextoIzquierdo = !string.IsNullOrWhiteSpace(receta.TextoIzquierdo);
                    bool tieneLogoIzquierdo = !tieneTextoIzquierdo && !string.IsNullOrEmpty(receta.RutaLogoIzquierdo) && File.Exists(receta.RutaLogoIzquierdo);

                    // The banner row is left slot 160, doctor column relative, right slot 160.
                    // With 10 points of padding per side the row is 592 wide on letter, leaving
                    // 592 − 320 = 272 points for the doctor column. Because both side slots are
                    // always 160, that column stays centred.
                    page.Header().Background(colorBanner).Padding(10f).Row(delegate(RowDescriptor row)
                    {
                        if (tieneLogoIzquierdo)
                        {
                            row.ConstantItem(160f).Column(delegate(ColumnDescriptor c)
                            {
                                c.Item().Height(50f).AlignLeft().AlignMiddle().Image(receta.RutaLogoIzquierdo).FitArea();
                            });
                        }
                        else if (tieneTextoIzquierdo)
                        {
                            row.ConstantItem(160f).Column(delegate(ColumnDescriptor c)
                            {
                                // The left text is split on three table separators and empty
                                // pieces are dropped. Each remaining piece is trimmed and centred
                                // as its own line in the banner text colour.
                                foreach (string linea in receta.TextoIzquierdo.Split(new[] { StringTable.GetString645(), StringTable.GetString646(), StringTable.GetString647() }, StringSplitOptions.RemoveEmptyEntries))
                                {
                                    c.Item().AlignCenter().Text(linea.Trim()).FontSize(8f).FontColor(colorTextoBanner);
                                }
                            });
                        }
                        else
                        {
                            // An empty fixed item still reserves 160 points, so the doctor column
                            // does not shift when the left side has nothing to show.
                            row.ConstantItem(160f);
                        }

                        row.RelativeItem(1f).Column(delegate(ColumnDescriptor c)
                        {
                            c.Item().AlignCenter().Text(receta.NombreMedico).FontSize(14f).Bold().FontColor(colorTextoBanner);
                            if (!string.IsNullOrWhiteSpace(receta.Especialidad))
                                c.Item().AlignCenter().Text(receta.Especialidad).FontSize(9f).FontColor(colorTextoBanner);
                            if (!string.IsNullOrWhiteSpace(receta.Cedula))
                                c.Item().AlignCenter().PaddingTop(3f).Text(StringTable.StringAt896() + receta.Cedula).FontSize(7.5f).FontColor(colorTextoBanner);
                            if (!string.IsNullOrWhiteSpace(receta.CedulaEspecialidad))
                                c.Item().AlignCenter().Text(StringTable.StringAt897() + receta.CedulaEspecialidad).FontSize(7.5f).FontColor(colorTextoBanner);
                            if (!string.IsNullOrWhiteSpace(receta.TelefonoMedico))
                                c.Item().AlignCenter().Text(StringTable.StringAt898() + receta.TelefonoMedico).FontSize(7.5f).FontColor(colorTextoBanner);
                            if (!string.IsNullOrWhiteSpace(receta.Universidad))
                                c.Item().AlignCenter().PaddingTop(2f).Text(StringTable.StringAt881() + receta.Universidad).FontSize(7.5f).FontColor(colorTextoBanner);
                        });

                        // The right slot shows the logo, otherwise the institution name, otherwise
                        // nothing. tieneLogo already requires the absence of an institution, so at
                        // most one of the first two branches can apply.
                        if (tieneLogo)
                        {
                            row.ConstantItem(160f).AlignRight().Column(delegate(ColumnDescriptor c)
                            {
                                c.Item().Height(60f).AlignRight().AlignMiddle().Image(rutaLogo).FitArea();
                            });
                        }
                        else if (tieneInstitucion)
                        {
                            row.ConstantItem(160f).AlignCenter().Column(delegate(ColumnDescriptor c)
                            {
                                c.Item().AlignCenter().Text(receta.NombreInstitucion).FontSize(11f).Bold().FontColor(colorTextoBanner);
                            });
                        }
                        else
                        {
                            row.ConstantItem(160f);
                        }
                    });

                    // The content row holds an optional fixed 90-point certifications column, then
                    // the main column with the remaining width.
                    page.Content().Row(row => {
                        if (!string.IsNullOrWhiteSpace(receta.Certificaciones))
                        {
                            // Certifications are split on the same three separators. Pieces are
                            // trimmed at display but not filtered, so a piece of spaces alone
                            // still produces an empty line.
                            string[] certificaciones = receta.Certificaciones.Split(new[] { StringTable.GetString645(), StringTable.GetString646(), StringTable.GetString647() }, StringSplitOptions.RemoveEmptyEntries);
                            row.ConstantItem(90f).Padding(10f).Column(col => {
                                // The column's first item is drawn bold in the banner colour, so
                                // on controlled prescriptions with the colour flag it follows the
                                // controlled colour.
                                col.Item().AlignCenter().Text(StringTable.cr()).FontSize(8f).Bold().FontColor(colorBanner);
                                col.Item().PaddingTop(4f);
                                foreach (string linea in certificaciones)
                                    col.Item().PaddingBottom(4f).AlignCenter().Text(linea.Trim()).FontSize(6.5f).FontColor(Colors.Grey.Darken2);
                            });
                        }

                        row.RelativeItem(1f).Column(delegate(ColumnDescriptor col)
                        {
                            col.Item().Background(Colors.Grey.Lighten4).Padding(14f).Column(delegate(ColumnDescriptor c)
                            {
                                c.Item().Row(delegate(RowDescriptor row2)
                                {
                                    row2.RelativeItem(1f).Text(delegate(TextDescriptor t)
                                    {
                                        // A span-level default of 9 pt covers both the label and
                                        // the name without setting size on each span.
                                        t.DefaultTextStyle((TextStyle k) => k.FontSize(9f));
                                        t.Span(StringTable.StringAt900()).SemiBold();
                                        t.Span(paciente.Nombre + StringTable.GetString682() + paciente.ApellidoPaterno + StringTable.GetString682() + paciente.ApellidoMaterno);
                                    });
                                    row2.ConstantItem(100f).AlignRight().Text(StringTable.StringAt899() + receta.Fecha.ToString(StringTable.GetString654())).FontSize(9f);
                                });
                                // As in the classic style, birth date and stored age are shown
                                // only for controlled prescriptions.
                                if (receta.EsControlada)
                                {
                                    c.Item().PaddingTop(4f).Row(delegate(RowDescriptor row2)
                                    {
                                        row2.RelativeItem(1f).Text(StringTable.GetString653() + paciente.FechaNacimiento.ToString(StringTable.GetString654())).FontSize(8f).FontColor(Colors.Grey.Darken2);
                                        row2.RelativeItem(1f).AlignRight().Text(StringTable.StringAt888() + receta.EdadAlMomento + StringTable.GetString656()).FontSize(8f).FontColor(Colors.Grey.Darken2);
                                    });
                                }
                                if (receta.MostrarSignosVitales)
                                {
                                    c.Item().PaddingTop(4f).Text(delegate(TextDescriptor t)
                                    {
                                        t.DefaultTextStyle((TextStyle k) => k.FontSize(8f).FontColor(Colors.Grey.Darken2));
                                        // hayAnterior records whether a value has already been
                                        // written, so the separator goes only between present
                                        // values. With only height and pressure the line reads
                                        // height, separator, pressure, with no leading separator.
                                        bool hayAnterior = false;
                                        if (!string.IsNullOrWhiteSpace(receta.Peso)) { t.Span(StringTable.StringAt901() + receta.Peso); hayAnterior = true; }
                                        if (!string.IsNullOrWhiteSpace(receta.Talla)) { if (hayAnterior) t.Span(StringTable.StringAt902()); t.Span(StringTable.StringAt903() + receta.Talla); hayAnterior = true; }
                                        if (!string.IsNullOrWhiteSpace(receta.PresionArterial)) { if (hayAnterior) t.Span(StringTable.StringAt902()); t.Span(StringTable.StringAt862() + receta.PresionArterial); }
                                    });
                                }
                            });

                            // The prescription body is padded 20 points on all sides. Sizes scale
                            // with escala; medications use 10.5 × escala, for example 7.35 pt at
                            // 0.70.
                            col.Item().Padding(20f).Column(delegate(ColumnDescriptor c)
                            {
                                if (receta.EsControlada)
                                {
                                    c.Item().Text(StringTable.StringAt872()).FontSize(9f * escala).Bold().FontColor(colorBanner);
                                    c.Item().PaddingTop(2f).Text(receta.Diagnostico).FontColor(colorTexto).FontSize(10f * escala);
                                }
                                if (receta.MostrarLeyendas)
                                    c.Item().PaddingTop(18f * escala).Text(StringTable.StringAt886()).FontSize(14f * escala).Bold().FontColor(colorBanner);
                                this.AddMedicationLines(c, receta.Medicamentos, 10.5f * escala, colorTexto);
                                // The closing heading depends on MostrarLeyendas, like the opening
                                // one, while the indications below always print.
                                if (receta.MostrarLeyendas)
                                    c.Item().PaddingTop(18f * escala).Text(StringTable.De()).FontSize(9f * escala).Bold().FontColor(colorBanner);
                                c.Item().PaddingTop(2f).Text(receta.IndicacionesGenerales).FontColor(colorTexto).FontSize(10f * escala);
                            });
                        });
                    });

                    // The footer rule uses the configured thickness and line colour. Below it, the
                    // left half lists email and social networks whenever present, and the right
                    // half holds institution contact data.
                    page.Footer().Column(delegate(ColumnDescriptor c)
                    {
                        c.Item().LineHorizontal(grosorLinea).LineColor(colorLineas);
                        c.Item().Padding(14f).Row(delegate(RowDescriptor row)
                        {
                            row.RelativeItem(1f).Column(delegate(ColumnDescriptor col)
                            {
                                if (!string.IsNullOrWhiteSpace(receta.CorreoInstitucion))
                                    col.Item().Text(StringTable.StringAt904() + receta.CorreoInstitucion).FontSize(7f).FontColor(Colors.Grey.Darken2);
                                if (!string.IsNullOrWhiteSpace(receta.RedesSocialesInstitucion))
                                    col.Item().Text(StringTable.StringAt905() + receta.RedesSocialesInstitucion).FontSize(7f).FontColor(Colors.Grey.Darken2);
                            });
                            row.RelativeItem(1f).Column(delegate(ColumnDescriptor col)
                            {
                                // Returning early leaves the right half empty, but it still takes
                                // half the row width, so the left half does not widen.
                                if (!mostrarPie) return;

                                if (!string.IsNullOrWhiteSpace(receta.DireccionInstitucion))
                                {
                                    string direccion = receta.DireccionInstitucion.Replace(StringTable.GetString647(), StringTable.GetString682()).Replace(StringTable.GetString646(), StringTable.GetString620());
                                    col.Item().AlignRight().Text(StringTable.StringAt889() + direccion).FontSize(7f).FontColor(Colors.Grey.Darken2);
                                }

                                if (!string.IsNullOrWhiteSpace(receta.TelefonoInstitucion))
                                {
                                    // The same three phone separators are replaced, here with a
                                    // different table string than the classic and simple styles
                                    // use.
                                    string telefono = receta.TelefonoInstitucion.Replace(StringTable.GetString645(), StringTable.StringAt906()).Replace(StringTable.GetString647(), StringTable.StringAt906()).Replace(StringTable.GetString646(), StringTable.StringAt906());
                                    col.Item().AlignRight().Text(t => {
                                        t.DefaultTextStyle((TextStyle k) => k.FontSize(7f).FontColor(Colors.Grey.Darken2));
                                        t.Span(StringTable.StringAt908() + telefono);
                                        if (!string.IsNullOrWhiteSpace(receta.ExtensionInstitucion)) t.Span(StringTable.StringAt895() + receta.ExtensionInstitucion);
                                    });
                                }

                                // The schedule is the last line of the right half and needs no
                                // institution-specific data beyond mostrarPie.
                                if (!string.IsNullOrWhiteSpace(receta.HorarioCitas))
                                    col.Item().AlignRight().Text(StringTable.StringAt907() + receta.HorarioCitas).FontSize(7f).FontColor(Colors.Grey.Darken2);
                            });
                        });
                    });
                });
            }).GeneratePdf(ruta);
        }

        // --- Estilo sencillo ---
        private void GenerateSimplePrescription(Paciente paciente, Receta receta, string rutaLogo, bool mediaCarta, string ruta)
        {
            // The simple style takes no configuration. Text is black in a fixed table font, and
            // margins are 28 points on all sides.
            float escala = this.CalculateScale(receta, mediaCarta);
            bool tieneInstitucion = !string.IsNullOrWhiteSpace(receta.NombreInstitucion);
            bool tieneLogo = !tieneInstitucion && !string.IsNullOrEmpty(rutaLogo) && File.Exists(rutaLogo);
            bool mostrarPie = tieneInstitucion || tieneLogo;
            // The black border is drawn only when the prescription is controlled and its colour
            // flag is set. This differs from the classic style, which borders every controlled
            // prescription.
            bool esControlada = receta.EsControlada && receta.UsarColorControlada;
            Document.Create(delegate(IDocumentContainer container)
            {
                container.Page(delegate(PageDescriptor page)
                {
                    if (mediaCarta) page.Size(PageSizes.Letter.Width, PageSizes.Letter.Height / 2f);
                    else page.Size(PageSizes.Letter);
                    page.Margin(28f);
                    page.DefaultTextStyle((TextStyle s) => s.FontSize(10f).FontFamily(StringTable.GetString623()).FontColor(Colors.Black));
                    if (esControlada) page.Background().Border(1f).BorderColor(Colors.Black);

                    page.Header().Column((ColumnDescriptor col) => {
                        // Fila 1: Datos del médico
                        col.Item().Row(row => {
                            row.RelativeItem(1f).Column(c => {
                                c.Item().Text(receta.NombreMedico).FontSize(14f).Bold();
                                c.Item().Text(t => {
                                    t.DefaultTextStyle((TextStyle k) => k.FontSize(8f).FontColor(Colors.Grey.Darken2));
                                    // primero records whether a span has already been written, so
                                    // the separator precedes the cédula or the phone only when
                                    // something came before it. With only a phone present, no
                                    // separator is written.
                                    bool primero = false;
                                    if (!string.IsNullOrWhiteSpace(receta.Especialidad)) { t.Span(receta.Especialidad ?? StringTable.GetString620()); primero = true; }
                                    if (!string.IsNullOrWhiteSpace(receta.Cedula)) { if (primero) t.Span(StringTable.StringAt909()); t.Span(StringTable.StringAt910() + receta.Cedula); primero = true; }
                                    if (!string.IsNullOrWhiteSpace(receta.TelefonoMedico)) { if (primero) t.Span(StringTable.StringAt909()); t.Span(StringTable.StringAt898() + receta.TelefonoMedico); }
                                });
                            });
                            // The right side shows the institution name in 160 points, otherwise
                            // the logo in a 150 by 60 box, otherwise nothing. In the last case the
                            // doctor column takes the full width.
                            if (tieneInstitucion) {
                                row.ConstantItem(160f).AlignRight().Text(receta.NombreInstitucion).FontSize(8f).FontColor(Colors.Grey.Darken2);
                            } else if (tieneLogo) {
                                row.ConstantItem(150f).AlignRight().Height(60f).Image(rutaLogo).FitArea();
                            }
                        });

                        // A 1-point black rule separates the header from the body on every page.
                        col.Item().PaddingTop(6f).LineHorizontal(1f).LineColor(Colors.Black);
                    });

                    page.Content().PaddingVertical(12f).Column(col => {
                        // Paciente y fecha
                        col.Item().Row(row => {
                            row.RelativeItem(1f).Text(paciente.Nombre + StringTable.GetString682() + paciente.ApellidoPaterno + StringTable.GetString682() + paciente.ApellidoMaterno).Bold();
                            row.ConstantItem(90f).AlignRight().Text(receta.Fecha.ToString(StringTable.GetString654()));
                        });
                        // The birth-date and age row appears only on controlled prescriptions;
                        // here the age is printed without a trailing table suffix.
                        if (receta.EsControlada)
                        {
                            col.Item().Row(row => {
                                row.RelativeItem(1f).Text(StringTable.StringAt912() + paciente.FechaNacimiento.ToString(StringTable.GetString654())).FontSize(8f);
                                row.RelativeItem(1f).AlignRight().Text(StringTable.StringAt888() + receta.EdadAlMomento).FontSize(8f);
                            });
                        }
                        // Vital signs are written inline on one 8-point line, each value present
                        // only when non-blank.
                        if (receta.MostrarSignosVitales)
                        {
                            col.Item().PaddingTop(4f).Text(t => {
                                t.DefaultTextStyle((TextStyle k) => k.FontSize(8f));
                                if (!string.IsNullOrWhiteSpace(receta.Peso)) t.Span(StringTable.StringAt913() + receta.Peso + StringTable.StringAt909());
                                if (!string.IsNullOrWhiteSpace(receta.Talla)) t.Span(StringTable.StringAt914() + receta.Talla + StringTable.StringAt909());
                                if (!string.IsNullOrWhiteSpace(receta.PresionArterial)) t.Span(StringTable.StringAt915() + receta.PresionArterial);
                            });
                        }
                        // The diagnosis is printed with its label on a single scaled line, only
                        // for controlled prescriptions.
                        if (receta.EsControlada)
                            col.Item().PaddingTop(10f * escala).Text(StringTable.StringAt911() + receta.Diagnostico).FontSize(9f * escala);
                        if (receta.MostrarLeyendas)
                            col.Item().PaddingTop(14f * escala).Text(StringTable.StringAt886()).Bold().FontSize(10f * escala);
                        // Passing null as colour leaves medication lines in the page default,
                        // which is black in this style.
                        this.AddMedicationLines(col, receta.Medicamentos, 10f * escala, null);
                        // General indications always print, after a scaled 14-point gap.
                        col.Item().PaddingTop(14f * escala).Text(receta.IndicacionesGenerales).FontSize(9f * escala);
                    });

                    // The black footer rule is always drawn; contact details follow only when
                    // there is an institution or a logo.
                    page.Footer().Column(delegate(ColumnDescriptor c)
                    {
                        c.Item().LineHorizontal(1f).LineColor(Colors.Black);

                        if (mostrarPie)
                        {
                            c.Item().PaddingTop(3f).Text(t => {
                                if (!string.IsNullOrWhiteSpace(receta.DireccionInstitucion))
                                {
                                    string direccion = receta.DireccionInstitucion.Replace(StringTable.GetString647(), StringTable.GetString682()).Replace(StringTable.GetString646(), StringTable.GetString620());
                                    c.Item().PaddingTop(2f).Text(direccion).FontSize(7f).FontColor(Colors.Grey.Darken2);
                                }

                                // Spans share a 7-point grey style: schedule with a trailing
                                // separator, then phone, then an optional extension.
                                t.DefaultTextStyle((TextStyle k) => k.FontSize(7f).FontColor(Colors.Grey.Darken2));
                                if (!string.IsNullOrWhiteSpace(receta.HorarioCitas))
                                    t.Span(receta.HorarioCitas + StringTable.StringAt909());

                                if (!string.IsNullOrWhiteSpace(receta.TelefonoInstitucion))
                                {
                                    string telefono = receta.TelefonoInstitucion.Replace(StringTable.GetString645(), StringTable.StringAt893()).Replace(StringTable.GetString647(), StringTable.StringAt893()).Replace(StringTable.GetString646(), StringTable.StringAt893());
                                    t.Span(StringTable.StringAt916() + telefono);
                                    // The extension is shown only together with a phone.
                                    if (!string.IsNullOrWhiteSpace(receta.ExtensionInstitucion)) t.Span(StringTable.StringAt895() + receta.ExtensionInstitucion);
                                }
                            });
                        }
                    });
                });
            }).GeneratePdf(ruta);
        }

        // --- Ajuste automatico de tamaños ---
        private float CalculateScale(Receta receta, bool mediaCarta)
        {
            // Full letter pages are never scaled; only half-letter output shrinks.
            if (!mediaCarta) return 1f;
            // The three text fields are summed by character count, with null counting as zero.
            // Diagnostico always counts, even though only controlled prescriptions print it.
            int caracteres = (receta.Diagnostico?.Length ?? 0) + (receta.Medicamentos?.Length ?? 0) + (receta.IndicacionesGenerales?.Length ?? 0);
            // The thresholds are strict: 0–250 characters gives 1, 251–400 gives 0.90, 401–600
            // gives 0.80 and anything longer gives 0.70. For example 100 + 250 + 100 = 450 gives
            // 0.80, and exactly 600 still gives 0.80.
            if (caracteres > 600) return 0.70f;
            if (caracteres > 400) return 0.80f;
            if (caracteres > 250) return 0.90f;
            return 1f;
        }

        // --- Helper: lineas de la lista de medicamentos ---
        private void AddMedicationLines(ColumnDescriptor columna, string texto, float tamano, string colorTexto = null)
        {
            // Null or blank text adds nothing, not even the 6-point top gap.
            if (string.IsNullOrWhiteSpace(texto)) return;
            // The text is split on three table separators, each piece is trimmed, and
            // whitespace-only pieces are dropped. The LINQ query is deferred and runs when the
            // foreach inside the column delegate enumerates it.
            var lineas = from x in texto.Split(new[] { StringTable.GetString645(), StringTable.GetString646(), StringTable.GetString647() }, StringSplitOptions.RemoveEmptyEntries)
                         select x.Trim() into x where !string.IsNullOrWhiteSpace(x) select x;
            // The lines form a nested column with a 6-point gap above and 4 points below each
            // line, all left-aligned at the given size.
            columna.Item().PaddingTop(6f).Column(delegate(ColumnDescriptor col)
            {
                foreach (string s in lineas)
                {
                    var txt = col.Item().PaddingBottom(4f).AlignLeft().Text(s).FontSize(tamano);
                    // A colour is applied only when one is given, so callers passing null keep the
                    // inherited text colour.
                    if (!string.IsNullOrWhiteSpace(colorTexto))
                        txt.FontColor(colorTexto);
                }
            });
        }

        // ===========================================================
        // ODONTOGRAMA → PDF (carta), imagenes embebidas + tabla marcas
        // ===========================================================
        public string GenerateOdontogramPdf(Paciente paciente, bool esAdulto, List<OdontogramaParaPdf> odontogramas)
        {
            // Odontogram output goes to the same temp subfolder as every other report.
            string tempDir = Path.Combine(Path.GetTempPath(), StringTable.GetString614());
            Directory.CreateDirectory(tempDir);
            // This name uses the current time in the table format rather than a record date, so
            // each generation within a different formatted time gets its own file.
            string path = Path.Combine(tempDir, StringTable.GetString648() + paciente.Nombre + StringTable.GetString640() + DateTime.Now.ToString(StringTable.GetString641()) + StringTable.GetString642());
            // The accent colour comes from the same table entry that ApplyHighlightBox and
            // ApplyAccentBox use. Titles, rules and table headers therefore always match.
            string color = StringTable.GetString649();

            // Generar PNGs por estado en tempdir
            var pngs = new Dictionary<string, string>();
            // Each odontogram is rendered to a PNG before the document is composed, and its path
            // is stored under item.Tipo. A later item with the same Tipo replaces the earlier
            // entry, and both sections then embed the later image.
            foreach (var item in odontogramas)
            {
                // A new GUID in every file name keeps renders from the same run, or from earlier
                // runs, from overwriting each other.
                string ruta = Path.Combine(tempDir, StringTable.GetString648() + item.Tipo + StringTable.GetString640() + Guid.NewGuid().ToString(StringTable.GetString650()) + StringTable.GetString651());
                // OdontogramRenderer writes the PNG to ruta from the adult or child flag and the
                // marks. The image must exist before its path is embedded below.
                OdontogramRenderer.RenderOdontogram(ruta, esAdulto, item.Marcas);
                pngs[item.Tipo] = ruta;
            }

            string edad;
            // A birth year below 1900, which includes the default DateTime of year 1, is treated
            // as unknown and replaced by a table string instead of an age.
            if (paciente.FechaNacimiento.Year < 1900)
            {
                edad = StringTable.GetString652();
            }
            else
            {
                // The age is the year difference, reduced by one when this year's birthday has not
                // yet come. Take someone born in August when today is in March: the birth date is
                // later than today moved back by that many years, so one year is removed. On the
                // birthday itself the dates are equal and nothing is removed.
                int anios = DateTime.Today.Year - paciente.FechaNacimiento.Year; if (paciente.FechaNacimiento.Date > DateTime.Today.AddYears(-anios)) anios--;
                edad = StringTable.GetString653() + paciente.FechaNacimiento.ToString(StringTable.GetString654()) + StringTable.GetString655() + anios + StringTable.GetString656();
            }

            Document.Create(delegate(IDocumentContainer container)
            {
                container.Page(delegate(PageDescriptor page)
                {
                    // Letter size with 30-point margins leaves a content width of 612 − 60 = 552
                    // points, which the table column widths below rely on.
                    page.Size(PageSizes.Letter);
                    page.Margin(30f);
                    page.DefaultTextStyle((TextStyle s) => s.FontSize(10f).FontFamily(StringTable.StringAt838()));

                    page.Header().Column(delegate(ColumnDescriptor c)
                    {
                        // The title and subtitle sit in the page header, so they repeat on every
                        // page of the report.
                        c.Item().Text(StringTable.StringAt917()).FontSize(18f).Bold().FontColor(color);
                        c.Item().Text(StringTable.StringAt918()).FontSize(8f).Italic().FontColor(Colors.Grey.Darken1);
                        c.Item().PaddingTop(8f).LineHorizontal(2f)
                            .LineColor(color);
                    });

                    page.Content().PaddingVertical(15f).Column(delegate(ColumnDescriptor c)
                    {
                        // Datos del paciente
                        c.Item().Background(Colors.Grey.Lighten4).Padding(8f).Column(delegate(ColumnDescriptor inner)
                        {
                            inner.Item().Text(StringTable.StringAt876() + paciente.Nombre + StringTable.GetString682() + paciente.ApellidoPaterno + StringTable.GetString682() + paciente.ApellidoMaterno).Bold();
                            inner.Item().Text(edad).FontSize(9f);
                            // The adult or child label is chosen from two table strings by
                            // esAdulto, the same flag used for rendering the images.
                            inner.Item().Text(StringTable.StringAt921() + (esAdulto ? StringTable.StringAt923() : StringTable.StringAt922())).FontSize(9f);
                        });

                        // primera puts a page break only between odontograms. The first one shares
                        // the page with the patient box, and each later one starts on a new page.
                        bool primera = true;
                        foreach (var item in odontogramas)
                        {
                            if (!primera) c.Item().PageBreak();
                            primera = false;

                            c.Item().PaddingTop(14f).Text(delegate(TextDescriptor t) {
                                // Tipo is lowercased with ToLower, which uses the current culture,
                                // before being appended to the title.
                                t.Span(StringTable.StringAt924() + item.Tipo.ToLower()).Bold().FontSize(13f).FontColor(color);
                                // The record date is printed only when it has a value, using the
                                // same table format as the clinical-history date.
                                if (item.Fecha.HasValue) t.Span(StringTable.StringAt925() + item.Fecha.Value.ToString(StringTable.StringAt878())).FontSize(9f).FontColor(Colors.Grey.Darken1);
                            });

                            // Imagen del odontograma embebida
                            c.Item().PaddingTop(8f).Image(pngs[item.Tipo]).FitWidth();

                            // Tabla de marcas
                            var marcas = item.Marcas.OrderBy(m => m.Pieza).ThenBy(m => (m.Cara != StringTable.GetString622()) ? 1 : 0).ToList();
                            // The marks list just above is sorted by tooth number; within a tooth,
                            // marks whose Cara equals one table string come first. OrderBy and
                            // ThenBy are stable, so remaining ties keep their input order.
                            c.Item().PaddingTop(12f).Text(StringTable.StringAt919()).Bold().FontColor(color);

                            // When there are no marks, a table text is printed instead of an empty
                            // table with only headers.
                            if (marcas.Count == 0)
                            {
                                c.Item().Text(StringTable.StringAt920());
                            }
                            else
                            {
                                // Two fixed columns of 60 and 130 points leave 552 − 190 = 362
                                // points for the state column.
                                c.Item().PaddingTop(4f).Table(table =>
                                {
                                    table.ColumnsDefinition(cols =>
                                    {
                                        cols.ConstantColumn(60f);
                                        cols.ConstantColumn(130f);
                                        cols.RelativeColumn(1f);
                                    });

                                    // Header cells use ApplyHighlightBox for a coloured background
                                    // with white bold text. QuestPDF repeats a table header when
                                    // the table continues on the next page.
                                    table.Header(header =>
                                    {
                                        header.Cell().Element(ApplyHighlightBox).Text(StringTable.Dn()).FontColor(Colors.White).Bold();
                                        header.Cell().Element(ApplyHighlightBox).Text(StringTable.StringAt842()).FontColor(Colors.White).Bold();
                                        header.Cell().Element(ApplyHighlightBox).Text(StringTable.DL()).FontColor(Colors.White).Bold();
                                    });

                                    foreach (var m in marcas)
                                    {
                                        table.Cell().Element(ApplyUnderlinedHeader).Text(m.Pieza.ToString());
                                        // The face label is resolved from both the face code and
                                        // the tooth number through CatalogoOdontograma.NombreCara.
                                        table.Cell().Element(ApplyUnderlinedHeader).Text(CatalogoOdontograma.NombreCara(m.Cara, m.Pieza));
                                        // When the catalogue lookup returns null, or an entry
                                        // without a name, the raw state code is printed instead.
                                        table.Cell().Element(ApplyUnderlinedHeader).Text(CatalogoOdontograma.Buscar(m.Estado)?.Nombre ?? m.Estado);
                                    }
                                });
                            }

                            // Observations are appended under the table only when non-blank.
                            if (!string.IsNullOrWhiteSpace(item.Observaciones))
                            {
                                c.Item().PaddingTop(10f).Text(delegate(TextDescriptor t) { t.Span(StringTable.StringAt926()).Bold(); t.Span(item.Observaciones); });
                            }
                        }

                        // A single 250-point signature line closes the content after all
                        // odontograms, so it appears once at the end of the report.
                        c.Item().PaddingTop(50f).AlignCenter().Width(250f).LineHorizontal(1f)
                            .LineColor(Colors.Grey.Darken2);
                        c.Item().AlignCenter().Text(StringTable.StringAt875()).FontSize(9f);
                    });

                    // The footer prints a current-page and total-pages pair on every page, between
                    // table strings.
                    page.Footer().AlignCenter().Text(delegate(TextDescriptor t)
                    {
                        t.DefaultTextStyle((TextStyle s) => s.FontSize(8f).FontColor(Colors.Grey.Darken1));
                        t.Span(StringTable.StringAt843()); t.CurrentPageNumber(); t.Span(StringTable.StringAt844()); t.TotalPages();
                    });
                });
            }).GeneratePdf(path);

            // Limpiar PNGs temporales
            foreach (var png in pngs.Values)
            {
                // The PNGs are deleted only after GeneratePdf returns; if generation throws, this
                // loop is not reached and the files remain. A failed delete is ignored, so the
                // loop continues and the PDF path is still returned.
                try { File.Delete(png); } catch { /* no critico */ }
            }
            // The path returned points at the PDF only; the temporary images are not part of the
            // result.
            return path;
        }

        // ===========================================================
        // PRESUPUESTO → PDF (carta), desglose + abonos + saldo
        // ===========================================================
        public string GenerateBudgetPdf(Paciente paciente, Presupuesto presupuesto, List<PresupuestoDetalle> detalles, List<Abono> abonos, ConfiguracionConsultorio config)
        {
            string tempDir = Path.Combine(Path.GetTempPath(), StringTable.GetString614());
            Directory.CreateDirectory(tempDir);
            // Budget files follow the same naming pattern with their own table prefix and the
            // current time.
            string path = Path.Combine(tempDir, StringTable.GetString657() + paciente.Nombre + StringTable.GetString640() + DateTime.Now.ToString(StringTable.GetString641()) + StringTable.GetString642());

            string color = StringTable.GetString649();
            // The total is the sum of line prices and pagado the sum of payments; empty lists give
            // 0. saldo is negative when payments exceed the total.
            decimal total = detalles.Sum(d => d.Precio);
            decimal pagado = abonos.Sum(ab => ab.Monto);
            decimal saldo = total - pagado;
            // Unlike the prescriptions, the budget takes its logo from the configuration, and an
            // institution name does not suppress it.
            bool tieneLogo = !string.IsNullOrWhiteSpace(config.RutaLogo) && File.Exists(config.RutaLogo);
            // The institution phone is preferred. When it is blank, the doctor's phone is used,
            // and when that is null too, a table string takes its place.
            string telefono = string.IsNullOrWhiteSpace(config.TelefonoInstitucion)
                ? (config.TelefonoMedico ?? StringTable.GetString620())
                : config.TelefonoInstitucion;

            Document.Create(delegate(IDocumentContainer container)
            {
                container.Page(delegate(PageDescriptor page)
                {
                    page.Size(PageSizes.Letter);
                    page.Margin(30f);
                    page.DefaultTextStyle((TextStyle s) => s.FontSize(10f).FontFamily(StringTable.StringAt838()));

                    page.Header().Column(delegate(ColumnDescriptor c)
                    {
                        c.Item().Row(delegate(RowDescriptor hdr)
                        {
                            if (tieneLogo)
                            {
                                // The logo fills an 80 by 60 box with FitArea, keeping its
                                // proportions.
                                hdr.ConstantItem(80f).Height(60f).Image(config.RutaLogo).FitArea();
                            }
                            // The 10-point left padding is added only when a logo precedes the
                            // doctor block; without a logo the block starts at the margin.
                            hdr.RelativeItem(1f).PaddingLeft(tieneLogo ? 10 : 0).Column(delegate(ColumnDescriptor mc)
                            {
                                mc.Item().Text(config.NombreMedico ?? StringTable.GetString620()).FontSize(14f).Bold().FontColor(color);
                                if (!string.IsNullOrWhiteSpace(config.Especialidad)) mc.Item().Text(config.Especialidad).FontSize(9f);
                                if (!string.IsNullOrWhiteSpace(config.Cedula)) mc.Item().Text(StringTable.StringAt882() + config.Cedula).FontSize(9f);
                                if (!string.IsNullOrWhiteSpace(config.NombreInstitucion)) mc.Item().Text(config.NombreInstitucion).FontSize(9f);
                                if (!string.IsNullOrWhiteSpace(config.DireccionInstitucion)) mc.Item().Text(config.DireccionInstitucion).FontSize(9f);
                                if (!string.IsNullOrWhiteSpace(telefono)) mc.Item().Text(StringTable.StringAt898() + telefono).FontSize(9f);
                            });
                            // A fixed 150-point block on the right holds the document title, the
                            // budget Id formatted with a table format, and FechaTexto.
                            hdr.ConstantItem(150f).Column(delegate(ColumnDescriptor mc)
                            {
                                mc.Item().AlignRight().Text(StringTable.StringAt928()).FontSize(16f).Bold().FontColor(color);
                                mc.Item().AlignRight().Text(StringTable.StringAt929() + presupuesto.Id.ToString(StringTable.StringAt930())).FontSize(9f);
                                mc.Item().AlignRight().Text(StringTable.StringAt899() + presupuesto.FechaTexto).FontSize(9f);
                            });
                        });
                        c.Item().PaddingTop(8f).LineHorizontal(2f)
                            .LineColor(color);
                    });

                    page.Content().PaddingVertical(15f).Column(delegate(ColumnDescriptor c)
                    {
                        c.Item().Background(Colors.Grey.Lighten4).Padding(8f).Text(delegate(TextDescriptor t)
                        {
                            t.Span(StringTable.StringAt876()).Bold();
                            t.Span(paciente.Nombre + StringTable.GetString682() + paciente.ApellidoPaterno + StringTable.GetString682() + paciente.ApellidoMaterno);
                        });

                        // The five columns are fixed at 25, 55, 60 and 85 points, with one
                        // relative column. Out of the 552-point content width, 552 − 225 = 327
                        // points go to the treatment column.
                        c.Item().PaddingTop(12f).Table(delegate(TableDescriptor table)
                        {
                            table.ColumnsDefinition(delegate(TableColumnsDefinitionDescriptor cols)
                            {
                                cols.ConstantColumn(25f);
                                cols.ConstantColumn(55f);
                                cols.RelativeColumn(1f);
                                cols.ConstantColumn(60f);
                                cols.ConstantColumn(85f);
                            });

                            table.Header(delegate(TableCellDescriptor header)
                            {
                                header.Cell().Element(ApplyAccentBox).Text(StringTable.StringAt846()).FontColor(Colors.White).Bold();
                                header.Cell().Element(ApplyAccentBox).Text(StringTable.Dn()).FontColor(Colors.White).Bold();
                                header.Cell().Element(ApplyAccentBox).Text(StringTable.DO()).FontColor(Colors.White).Bold();
                                header.Cell().Element(ApplyAccentBox).AlignCenter().Text(StringTable.Do()).FontColor(Colors.White).Bold();
                                header.Cell().Element(ApplyAccentBox).AlignRight().Text(StringTable.Cg()).FontColor(Colors.White).Bold();
                            });

                            // idx numbers the rows from 1 in the order of the detalles list; that
                            // order is not changed here.
                            int idx = 1;
                            foreach (var det in detalles)
                            {
                                table.Cell().Element(ApplyUnderlinedCell).Text($"{idx}");
                                table.Cell().Element(ApplyUnderlinedCell).Text(det.PiezaTexto);
                                table.Cell().Element(ApplyUnderlinedCell).Text(det.Tratamiento);
                                // A done treatment shows one table string; any other row shows a
                                // different table string.
                                table.Cell().Element(ApplyUnderlinedCell).AlignCenter().Text(det.Realizado ? StringTable.StringAt933() : StringTable.GetString620());
                                // The price cell prints the model's preformatted PrecioTexto,
                                // while the totals below are computed from the numeric Precio and
                                // formatted separately.
                                table.Cell().Element(ApplyUnderlinedCell).AlignRight().Text(det.PrecioTexto);
                                idx++;
                            }
                        });

                        // The totals block is 230 points wide and aligned right. Each value takes
                        // a fixed 110 points, leaving 120 for the label.
                        c.Item().PaddingTop(10f).AlignRight().Width(230f).Column(totales =>
                        {
                            // FilaTotal adds one row to the captured totales column. Highlighted
                            // rows make both cells bold and draw the value in the accent colour.
                            void FilaTotal(string etiqueta, string valor, bool destacar)
                            {
                                totales.Item().PaddingVertical(2f).Row(r =>
                                {
                                    if (destacar)
                                    {
                                        r.RelativeItem(1f).Text(etiqueta).Bold();
                                        r.ConstantItem(110f).AlignRight().Text(valor).Bold().FontColor(color);
                                        return;
                                    }
                                    r.RelativeItem(1f).Text(etiqueta);
                                    r.ConstantItem(110f).AlignRight().Text(valor);
                                });
                            }

                            // The total row is always printed, as a table prefix followed by the
                            // amount in a table number format.
                            FilaTotal(StringTable.Dl(), StringTable.StringAt934() + total.ToString(StringTable.StringAt935()), true);
                            // Paid and balance rows appear only when pagado is above zero. Say
                            // total 1000 and paid 1200: saldo is −200, so the label switches to
                            // the other table string and Math.Abs prints 200.
                            if (pagado > 0m)
                            {
                                FilaTotal(StringTable.DM(), StringTable.StringAt934() + pagado.ToString(StringTable.StringAt935()), false);
                                FilaTotal(saldo >= 0m ? StringTable.StringAt937() : StringTable.StringAt936(), StringTable.StringAt934() + Math.Abs(saldo).ToString(StringTable.StringAt935()), true);
                            }
                        });

                        // The payments table with date, payment form and amount is added only when
                        // at least one payment exists.
                        if (abonos.Count > 0)
                        {
                            c.Item().PaddingTop(15f).Text(StringTable.StringAt931()).Bold().FontColor(color);
                            c.Item().PaddingTop(4f).Table(table =>
                            {
                                table.ColumnsDefinition(cols =>
                                {
                                    cols.ConstantColumn(90f);
                                    cols.RelativeColumn(1f);
                                    cols.ConstantColumn(85f);
                                });
                                table.Header(hdr =>
                                {
                                    hdr.Cell().Element(ApplyAccentBox).Text(StringTable.cN()).FontColor(Colors.White).Bold();
                                    hdr.Cell().Element(ApplyAccentBox).Text(StringTable.StringAt847()).FontColor(Colors.White).Bold();
                                    hdr.Cell().Element(ApplyAccentBox).AlignRight().Text(StringTable.Dp()).FontColor(Colors.White).Bold();
                                });
                                foreach (var ab in abonos)
                                {
                                    table.Cell().Element(ApplyUnderlinedCell).Text(ab.FechaTexto);
                                    table.Cell().Element(ApplyUnderlinedCell).Text(ab.FormaPago);
                                    table.Cell().Element(ApplyUnderlinedCell).AlignRight().Text(ab.MontoTexto);
                                }
                            });
                        }

                        // Budget notes are appended with a bold label only when non-blank.
                        if (!string.IsNullOrWhiteSpace(presupuesto.Notas))
                        {
                            c.Item().PaddingTop(15f).Text(delegate(TextDescriptor t) { t.Span(StringTable.StringAt938()).Bold(); t.Span(presupuesto.Notas); });
                        }

                        // A fixed small italic table text always follows the figures.
                        c.Item().PaddingTop(10f).Text(StringTable.StringAt932()).FontSize(8f).Italic().FontColor(Colors.Grey.Darken1);

                        // Two signature columns of equal weight are separated by a fixed 40-point
                        // gap, each with an indented line above its label.
                        c.Item().PaddingTop(50f).Row(firmas => {
                            firmas.RelativeItem(1f).Column(delegate(ColumnDescriptor a)
                            {
                                a.Item().PaddingHorizontal(20f).LineHorizontal(1f)
                                    .LineColor(Colors.Grey.Darken2);
                                a.Item().AlignCenter().Text(StringTable.StringAt848()).FontSize(9f);
                            });
                            firmas.ConstantItem(40f);
                            firmas.RelativeItem(1f).Column(delegate(ColumnDescriptor a)
                            {
                                a.Item().PaddingHorizontal(20f).LineHorizontal(1f)
                                    .LineColor(Colors.Grey.Darken2);
                                a.Item().AlignCenter().Text(StringTable.StringAt849()).FontSize(9f);
                            });
                        });
                    });

                    // Page numbering follows the same pattern as the odontogram footer.
                    page.Footer().AlignCenter().Text(delegate(TextDescriptor t)
                    {
                        t.DefaultTextStyle((TextStyle s) => s.FontSize(8f).FontColor(Colors.Grey.Darken1));
                        t.Span(StringTable.StringAt843()); t.CurrentPageNumber(); t.Span(StringTable.StringAt844()); t.TotalPages();
                    });
                });
            }).GeneratePdf(path);

            return path;
        }

        // ===========================================================
        // NOTAS DE EVOLUCIÓN → PDF (carta)
        // ===========================================================
        public string GenerateProgressNotesPdf(Paciente paciente, List<NotaEvolucion> notas, string responsable)
        {
            string tempDir = Path.Combine(Path.GetTempPath(), StringTable.GetString614());
            Directory.CreateDirectory(tempDir);
            // Progress-note files follow the shared naming pattern with their own table prefix.
            string path = Path.Combine(tempDir, StringTable.GetString658() + paciente.Nombre + StringTable.GetString640() + DateTime.Now.ToString(StringTable.GetString641()) + StringTable.GetString642());
            string color = StringTable.GetString649();

            Document.Create(delegate(IDocumentContainer container)
            {
                container.Page(delegate(PageDescriptor page)
                {
                    page.Size(PageSizes.Letter);
                    page.Margin(30f);
                    page.DefaultTextStyle((TextStyle s) => s.FontSize(10f).FontFamily(StringTable.StringAt838()));

                    page.Header().Column(delegate(ColumnDescriptor c)
                    {
                        c.Item().Text(StringTable.StringAt939()).FontSize(18f).Bold().FontColor(color);
                        c.Item().Text(StringTable.StringAt918()).FontSize(8f).Italic().FontColor(Colors.Grey.Darken1);
                        c.Item().PaddingTop(8f).LineHorizontal(2f)
                            .LineColor(color);
                    });

                    page.Content().PaddingVertical(15f).Column(delegate(ColumnDescriptor c)
                    {
                        // Datos del paciente
                        c.Item().Background(Colors.Grey.Lighten4).Padding(8f).Column(delegate(ColumnDescriptor inner)
                        {
                            inner.Item().Text(StringTable.StringAt876() + paciente.Nombre + StringTable.GetString682() + paciente.ApellidoPaterno + StringTable.GetString682() + paciente.ApellidoMaterno).Bold();
                            // The responsable argument is printed as given; a null value leaves
                            // the label with nothing after it.
                            inner.Item().Text(StringTable.StringAt940() + responsable).FontSize(9f);
                            // The note count comes straight from the list passed in, so it matches
                            // the boxes drawn below.
                            inner.Item().Text(StringTable.StringAt941() + notas.Count).FontSize(9f);
                        });

                        // Each note becomes one bordered, padded box, in list order.
                        foreach (var nota in notas)
                        {
                            c.Item().PaddingTop(10f).Border(1f).BorderColor(Colors.Grey.Lighten1).Padding(8f).Column(col =>
                            {
                                col.Item().Text(t =>
                                {
                                    // The note date leads in bold accent colour. Teeth and blood
                                    // pressure are appended on the same line only when present.
                                    t.Span(nota.Fecha.ToString(StringTable.GetString654())).Bold().FontColor(color);
                                    if (!string.IsNullOrWhiteSpace(nota.PiezasDentales)) t.Span(StringTable.StringAt943() + nota.PiezasDentales);
                                    if (!string.IsNullOrWhiteSpace(nota.TensionArterial)) t.Span(StringTable.StringAt944() + nota.TensionArterial);
                                });

                                // Seccion is declared inside the note's lambda so it captures that
                                // note's column. It drops blank sections entirely, leaving no
                                // empty labels.
                                void Seccion(string titulo, string contenido)
                                {
                                    if (string.IsNullOrWhiteSpace(contenido)) return;
                                    col.Item().PaddingTop(4f).Text(t2 => { t2.Span(titulo + StringTable.StringAt945()).Bold(); t2.Span(contenido); });
                                }

                                Seccion(StringTable.Dc(), nota.Procedimiento);
                                Seccion(StringTable.DD(), nota.Anestesia);
                                Seccion(StringTable.DE(), nota.Observaciones);
                                Seccion(StringTable.De(), nota.Indicaciones);
                                // The next appointment is formatted and shown only when it has a
                                // value.
                                if (nota.ProximaCita.HasValue) Seccion(StringTable.StringAt942(), nota.ProximaCita.Value.ToString(StringTable.GetString654()));
                            });
                        }

                        // One signature line closes the list after every note.
                        c.Item().PaddingTop(50f).AlignCenter().Width(250f).LineHorizontal(1f)
                            .LineColor(Colors.Grey.Darken2);
                        c.Item().AlignCenter().Text(StringTable.StringAt875()).FontSize(9f);
                    });

                    page.Footer().AlignCenter().Text(delegate(TextDescriptor t)
                    {
                        t.DefaultTextStyle((TextStyle s) => s.FontSize(8f).FontColor(Colors.Grey.Darken1));
                        t.Span(StringTable.StringAt843()); t.CurrentPageNumber(); t.Span(StringTable.StringAt844()); t.TotalPages();
                    });
                });
            }).GeneratePdf(path);

            return path;
        }

        // ===========================================================
        // EXPEDIENTE CLÍNICO → PDF (Resumen de Historia Clínica)
        // ===========================================================
        public string GenerateClinicalHistoryPdf(Paciente paciente, HistoriaClinica historia)
        {
            string tempDir = Path.Combine(Path.GetTempPath(), StringTable.GetString614());
            Directory.CreateDirectory(tempDir);
            // Clinical-history files use their own table prefix in the shared naming pattern.
            string path = Path.Combine(tempDir, StringTable.GetString659() + paciente.Nombre + StringTable.GetString640() + DateTime.Now.ToString(StringTable.GetString641()) + StringTable.GetString642());
            string color = StringTable.GetString649();

            string edad;
            // The age logic here is the same as in GenerateOdontogramPdf; both copies need to stay
            // in step if either changes.
            if (paciente.FechaNacimiento.Year < 1900)
            {
                edad = StringTable.GetString652();
            }
            else
            {
                int anios = DateTime.Today.Year - paciente.FechaNacimiento.Year;
                if (paciente.FechaNacimiento.Date > DateTime.Today.AddYears(-anios)) anios--;
                edad = StringTable.GetString653() + paciente.FechaNacimiento.ToString(StringTable.GetString654()) + StringTable.GetString655() + anios + StringTable.GetString656();
            }

            Document.Create(delegate(IDocumentContainer container)
            {
                container.Page(delegate(PageDescriptor page)
                {
                    page.Size(PageSizes.Letter);
                    page.Margin(30f);
                    page.DefaultTextStyle((TextStyle s) => s.FontSize(10f).FontFamily(StringTable.StringAt838()));

                    page.Header().Column(delegate(ColumnDescriptor c)
                    {
                        c.Item().Text(StringTable.StringAt851()).FontSize(18f).Bold().FontColor(color);
                        c.Item().Text(StringTable.StringAt852()).FontSize(8f).Italic().FontColor(Colors.Grey.Darken1);
                        c.Item().PaddingTop(8f).LineHorizontal(2f)
                            .LineColor(color);
                    });

                    page.Content().PaddingVertical(15f).Column(delegate(ColumnDescriptor c)
                    {
                        // Datos del paciente
                        c.Item().Background(Colors.Grey.Lighten4).Padding(8f).Column(delegate(ColumnDescriptor inner)
                        {
                            inner.Item().Text(StringTable.StringAt876() + paciente.Nombre + StringTable.GetString682() + paciente.ApellidoPaterno + StringTable.GetString682() + paciente.ApellidoMaterno).Bold();
                            inner.Item().Text(edad).FontSize(9f);
                            // The update date uses the same table format as the odontogram record
                            // date.
                            inner.Item().Text(StringTable.StringAt877() + historia.FechaActualizacion.ToString(StringTable.StringAt878())).FontSize(9f);
                        });

                        // Seccion de alertas
                        c.Item().PaddingTop(12f).Border(1f).BorderColor(Colors.Red.Medium)
                            .Background(Colors.Red.Lighten5).Padding(6f).Column(col =>
                            {
                                // The allergy alert box is always shown in red. A blank allergy
                                // field prints a table fallback string instead of being hidden.
                                col.Item().Text(StringTable.StringAt879()).Bold().FontColor(Colors.Red.Darken2);
                                col.Item().Text(string.IsNullOrWhiteSpace(historia.Alergias) ? StringTable.StringAt880() : historia.Alergias);
                            });

                        // SeccionClinica always prints its title and substitutes a fallback string
                        // for blank content. This differs from Seccion in the progress notes,
                        // which drops blank sections.
                        void SeccionClinica(string titulo, string contenido)
                        {
                            c.Item().PaddingTop(12f).Text(titulo).Bold().FontColor(color);
                            c.Item().Text(string.IsNullOrWhiteSpace(contenido) ? StringTable.StringAt880() : contenido);
                        }

                        SeccionClinica(StringTable.StringAt853(), historia.MotivoConsulta);
                        SeccionClinica(StringTable.StringAt854(), historia.MedicamentosActuales);
                        SeccionClinica(StringTable.StringAt855(), historia.AntecedentesHeredoFamiliares);
                        SeccionClinica(StringTable.StringAt856(), historia.AntecedentesPersonalesPatologicos);
                        SeccionClinica(StringTable.StringAt857(), historia.AntecedentesPersonalesNoPatologicos);
                        SeccionClinica(StringTable.StringAt858(), historia.AntecedentesOdontologicos);
                        SeccionClinica(StringTable.StringAt859(), historia.HabitosBucales);
                        SeccionClinica(StringTable.StringAt860(), historia.PadecimientoActual);

                        // Signos vitales
                        c.Item().PaddingTop(12f).Text(StringTable.StringAt861()).Bold().FontColor(color);
                        // Vital-sign values are concatenated between table labels with no blank
                        // checks, so an empty value leaves its label with nothing after it.
                        c.Item().Text(StringTable.StringAt862() + historia.TensionArterial + StringTable.StringAt863() + historia.FrecuenciaCardiaca + StringTable.StringAt864() + historia.FrecuenciaRespiratoria);
                        c.Item().Text(StringTable.StringAt865() + historia.Temperatura + StringTable.StringAt866() + historia.Peso + StringTable.StringAt867() + historia.Talla);

                        SeccionClinica(StringTable.StringAt868(), historia.ExploracionExtraoral);
                        SeccionClinica(StringTable.StringAt869(), historia.ExploracionIntraoral);
                        // An explicit guard omits the physical-examination notes section entirely
                        // when blank, instead of printing it with the fallback text.
                        if (!string.IsNullOrWhiteSpace(historia.ExploracionFisicaNotas)) SeccionClinica(StringTable.StringAt870(), historia.ExploracionFisicaNotas);
                        SeccionClinica(StringTable.StringAt871(), historia.ResultadosEstudios);
                        SeccionClinica(StringTable.StringAt872(), historia.Diagnosticos);
                        SeccionClinica(StringTable.StringAt873(), historia.Pronostico);
                        SeccionClinica(StringTable.StringAt874(), historia.PlanTratamiento);

                        c.Item().PaddingTop(50f).AlignCenter().Width(250f).LineHorizontal(1f)
                            .LineColor(Colors.Grey.Darken2);
                        c.Item().AlignCenter().Text(StringTable.StringAt875()).FontSize(9f);
                    });

                    // This footer is a fixed table string without page numbers, unlike the other
                    // reports.
                    page.Footer().AlignCenter().Text(StringTable.StringAt850()).FontSize(8f).FontColor(Colors.Grey.Darken1);
                });
            }).GeneratePdf(path);

            return path;
        }

        // ===========================================================
        // HELPERS DE ESTILOS DE TABLA
        // ===========================================================
        internal static IContainer ApplyHighlightBox(IContainer container)
        {
            // Passed to Element() for odontogram table headers. The background uses the same table
            // colour as each report's accent, with 4 points of padding on each side.
            return container.Background(StringTable.GetString649()).PaddingVertical(4f).PaddingHorizontal(4f);
        }

        internal static IContainer ApplyUnderlinedHeader(IContainer container)
        {
            // Used for odontogram table rows: a light grey bottom border with 3 points of vertical
            // padding.
            return container.BorderBottom(1f).BorderColor(Colors.Grey.Lighten2).PaddingVertical(3f).PaddingHorizontal(4f);
        }

        internal static IContainer ApplyAccentBox(IContainer container)
        {
            // Used for budget and payment table headers. It has the same background as
            // ApplyHighlightBox but 5 points of vertical padding instead of 4.
            return container.Background(StringTable.GetString649()).PaddingVertical(5f).PaddingHorizontal(4f);
        }

        internal static IContainer ApplyUnderlinedCell(IContainer container)
        {
            // Used for budget and payment rows: a light grey bottom border with 4 points of
            // vertical padding, one more than ApplyUnderlinedHeader.
            return container.BorderBottom(1f).BorderColor(Colors.Grey.Lighten2).PaddingVertical(4f).PaddingHorizontal(4f);
        }
    }
}
