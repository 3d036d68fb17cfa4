/*
 * Reads an image file, decodes a QR code from it with the decoder named in the first argument, and
 * prints the result; any failure is printed rather than rethrown.
 */
using System;
using System.Drawing;
using Bingo.Recognizer.Qr;

namespace Bingo.Cli.Recognizer
{
    class Program
    {
        static void Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.WriteLine("Usage:\nBingo.Cli.Recognizer {zbar|zxing} file");
                return;
            }

            try
            {
                // The image loads before the decoder name is checked, so a bad path is reported
                // even when the name is wrong.
                var image = new Bitmap(args[1]);
                var recognizer = new QrCodeBallRecognizer();

                switch (args[0])
                {
                    case "zbar":
                        recognizer.Decoder = DecoderProvider.Zbar;
                        break;
                    case "zxing":
                        recognizer.Decoder = DecoderProvider.Zxing;
                        break;
                    default:
                        // Caught below, so an unknown name is printed rather than ending the
                        // process.
                        throw new InvalidOperationException("Decoder should be 'zxing' or 'zbar'");
                }

                var code = recognizer.GetCode(image);
                // Null and empty results both count as no code found.
                Console.WriteLine(string.IsNullOrEmpty(code) ? "NOT FOUND" : code);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }
    }
}
