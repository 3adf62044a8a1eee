using SkiaSharp;

namespace Clinic.Support;

/// <summary>
/// Image changes that the PDF reports need before they embed a picture.
/// </summary>
public static class ImageTransformer
{
    /// <summary>
    /// Returns the image as PNG bytes with the alpha of every pixel scaled by opacity (0 to 1), so
    /// the banner prescription's watermark shows faintly behind the text.
    /// </summary>
    public static byte[] ApplyOpacity(byte[] image, float opacity)
    {
        using var codec = SKCodec.Create(new SKMemoryStream(image));
        var info = codec.Info.WithColorType(SKColorType.Rgba8888).WithAlphaType(SKAlphaType.Unpremul);
        using var bitmap = SKBitmap.Decode(codec, info);
        var pixels = bitmap.GetPixelSpan();
        for (int i = 3; i < pixels.Length; i += 4)
        {
            pixels[i] = (byte)Math.Round(pixels[i] * opacity);
        }
        using var data = bitmap.Encode(SKEncodedImageFormat.Png, 100);
        return data.ToArray();
    }
}
