using AdministracionConsultorio.Models;
using SkiaSharp;

namespace Clinic.Support;

/// <summary>
/// Draws an odontogram as a PNG for the PDF report, laid out like OdontogramaPage shows it: the
/// upper and lower rows of CatalogoOdontograma, each tooth with its number and its five faces,
/// and the whole-tooth states drawn over it as OdontogramaDibujo.DibujarSimbolo draws them.
/// </summary>
public static class OdontogramRenderer
{
    private const float Tam = 44;
    private const float Interior = 14;
    private const float Celda = 48;
    private const float Espacio = 7;
    private const float Etiqueta = 18;
    private const float Divisor = 22;
    private const float Margen = 16;
    private const float Grosor = 3;
    // The chart is drawn at twice its size on screen so it stays sharp in the PDF.
    private const float Escala = 2;

    private static readonly string[] Posiciones = { "Arriba", "Abajo", "Izquierda", "Derecha", "Centro" };
    private static readonly SKColor Gris = new(0x80, 0x80, 0x80);
    private static readonly SKColor GrisClaro = new(0xD3, 0xD3, 0xD3);

    public static void RenderOdontogram(string path, bool esAdulto, List<MarcaOdontograma> marcas)
    {
        var superior = esAdulto ? CatalogoOdontograma.PermanentesSuperior : CatalogoOdontograma.TemporalesSuperior;
        var inferior = esAdulto ? CatalogoOdontograma.PermanentesInferior : CatalogoOdontograma.TemporalesInferior;
        float ancho = 2 * Margen + superior.Length * (Celda + Espacio) + Divisor;
        float alto = 2 * Margen + 2 * (Etiqueta + Tam) + 45;

        using var surface = SKSurface.Create(new SKImageInfo((int)(ancho * Escala), (int)(alto * Escala)));
        var canvas = surface.Canvas;
        canvas.Clear(SKColors.White);
        canvas.Scale(Escala);

        DibujarFila(canvas, superior, Margen, true, marcas);
        // The line between the arches, with 22 points above and below it as on screen.
        float separador = Margen + Etiqueta + Tam + 22;
        using (var paint = new SKPaint { Color = GrisClaro })
            canvas.DrawRect(Margen, separador, ancho - 2 * Margen, 1, paint);
        DibujarFila(canvas, inferior, separador + 23, false, marcas);

        using var image = surface.Snapshot();
        using var data = image.Encode(SKEncodedImageFormat.Png, 100);
        File.WriteAllBytes(path, data.ToArray());
    }

    private static void DibujarFila(SKCanvas canvas, int[] piezas, float arriba, bool esSuperior, List<MarcaOdontograma> marcas)
    {
        float x = Margen;
        int mitad = piezas.Length / 2;
        using var font = new SKFont(SKTypeface.Default, 12);
        using var etiqueta = new SKPaint { Color = Gris, IsAntialias = true };
        using var divisor = new SKPaint { Color = GrisClaro };
        for (int i = 0; i < piezas.Length; i++)
        {
            if (i == mitad)
            {
                canvas.DrawRect(x + 10, arriba, 2, Etiqueta + Tam, divisor);
                x += Divisor + Espacio;
            }
            float dienteY = esSuperior ? arriba + Etiqueta : arriba;
            float textoY = esSuperior ? arriba + 12 : arriba + Tam + Etiqueta;
            canvas.DrawText(piezas[i].ToString(), x + Celda / 2, textoY, SKTextAlign.Center, font, etiqueta);
            DibujarDiente(canvas, piezas[i], x + (Celda - Tam) / 2, dienteY, marcas);
            x += Celda + Espacio;
        }
    }

    private static void DibujarDiente(SKCanvas canvas, int pieza, float x, float y, List<MarcaOdontograma> marcas)
    {
        canvas.Save();
        canvas.Translate(x, y);
        using var borde = new SKPaint { Color = Gris, Style = SKPaintStyle.Stroke, StrokeWidth = 1, IsAntialias = true };
        foreach (var posicion in Posiciones)
        {
            // As on screen: the face at this position holds the last state marked on it, and a
            // face with no mark, or with a state the catalogue no longer has, stays white.
            var cara = CatalogoOdontograma.CaraEnPosicion(pieza, posicion);
            var marca = marcas.LastOrDefault(m => m.Pieza == pieza && m.Cara == cara);
            var estado = marca == null ? null : CatalogoOdontograma.Buscar(marca.Estado);
            using var relleno = new SKPaint { Color = estado == null ? SKColors.White : Color(estado.ColorHex), IsAntialias = true };
            using var poligono = Poligono(posicion);
            canvas.DrawPath(poligono, relleno);
            canvas.DrawPath(poligono, borde);
        }

        var codigos = marcas.Where(m => m.Pieza == pieza && m.Cara == CatalogoOdontograma.CaraDienteCompleto).Select(m => m.Estado).Distinct();
        foreach (var codigo in codigos)
        {
            if (CatalogoOdontograma.Buscar(codigo) is { } estado) DibujarSimbolo(canvas, estado);
        }
        canvas.Restore();
    }

    /// <summary>The same four trapezoids around a central square as OdontogramaPage.PuntosDe.</summary>
    private static SKPath Poligono(string posicion)
    {
        float p = Tam, i = Interior, m = Tam - Interior;
        SKPoint[] puntos = posicion switch
        {
            "Arriba" => [new(0, 0), new(p, 0), new(m, i), new(i, i)],
            "Abajo" => [new(0, p), new(p, p), new(m, m), new(i, m)],
            "Izquierda" => [new(0, 0), new(i, i), new(i, m), new(0, p)],
            "Derecha" => [new(p, 0), new(p, p), new(m, m), new(m, i)],
            _ => [new(i, i), new(m, i), new(m, m), new(i, m)],
        };
        var path = new SKPath();
        path.AddPoly(puntos, true);
        return path;
    }

    /// <summary>The figure of a whole-tooth state, with OdontogramaDibujo.DibujarSimbolo's sizes.</summary>
    private static void DibujarSimbolo(SKCanvas canvas, EstadoDental estado)
    {
        const float t = Tam;
        using var pincel = new SKPaint { Color = Color(estado.ColorHex), Style = SKPaintStyle.Stroke, StrokeWidth = Grosor, StrokeCap = SKStrokeCap.Round, IsAntialias = true };
        // The outlined figures overhang the tooth by 8% on each side; the stroke lies inside them.
        float borde = Grosor * 0.85f;
        var caja = SKRect.Create(-t * 0.08f + borde / 2, -t * 0.08f + borde / 2, t * 1.16f - borde, t * 1.16f - borde);
        switch (estado.Simbolo)
        {
            case SimbolosDiente.Circulo:
                pincel.StrokeWidth = borde;
                canvas.DrawOval(caja, pincel);
                break;
            case SimbolosDiente.Cruz:
                canvas.DrawLine(t * 0.05f, t * 0.05f, t * 0.95f, t * 0.95f, pincel);
                canvas.DrawLine(t * 0.95f, t * 0.05f, t * 0.05f, t * 0.95f, pincel);
                break;
            case SimbolosDiente.LineaVertical:
                canvas.DrawLine(t / 2, -t * 0.1f, t / 2, t * 1.1f, pincel);
                break;
            case SimbolosDiente.LineaHorizontal:
                canvas.DrawLine(-t * 0.17f, t / 2, t * 1.17f, t / 2, pincel);
                break;
            case SimbolosDiente.Recuadro:
                pincel.StrokeWidth = borde;
                canvas.DrawRect(caja, pincel);
                break;
            case SimbolosDiente.Texto:
                {
                    var texto = string.IsNullOrWhiteSpace(estado.Texto) ? "?" : estado.Texto.Trim();
                    if (texto.Length > 3) texto = texto[..3];
                    var proporcion = texto.Length switch { 1 => 0.64f, 2 => 0.46f, _ => 0.34f };
                    using var tipo = SKTypeface.FromFamilyName(null, SKFontStyle.Bold) ?? SKTypeface.Default;
                    using var font = new SKFont(tipo, t * proporcion);
                    pincel.Style = SKPaintStyle.Fill;
                    // The baseline sits so that capital letters are centred in the tooth.
                    canvas.DrawText(texto, t / 2, (t + font.Size * 0.7f) / 2, SKTextAlign.Center, font, pincel);
                    break;
                }
        }
    }

    /// <summary>A "#RRGGBB" colour; anything else is black, as OdontogramaDibujo.Brocha does.</summary>
    private static SKColor Color(string hex) =>
        hex.TrimStart('#').Length == 6 && SKColor.TryParse(hex, out var color) ? color : SKColors.Black;
}
