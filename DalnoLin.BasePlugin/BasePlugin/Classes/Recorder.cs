/*
 * Records a fixed screen rectangle to an AVI file using SharpAvi. The constructor opens the
 * writer, picks the codec and creates the stream, but does not start capturing. Start launches a
 * background thread that copies the screen into one reused buffer and writes it asynchronously at
 * 25 frames per second. Pause toggles a flag the loop checks each pass. Stop signals the thread,
 * waits for it to end, then closes the file; Dispose only calls Stop.
 */
using SharpAvi;
using SharpAvi.Codecs;
using SharpAvi.Output;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace DalnoLin.BasePlugin.Classes
{
    internal class Recorder : IDisposable
    {
        /// <summary>
        /// 宽度
        /// </summary>
        private readonly int screenWidth;
        /// <summary>
        /// 高度
        /// </summary>
        private readonly int screenHeight;
      

        private readonly int screenLeft;
       

        private readonly int screenTop;
       
        private readonly AviWriter writer;
        
        private readonly IAviVideoStream videoStream;

        private readonly Thread screenThread;
       
        private bool isRecording = false;

        private bool isStopped = false;

        /// <summary>
        /// Stop signals this event; RecordScreen waits on it, so the same wait serves as the sleep
        /// between frames and as the stop signal.
        /// </summary>
        private readonly ManualResetEvent stopThread = new ManualResetEvent(false);
       
        private readonly AutoResetEvent videoFrameWritten = new AutoResetEvent(false);

        /// <summary>
        /// codeC selects the codec: 0 is uncompressed, 1 is Motion JPEG, and any other value is
        /// MPEG-4 V2. quality is used only by the two compressed codecs.
        /// </summary>
        public Recorder(string fileName, int codeC, int quality, int width, int height, int left, int top)
        {
            screenWidth = width;
            screenHeight = height;
            screenLeft = left;
            screenTop = top;
         

            // The 25 fps setting also drives the capture schedule in RecordScreen; EmitIndex1
            // makes the writer include the idx1 index.
            writer = new AviWriter(fileName)
            {
                FramesPerSecond = 25,
                EmitIndex1 = true,
            };
            FourCC codec;
            switch (codeC)
            {
                case 0:
                    codec = KnownFourCCs.Codecs.Uncompressed;
                    break;
                case 1:
                    codec = KnownFourCCs.Codecs.MotionJpeg;
                    break;
                default:
                    codec = KnownFourCCs.Codecs.MicrosoftMpeg4V2;
                    break;
            }
            //设置压缩编码
         
            videoStream = CreateVideoStream(codec, quality);

            videoStream.Name = "Screencast";
          
            // The thread is only created here; Start runs it. As a background thread, it does not
            // keep the process alive.
            Thread screenThread = new Thread(RecordScreen);
            screenThread.Name = typeof(Recorder).Name + ".RecordScreen";
            screenThread.IsBackground = true;
            this.screenThread = screenThread;
           
            videoFrameWritten.Set();            
        }

        IAviVideoStream CreateVideoStream(FourCC codec,int quality)
        {
            
            if (codec == KnownFourCCs.Codecs.Uncompressed)
            {
                return  writer.AddUncompressedVideoStream(screenWidth, screenHeight);
            }
            else if (codec == KnownFourCCs.Codecs.MotionJpeg)
            {
                return  writer.AddMotionJpegVideoStream(screenWidth, screenHeight, quality);
            }
            else
            {

                // forceSingleThreadedAccess keeps all encoder calls on a single thread.
                return  writer.AddMpeg4VideoStream(screenWidth, screenHeight, (double)writer.FramesPerSecond, quality: quality, codec: codec, forceSingleThreadedAccess: true);
            }
        }

        public void Stop()
        {
            // Repeated calls, including the one from Dispose, do nothing.
            if (isStopped) return;
            isStopped = true;
            stopThread.Set();
            // Joining lets the loop finish its last pending write before the writer is closed. If
            // Start was never called, the thread is not alive and no join happens.
            if (screenThread.IsAlive) screenThread.Join();
            writer.Close();
            stopThread.Close();
            isRecording = false;
        }

        public void Pause(bool isPauseRecorder =true)
        {
            // Pause(false) resumes recording; the loop reads the flag on each pass.
            isRecording = !isPauseRecorder;
        }

        public void Start()
        {
            isRecording = true;
            // A thread can be started only once, so a second Start throws ThreadStateException.
            screenThread.Start();
        }

        private void RecordScreen()
        {
            var stopwatch = new Stopwatch();
            // 4 bytes per pixel; for example, 1920×1080 needs 8,294,400 bytes.
            var buffer = new byte[screenWidth * screenHeight * 4];
            Task videoWriteTask = null;
            bool isFirstFrame = true;
           
            int FrameCount = 0;
            var shotInterval = TimeSpan.Zero;
            stopwatch.Start();
            // WaitOne returns true only after Stop signals, which ends the loop; otherwise it
            // times out after shotInterval and the next pass runs.
            while (!stopThread.WaitOne(shotInterval))
            {
                if (!isRecording)
                {
                    stopwatch.Stop();
                    shotInterval = TimeSpan.Zero;
                }
                else
                {
                    stopwatch.Start();
                    if (!isFirstFrame)
                    {
                        // The single buffer is reused, so the previous asynchronous write must
                        // finish before the next capture. The wait happens before the buffer
                        // is overwritten.
                        videoWriteTask.Wait();
                        videoFrameWritten.Set();
                    }
                    GetScreenshot(buffer, screenWidth, screenHeight, screenLeft, screenTop);
                    FrameCount++;
                    // The true argument flags each frame as a key frame.
                    videoWriteTask = videoStream.WriteFrameAsync(true, buffer, 0, buffer.Length);
               
               
                
                    // Sleeps until the next frame's due time, measured from the start. At frame 50
                    // and 25 fps, the target is 2.0s, so at 1.9s elapsed it waits 0.1s. The
                    // stopwatch stops while paused, so paused time does not count as elapsed.
                    shotInterval = TimeSpan.FromSeconds(FrameCount / (double)writer.FramesPerSecond - stopwatch.Elapsed.TotalSeconds);
                    // When capture runs behind schedule, the next shot starts at once; for
                    // example, frame 10 due at 0.4 s with 0.45 s elapsed gives −0.05 s, clamped to
                    // 0.
                    if (shotInterval < TimeSpan.Zero) shotInterval = TimeSpan.Zero;
                    isFirstFrame = false;
                }
                
                
            }
            stopwatch.Stop();
            if (!isFirstFrame)
            {
                // Waits for the last asynchronous write, so Stop's writer.Close runs only after it
                // completes.
                videoWriteTask.Wait();
            }
        }


        private void GetScreenshot(byte[] buffer, int width = 0, int height = 0, int left = 0, int top = 0)
        {
            if (width == 0 || height == 0)
            {
                width = Screen.PrimaryScreen.Bounds.Height;
                height = Screen.PrimaryScreen.Bounds.Width;
            }
            using (var bitmap = new Bitmap(width, height))
            {
                using (var g = Graphics.FromImage(bitmap))
                {
                    // copy to bitmap
                    g.CopyFromScreen(left, top, 0, 0, new Size(width, height));
                    // With 32 bpp, each row is exactly width×4 bytes, so the locked rows are
                    // contiguous and fill the buffer exactly.
                    var bits = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format32bppRgb);
                    
                    Marshal.Copy(bits.Scan0, buffer, 0, buffer.Length);
                    
                    bitmap.UnlockBits(bits);
                }
            }
        }

        public void Dispose()
        {
            // Disposing finishes the recording and closes the file through Stop.
            Stop();
        }
    }
}
