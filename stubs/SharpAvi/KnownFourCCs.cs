// Stand-in for SharpAvi.KnownFourCCs (SharpAvi is not served): the codec codes the callers choose from.
namespace SharpAvi
{
    public static class KnownFourCCs
    {
        public static class Codecs
        {
            public static readonly FourCC Uncompressed = new FourCC(0);

            public static readonly FourCC MotionJpeg = new FourCC("MJPG");

            public static readonly FourCC MicrosoftMpeg4V2 = new FourCC("MP42");
        }
    }
}
