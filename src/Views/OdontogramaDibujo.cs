/*
 * Builds WinUI shapes that draw a dental state on a tooth diagram: four trapezoids and a central
 * square for the faces, plus a whole-tooth symbol on an overlay Canvas. CrearDienteMuestra stacks
 * a face canvas and a symbol canvas in one Grid. CrearMuestra returns a colored swatch, a letter
 * or a small symbol canvas, depending on the state. Colors come from Brocha, whose cache is a
 * static dictionary shared by every call and keyed by the exact hex string received.
 */
using System;
using System.Collections.Generic;
using Microsoft.UI;
using Microsoft.UI.Text;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Shapes;
using AdministracionConsultorio.Models;
using Windows.Foundation;

namespace AdministracionConsultorio.Views;

// Dibuja visualmente un estado dental (color + simbolo): cinco poligonos para las
// caras del diente y una figura completa (circulo, aspa, linea, recuadro o letra)
// para el diente entero.
public static class OdontogramaDibujo
{
    private static readonly string[] Posiciones = new[] { "Arriba", "Abajo", "Izquierda", "Derecha", "Centro" };
    /// <summary>
    /// Keyed by the raw argument, so "#1E90FF" and "1E90FF" are cached as two separate brushes of
    /// the same color.
    /// </summary>
    private static readonly Dictionary<string, SolidColorBrush> _brochas = new();

    public static SolidColorBrush Brocha(string hex)
    {
        // A null hex makes the dictionary lookup throw ArgumentNullException before any parsing
        // happens.
        if (_brochas.TryGetValue(hex, out var b)) return b;
        var limpio = hex.TrimStart('#');
        // Any length other than six after trimming falls back to opaque black, e.g. "#FFF" becomes
        // "000000". Six characters that are not hex still reach Convert.ToByte, which throws
        // FormatException.
        if (limpio.Length != 6) limpio = "000000";
        // Each pair is read as base-16, e.g. "#1E90FF" gives r=30, g=144, b=255, with alpha fixed
        // at 255.
        var r = Convert.ToByte(limpio.Substring(0, 2), 16);
        var g = Convert.ToByte(limpio.Substring(2, 2), 16);
        var bb = Convert.ToByte(limpio.Substring(4, 2), 16);
        b = new SolidColorBrush(ColorHelper.FromArgb(255, r, g, bb));
        _brochas[hex] = b;
        return b;
    }

    // Puntos (en un cuadro de tam x tam) del poligono que corresponde a la posicion.
    public static PointCollection PuntosDe(string posicion, double tam, double interior)
    {
        var e = tam;
        var i = interior;
        // i2 mirrors the inner margin from the far edge. With tam=40 and interior=12.8, Arriba is
        // (0,0),(40,0),(27.2,12.8),(12.8,12.8). Any unknown position, not only "Centro", falls to
        // the inner square.
        var i2 = tam - interior;
        IEnumerable<(double x, double y)> puntos = posicion switch
        {
            "Arriba" => new[] { (0d, 0d), (e, 0d), (i2, i), (i, i) },
            "Abajo" => new[] { (0d, e), (e, e), (i2, i2), (i, i2) },
            "Izquierda" => new[] { (0d, 0d), (i, i), (i, i2), (0d, e) },
            "Derecha" => new[] { (e, 0d), (e, e), (i2, i2), (i2, i) },
            _ => new[] { (i, i), (i2, i), (i2, i2), (i, i2) },
        };
        var pc = new PointCollection();
        foreach (var (x, y) in puntos)
        {
            pc.Add(new Point(x, y));
        }
        return pc;
    }

    // Figura completa del diente: circulo, aspa, linea, recuadro o letra del estado.
    public static void DibujarSimbolo(Canvas capa, EstadoDental estado, double tam, double grosor)
    {
        var pincel = Brocha(estado.ColorHex);
        switch (estado.Simbolo)
        {
            case "CIRCULO":
                {
                    // The circle is 1.16×tam wide and shifted by -0.08×tam, so it stays centred
                    // and overshoots each edge by 8%. With tam=40 it is 46.4 wide at -3.2.
                    var circulo = new Ellipse { Width = tam * 1.16, Height = tam * 1.16, Stroke = pincel, StrokeThickness = grosor * 0.85 };
                    Canvas.SetLeft(circulo, -tam * 0.08);
                    Canvas.SetTop(circulo, -tam * 0.08);
                    capa.Children.Add(circulo);
                    break;
                }
            case "CRUZ":
                {
                    // The two diagonals stay 5% inside the corners, so the round caps do not spill
                    // past the square.
                    capa.Children.Add(Linea(tam * 0.05, tam * 0.05, tam * 0.95, tam * 0.95, pincel, grosor));
                    capa.Children.Add(Linea(tam * 0.95, tam * 0.05, tam * 0.05, tam * 0.95, pincel, grosor));
                    break;
                }
            case "LINEA_V":
                // The vertical line overshoots top and bottom by 10% of tam, and the horizontal
                // one below overshoots by 17% on each side.
                capa.Children.Add(Linea(tam / 2, -tam * 0.1, tam / 2, tam * 1.1, pincel, grosor));
                break;
            case "LINEA_H":
                capa.Children.Add(Linea(-tam * 0.17, tam / 2, tam * 1.17, tam / 2, pincel, grosor));
                break;
            case "RECUADRO":
                {
                    var cuadro = new Rectangle { Width = tam * 1.16, Height = tam * 1.16, Stroke = pincel, StrokeThickness = grosor * 0.85 };
                    Canvas.SetLeft(cuadro, -tam * 0.08);
                    Canvas.SetTop(cuadro, -tam * 0.08);
                    capa.Children.Add(cuadro);
                    break;
                }
            case "TEXTO":
                {
                    // Blank text shows "?", and otherwise at most three trimmed characters are
                    // kept.
                    var texto = string.IsNullOrWhiteSpace(estado.Texto) ? "?" : estado.Texto.Trim();
                    if (texto.Length > 3) texto = texto[..3];
                    // The font shrinks as letters are added, so the text still fits in width tam.
                    // With tam=40, "AB" gets 40×0.46=18.4.
                    var proporcion = texto.Length switch { 1 => 0.64, 2 => 0.46, _ => 0.34 };
                    var fuente = tam * proporcion;
                    var tb = new TextBlock
                    {
                        Text = texto,
                        FontSize = fuente,
                        FontWeight = FontWeights.Bold,
                        Foreground = pincel,
                        Width = tam,
                        TextAlignment = TextAlignment.Center,
                    };
                    // Centres the text vertically by taking the line height as about 1.33× the
                    // font size. For tam=40 and font 18.4: (40-24.47)/2≈7.76. Left is never set,
                    // so the block starts at 0 and centres horizontally within Width=tam.
                    Canvas.SetTop(tb, (tam - fuente * 1.33) / 2);
                    capa.Children.Add(tb);
                    break;
                }
        }
    }

    // Muestra del simbolo en un tamano fijo (leyenda de colores y cuadro de previsualizacion).
    public static UIElement CrearMuestra(EstadoDental estado, double t = 16)
    {
        // Face-only states have no figure, so the sample is just a square filled with their color.
        if (!estado.EsDeDienteCompleto)
        {
            return new Border
            {
                Width = t,
                Height = t,
                CornerRadius = new CornerRadius(2),
                Background = Brocha(estado.ColorHex),
                BorderBrush = new SolidColorBrush(Colors.Gray),
                BorderThickness = new Thickness(1),
                VerticalAlignment = VerticalAlignment.Center,
            };
        }
        if (estado.Simbolo == "TEXTO")
        {
            // Un estado de diente completo con letra: la muestra es la propia letra.
            var texto = string.IsNullOrWhiteSpace(estado.Texto) ? "?" : estado.Texto.Trim();
            // The letter sample uses a fixed size of 13, not t, and keeps the same three-character
            // cap as DibujarSimbolo.
            return new TextBlock
            {
                Text = texto.Length > 3 ? texto[..3] : texto,
                FontSize = 13,
                FontWeight = FontWeights.Bold,
                Foreground = Brocha(estado.ColorHex),
                MinWidth = 20,
                TextAlignment = TextAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center,
            };
        }
        var capa = new Canvas { Width = t, Height = t, VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(2, 0, 2, 0) };
        // Uses stroke 2 here, against 3 in CrearDienteMuestra, so symbols read at swatch size.
        DibujarSimbolo(capa, estado, t, 2);
        return capa;
    }

    // Diente completo tam x tam: 5 poligonos de las caras + figura encima.
    // La cara Centro usa el color del estado si no es de diente completo; las demas, blancas.
    public static FrameworkElement CrearDienteMuestra(EstadoDental estado, double tam)
    {
        var capaCara = new Canvas { Width = tam, Height = tam };
        foreach (var posicion in Posiciones)
        {
            // A face-only state tints only the centre face, while whole-tooth states leave all
            // five faces white.
            var tono = !estado.EsDeDienteCompleto && posicion == "Centro"
                ? Brocha(estado.ColorHex)
                : new SolidColorBrush(Colors.White);
            capaCara.Children.Add(new Polygon
            {
                Points = PuntosDe(posicion, tam, tam * 0.32),
                Stroke = new SolidColorBrush(Colors.Gray),
                StrokeThickness = 1,
                Fill = tono,
            });
        }
        var capaFigura = new Canvas { Width = tam, Height = tam };
        if (estado.EsDeDienteCompleto)
        {
            DibujarSimbolo(capaFigura, estado, tam, 3);
        }
        var grilla = new Grid
        {
            Width = tam,
            Height = tam,
            HorizontalAlignment = HorizontalAlignment.Center,
            VerticalAlignment = VerticalAlignment.Center,
        };
        // Child order sets drawing order, so the figure canvas, added second, paints over the
        // faces.
        grilla.Children.Add(capaCara);
        grilla.Children.Add(capaFigura);
        return grilla;
    }

    private static Microsoft.UI.Xaml.Shapes.Line Linea(double x1, double y1, double x2, double y2, Brush color, double grosor)
    {
        var l = new Microsoft.UI.Xaml.Shapes.Line { X1 = x1, Y1 = y1, X2 = x2, Y2 = y2, Stroke = color, StrokeThickness = grosor };
        // Round caps soften the ends of the cross and of the single lines.
        l.StrokeStartLineCap = PenLineCap.Round;
        l.StrokeEndLineCap = PenLineCap.Round;
        return l;
    }
}
