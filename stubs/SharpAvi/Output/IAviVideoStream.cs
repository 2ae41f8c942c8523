// Stand-in for SharpAvi.Output.IAviVideoStream (SharpAvi is not served): a video stream of an AVI file.
using System.Threading.Tasks;

namespace SharpAvi.Output
{
    public interface IAviVideoStream
    {
        string Name { get; set; }

        /// <summary>Writes one frame: 32-bit BGRA pixels, rows top to bottom.</summary>
        Task WriteFrameAsync(bool isKeyFrame, byte[] frameData, int startIndex, int count);
    }
}
