/*
 * Builds a QR code image for a URL at error-correction level Q and encodes it to PNG bytes once.
 */
using Microsoft.Maui.Controls;
using QRCoder;

namespace App.Client.Maui.Services;

/// <summary>Renders PNG bytes via QRCoder.</summary>
public static class MobileQrRenderer
{
    public static ImageSource FromUrl(string url, int pixelsPerModule = 8)
    {
        using var generator = new QRCodeGenerator();
        using var data = generator.CreateQrCode(url, QRCodeGenerator.ECCLevel.Q);
        var pngBytes = new PngByteQRCode(data);
        var bytes = pngBytes.GetGraphic(pixelsPerModule);

        // Each time the image is read, the factory opens a new stream over the same bytes, so the
        // image can load more than once.
        return ImageSource.FromStream(() => new MemoryStream(bytes));
    }
}
