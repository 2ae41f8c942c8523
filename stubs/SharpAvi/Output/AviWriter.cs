// Stand-in for SharpAvi.Output.AviWriter (SharpAvi is not served): writes one video stream to an AVI (RIFF) file with an idx1 index.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using SharpAvi.Codecs;

namespace SharpAvi.Output
{
    /// <summary>
    /// Unlike SharpAvi's AviWriter, which takes several video and audio streams and writes OpenDML
    /// (AVI 2.0) indexes, this stub holds one video stream. It writes a single RIFF chunk with
    /// 32-bit sizes and offsets, and idx1 is its only index.
    /// </summary>
    public class AviWriter : IDisposable
    {
        private const uint KeyFrameFlag = 0x10;

        private readonly FileStream _file;
        private readonly BinaryWriter _out;
        private readonly List<uint[]> _index = new List<uint[]>();
        private readonly object _sync = new object();
        private VideoStream _stream;
        private bool _headerWritten;
        private bool _closed;
        private long _riffSizePos, _totalFramesPos, _lengthPos, _moviSizePos, _moviStart;

        public AviWriter(string fileName)
        {
            _file = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
            _out = new BinaryWriter(_file, Encoding.ASCII);
        }

        public decimal FramesPerSecond { get; set; } = 1;

        public bool EmitIndex1 { get; set; }

        public IAviVideoStream AddUncompressedVideoStream(int width, int height)
        {
            return AddStream(new UncompressedFrameEncoder(width, height));
        }

        public IAviVideoStream AddMotionJpegVideoStream(int width, int height, int quality = 70)
        {
            return AddStream(new MotionJpegFrameEncoder(width, height, quality));
        }

        /// <summary>MPEG-4 needs a Video for Windows codec, and none is installed here.</summary>
        public IAviVideoStream AddMpeg4VideoStream(int width, int height, double fps, int quality = 70, FourCC? codec = null, bool forceSingleThreadedAccess = false)
        {
            throw new InvalidOperationException("No MPEG-4 video codec is installed; use an uncompressed or Motion JPEG stream.");
        }

        private IAviVideoStream AddStream(FrameEncoder encoder)
        {
            lock (_sync)
            {
                if (_stream != null || _headerWritten)
                {
                    throw new InvalidOperationException("This writer holds a single video stream, added before the first frame.");
                }
                _stream = new VideoStream(this, encoder);
                return _stream;
            }
        }

        private void WriteFrame(VideoStream stream, bool isKeyFrame, byte[] data)
        {
            lock (_sync)
            {
                if (_closed)
                {
                    throw new ObjectDisposedException(nameof(AviWriter));
                }
                if (!_headerWritten)
                {
                    WriteHeader();
                }
                long chunkPos = _file.Position;
                WriteChunk("00dc", data);
                _index.Add(new[] { isKeyFrame ? KeyFrameFlag : 0u, (uint)(chunkPos - _moviStart), (uint)data.Length });
            }
        }

        private void WriteHeader()
        {
            FrameEncoder encoder = _stream?.Encoder ?? new UncompressedFrameEncoder(0, 0);
            uint scale = 1000;
            uint rate = (uint)Math.Round(FramesPerSecond * scale);

            WriteFourCC("RIFF");
            _riffSizePos = _file.Position;
            _out.Write(0u);
            WriteFourCC("AVI ");

            long hdrl = BeginList("hdrl");
            WriteFourCC("avih");
            _out.Write(56u);
            _out.Write(rate == 0 ? 0u : (uint)(1000000.0 * scale / rate));
            _out.Write(0u);
            _out.Write(0u);
            _out.Write(EmitIndex1 ? 0x10u : 0u);
            _totalFramesPos = _file.Position;
            _out.Write(0u);
            _out.Write(0u);
            _out.Write(_stream == null ? 0u : 1u);
            _out.Write((uint)encoder.MaxFrameSize);
            _out.Write((uint)encoder.Width);
            _out.Write((uint)encoder.Height);
            for (int i = 0; i < 4; i++)
            {
                _out.Write(0u);
            }

            if (_stream != null)
            {
                long strl = BeginList("strl");
                WriteFourCC("strh");
                _out.Write(56u);
                WriteFourCC("vids");
                _out.Write(encoder.Codec.Value);
                _out.Write(0u);
                _out.Write((ushort)0);
                _out.Write((ushort)0);
                _out.Write(0u);
                _out.Write(scale);
                _out.Write(rate);
                _out.Write(0u);
                _lengthPos = _file.Position;
                _out.Write(0u);
                _out.Write((uint)encoder.MaxFrameSize);
                _out.Write(uint.MaxValue);
                _out.Write(0u);
                _out.Write((short)0);
                _out.Write((short)0);
                _out.Write((short)encoder.Width);
                _out.Write((short)encoder.Height);

                WriteFourCC("strf");
                _out.Write(40u);
                _out.Write(40u);
                _out.Write(encoder.Width);
                _out.Write(encoder.Height);
                _out.Write((short)1);
                _out.Write(encoder.BitsPerPixel);
                _out.Write(encoder.Codec.Value);
                _out.Write((uint)encoder.MaxFrameSize);
                _out.Write(0);
                _out.Write(0);
                _out.Write(0u);
                _out.Write(0u);

                if (!string.IsNullOrEmpty(_stream.Name))
                {
                    WriteChunk("strn", Encoding.ASCII.GetBytes(_stream.Name + "\0"));
                }
                EndList(strl);
            }
            EndList(hdrl);

            WriteFourCC("LIST");
            _moviSizePos = _file.Position;
            _out.Write(0u);
            _moviStart = _file.Position;
            WriteFourCC("movi");
            _headerWritten = true;
        }

        public void Close()
        {
            lock (_sync)
            {
                if (_closed)
                {
                    return;
                }
                if (!_headerWritten)
                {
                    WriteHeader();
                }
                long moviEnd = _file.Position;
                // With EmitIndex1 false this stub writes no index at all. SharpAvi still writes
                // its OpenDML index in that case and uses EmitIndex1 only to add idx1.
                if (EmitIndex1)
                {
                    WriteFourCC("idx1");
                    _out.Write((uint)(_index.Count * 16));
                    foreach (uint[] entry in _index)
                    {
                        WriteFourCC("00dc");
                        _out.Write(entry[0]);
                        _out.Write(entry[1]);
                        _out.Write(entry[2]);
                    }
                }
                long end = _file.Position;
                Patch(_riffSizePos, (uint)(end - 8));
                Patch(_moviSizePos, (uint)(moviEnd - _moviStart));
                Patch(_totalFramesPos, (uint)_index.Count);
                if (_stream != null)
                {
                    Patch(_lengthPos, (uint)_index.Count);
                }
                _out.Flush();
                _file.Dispose();
                _closed = true;
            }
        }

        public void Dispose()
        {
            Close();
        }

        private void Patch(long position, uint value)
        {
            _file.Position = position;
            _out.Write(value);
            _file.Seek(0, SeekOrigin.End);
        }

        private long BeginList(string type)
        {
            WriteFourCC("LIST");
            long sizePos = _file.Position;
            _out.Write(0u);
            WriteFourCC(type);
            return sizePos;
        }

        private void EndList(long sizePos)
        {
            long end = _file.Position;
            _file.Position = sizePos;
            _out.Write((uint)(end - sizePos - 4));
            _file.Position = end;
        }

        private void WriteChunk(string id, byte[] data)
        {
            WriteFourCC(id);
            _out.Write((uint)data.Length);
            _out.Write(data);
            if (data.Length % 2 == 1)
            {
                _out.Write((byte)0);
            }
        }

        private void WriteFourCC(string id)
        {
            _out.Write(Encoding.ASCII.GetBytes(id));
        }

        private sealed class VideoStream : IAviVideoStream
        {
            private readonly AviWriter _writer;

            public VideoStream(AviWriter writer, FrameEncoder encoder)
            {
                _writer = writer;
                Encoder = encoder;
            }

            public FrameEncoder Encoder { get; }

            public string Name { get; set; }

            /// <summary>Encodes and writes the frame before returning, so the caller may reuse its buffer at once.</summary>
            public Task WriteFrameAsync(bool isKeyFrame, byte[] frameData, int startIndex, int count)
            {
                try
                {
                    _writer.WriteFrame(this, isKeyFrame, Encoder.Encode(frameData, startIndex, count));
                    return Task.FromResult(true);
                }
                catch (Exception ex)
                {
                    var failed = new TaskCompletionSource<bool>();
                    failed.SetException(ex);
                    return failed.Task;
                }
            }
        }
    }
}
