namespace LORVITRA.IO {
    using System;
    using System.IO;

    public delegate void EventWrapperStreamEventHandler(object sender, EventWrapperStreamEventArgs e);
    public delegate void ReadWriteEventHandler(object sender, ReadWriteEventArgs e);

    /// <summary>
    /// Event data naming the wrapped stream and the data given with the event.
    /// </summary>
    public class EventWrapperStreamEventArgs : EventArgs {
        private Stream _Stream;
        private object _Data;

        public EventWrapperStreamEventArgs(Stream stream, object data) {
            _Stream = stream;
            _Data = data;
        }
    }

    /// <summary>
    /// Event data for a read or a write: the bytes at Offset..Offset+Count of Buffer.
    /// </summary>
    public class ReadWriteEventArgs : EventWrapperStreamEventArgs {
        private byte[] _Buffer;
        private int _Offset;
        private int _Count;

        public ReadWriteEventArgs(Stream stream, object data, byte[] buffer, int offset, int count)
            : base(stream, data) {
            _Buffer = buffer;
            _Offset = offset;
            _Count = count;
        }

        public byte[] Buffer {
            get {
                return _Buffer;
            }
        }
        public int Offset {
            get {
                return _Offset;
            }
        }
        public int Count {
            get {
                return _Count;
            }
        }
    }

    /// <summary>
    /// A wrapper stream that tells its listeners of what was written and of its closing.
    /// AfterClose is raised once, after the inner stream was closed.
    /// </summary>
    public class EventWrapperStream : WrapperStream {
        private bool _Closed;

        public event ReadWriteEventHandler AfterWrite;
        public event EventWrapperStreamEventHandler AfterClose;

        public EventWrapperStream(Stream innerStream, bool ownsInnerStream)
            : base(innerStream, ownsInnerStream) {
        }

        public override void Write(byte[] buffer, int offset, int count) {
            base.Write(buffer, offset, count);
            if( AfterWrite != null ) {
                AfterWrite(this, new ReadWriteEventArgs(InnerStream, null, buffer, offset, count));
            }
        }

        protected override void Dispose(bool disposing) {
            if( _Closed ) {
                return;
            }
            _Closed = true;
            base.Dispose(disposing);
            if( disposing && AfterClose != null ) {
                AfterClose(this, new EventWrapperStreamEventArgs(InnerStream, null));
            }
        }
    }
}
