/*
 * Lists the two QR decoders a recognizer can choose between.
 */
namespace Bingo.Recognizer.Qr
{
    public enum DecoderProvider
    {
        Zbar,
        Zxing
    }
}
