/*
 * Reads a QR code's text from a bitmap, either in process with ZXing or through the external
 * zbarimg program, chosen by the Decoder property.
 */
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using ZXing;

namespace Bingo.Recognizer.Qr
{
    public class QrCodeBallRecognizer
    {
        /// <summary>
        /// Defaults to Zbar, the enum's zero value, so zbarimg runs unless this is changed.
        /// </summary>
        public DecoderProvider Decoder { get; set; }

        public string GetCode(Bitmap image)
        {
            if (Decoder == DecoderProvider.Zxing)
            {
                // Gives null when ZXing finds no code.
                return new BarcodeReader().Decode(image)?.Text;
            }

            // zbarimg reads only files, so the image goes through a temporary one.
            var file = Path.GetTempFileName();
            try
            {
                image.Save(file, ImageFormat.Png);
                var info = new ProcessStartInfo("zbarimg", "--nodbus --quiet --raw \"" + file + "\"")
                {
                    RedirectStandardOutput = true,
                    UseShellExecute = false
                };
                using (var zbar = Process.Start(info))
                {
                    // Reading all output before waiting keeps a full pipe from stalling zbarimg.
                    var output = zbar.StandardOutput.ReadToEnd();
                    zbar.WaitForExit();
                    return output.TrimEnd('\n');
                }
            }
            finally
            {
                // Runs even when saving or launching zbarimg throws.
                File.Delete(file);
            }
        }
    }
}
