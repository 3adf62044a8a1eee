/*
 * Renders odontogram images to temporary PNG files and counts pixels of exact colours to check
 * what was drawn. Render writes the file, decodes it into a bitmap and deletes the file. Pixels
 * counts exact matches of one colour across the whole bitmap. The class joins the Catalogo
 * collection because drawing reads the shared state catalogue. A last test checks
 * ImageTransformer.ApplyOpacity on an in-memory PNG.
 */
using AdministracionConsultorio.Models;
using Clinic.Support;
using SkiaSharp;
using Xunit;

namespace AdministracionConsultorio.Tests;

[Collection("Catalogo")]
public class PdfImageTests
{
    /// <summary>
    /// Pixels matches these exactly, so they must be the very colours drawn for CARIES and AUSENTE.
    /// </summary>
    private const string ColorCaries = "#D32F2F";
    private const string ColorAusente = "#1E63C6";

    private static SKBitmap Render(bool esAdulto, params MarcaOdontograma[] marcas)
    {
        // A GUID in the name keeps tests running in parallel from writing the same file.
        string path = Path.Combine(Path.GetTempPath(), $"odontograma_{Guid.NewGuid():N}.png");
        try
        {
            OdontogramRenderer.RenderOdontogram(path, esAdulto, marcas.ToList());
            return SKBitmap.Decode(path);
        }
        finally
        {
            // The file is deleted in finally, after decoding, so no image is left behind even if
            // rendering throws.
            File.Delete(path);
        }
    }

    private static int Pixels(SKBitmap bitmap, string hex)
    {
        var color = SKColor.Parse(hex);
        int count = 0;
        for (int y = 0; y < bitmap.Height; y++)
            for (int x = 0; x < bitmap.Width; x++)
                if (bitmap.GetPixel(x, y) == color) count++;
        return count;
    }

    private static MarcaOdontograma Marca(int pieza, string cara, string estado) => new() { Pieza = pieza, Cara = cara, Estado = estado };

    [Fact]
    public void MarkedFaceIsFilledWithItsStateColour()
    {
        using var sinMarcas = Render(true);
        using var conCaries = Render(true, Marca(11, "O", "CARIES"));

        Assert.Equal(0, Pixels(sinMarcas, ColorCaries));
        // A threshold above 100 asks for a filled area rather than a few stray pixels.
        Assert.True(Pixels(conCaries, ColorCaries) > 100);
    }

    [Fact]
    public void MarkOfAStateMissingFromTheCatalogueLeavesTheFaceWhite()
    {
        using var sinMarcas = Render(true);
        using var desconocido = Render(true, Marca(11, "O", "NO_EXISTE"));

        // Identical bytes mean an unknown state code draws nothing at all, not even a default
        // colour.
        Assert.Equal(sinMarcas.Bytes, desconocido.Bytes);
    }

    [Fact]
    public void WholeToothStateIsDrawnAsItsSymbolAndPaintsNoFace()
    {
        using var ausente = Render(true, Marca(11, CatalogoOdontograma.CaraDienteCompleto, "AUSENTE"));
        using var resinaEnCaras = Render(true, new[] { "O", "M", "D", "V", "L" }.Select(c => Marca(11, c, "RESINA")).ToArray());

        // AUSENTE and RESINA share their colour: the cross shows it as thin strokes, while the
        // filled faces of the same tooth show much more of it.
        int cruz = Pixels(ausente, ColorAusente);
        Assert.True(cruz > 0);
        Assert.True(cruz * 2 < Pixels(resinaEnCaras, ColorAusente));
    }

    [Fact]
    public void EsAdultoPicksTheDentition()
    {
        var cariesEnTemporal = Marca(55, "O", "CARIES");
        using var permanente = Render(true, cariesEnTemporal);
        using var temporal = Render(false, cariesEnTemporal);

        // The adult image is wider yet shows no caries colour, while the primary dentition shows
        // the mark on 55.
        Assert.True(permanente.Width > temporal.Width);
        Assert.Equal(0, Pixels(permanente, ColorCaries));
        Assert.True(Pixels(temporal, ColorCaries) > 0);
    }

    [Fact]
    public void ApplyOpacityScalesTheAlphaAndKeepsTheColour()
    {
        var info = new SKImageInfo(2, 2, SKColorType.Rgba8888, SKAlphaType.Unpremul);
        using var original = new SKBitmap(info);
        // Unpremultiplied alpha 200 at opacity 0.5 should become alpha 100, while the colour stays
        // 200, 100, 50.
        original.Erase(new SKColor(200, 100, 50, 200));
        using var png = original.Encode(SKEncodedImageFormat.Png, 100);

        byte[] resultado = ImageTransformer.ApplyOpacity(png.ToArray(), 0.5f);

        using var codec = SKCodec.Create(new SKMemoryStream(resultado));
        Assert.Equal(SKEncodedImageFormat.Png, codec.EncodedFormat);
        // Decoding as unpremultiplied Rgba8888 keeps the colour channels from being scaled by
        // alpha, so they compare directly.
        using var bitmap = SKBitmap.Decode(codec, codec.Info.WithColorType(SKColorType.Rgba8888).WithAlphaType(SKAlphaType.Unpremul));
        Assert.Equal(new SKColor(200, 100, 50, 100), bitmap.GetPixel(1, 1));
    }
}
