using System;
using System.IO;

namespace NetFileLib.Wcf.Client
{
    /// <summary>
    /// Read-through stream over a file that reports the position reached after each read, so an
    /// upload can show its progress.
    /// </summary>
    public class StreamWithProgress : Stream
    {
        public class ProgressChangedEventArgs : EventArgs
        {
            public long BytesRead;
            public long Length;

            public ProgressChangedEventArgs(long bytesRead, long length)
            {
                BytesRead = bytesRead;
                Length = length;
            }
        }

        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        public FileStream file;

        public StreamWithProgress(FileStream file)
        {
            this.file = file;
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            int result = file.Read(buffer, offset, count);
            EventHandler<ProgressChangedEventArgs> handler = ProgressChanged;
            if (handler != null)
                handler(this, new ProgressChangedEventArgs(file.Position, file.Length));
            return result;
        }

        public override bool CanRead { get { return true; } }
        public override bool CanSeek { get { return false; } }
        public override bool CanWrite { get { return false; } }
        public override long Length { get { return file.Length; } }
        public override long Position
        {
            get { return file.Position; }
            set { throw new NotSupportedException(); }
        }
        public override void Flush() { }
        public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
        public override void SetLength(long value) { throw new NotSupportedException(); }
        public override void Write(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
    }
}
