namespace LORVITRA.IO {
    using System;
    using System.IO;

    /// <summary>
    /// A stream that forwards every call to an inner stream. The inner stream is closed with this
    /// one only when this stream owns it.
    /// </summary>
    public class WrapperStream : Stream {
        private Stream _InnerStream;
        private bool _OwnsInnerStream;

        /// <summary>
        /// A null inner stream is rejected here, so every member below can forward to it without a
        /// null check.
        /// </summary>
        public WrapperStream(Stream innerStream, bool ownsInnerStream) {
            if( innerStream == null ) {
                throw new ArgumentNullException("innerStream");
            }
            _InnerStream = innerStream;
            _OwnsInnerStream = ownsInnerStream;
        }

        /// <summary>
        /// This is returned even when the wrapper does not own the stream, so disposing it through
        /// this property also breaks the wrapper.
        /// </summary>
        public Stream InnerStream {
            get {
                return _InnerStream;
            }
        }

        public override bool CanRead {
            get {
                return _InnerStream.CanRead;
            }
        }
        public override bool CanSeek {
            get {
                return _InnerStream.CanSeek;
            }
        }
        public override bool CanWrite {
            get {
                return _InnerStream.CanWrite;
            }
        }
        public override long Length {
            get {
                return _InnerStream.Length;
            }
        }
        public override long Position {
            get {
                return _InnerStream.Position;
            }
            set {
                _InnerStream.Position = value;
            }
        }

        public override void Flush() {
            _InnerStream.Flush();
        }
        public override int Read(byte[] buffer, int offset, int count) {
            return _InnerStream.Read(buffer, offset, count);
        }
        public override long Seek(long offset, SeekOrigin origin) {
            return _InnerStream.Seek(offset, origin);
        }
        public override void SetLength(long value) {
            _InnerStream.SetLength(value);
        }
        public override void Write(byte[] buffer, int offset, int count) {
            _InnerStream.Write(buffer, offset, count);
        }

        /// <summary>
        /// The inner stream is disposed only on an explicit Dispose and only when owned. On the
        /// finalizer path it is left alone, and the base class is always told.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if( disposing && _OwnsInnerStream ) {
                _InnerStream.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
