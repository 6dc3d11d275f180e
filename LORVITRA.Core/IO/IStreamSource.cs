namespace LORVITRA.IO {
    using System;
    using System.IO;

    /// <summary>
    /// How a stream from an IStreamSource is used.
    /// </summary>
    public enum StreamAccess {
        Read
    }

    /// <summary>
    /// What a stream from an IStreamSource must be able to do beyond its access.
    /// </summary>
    [Flags]
    public enum StreamCapabilities {
        None = 0
    }

    /// <summary>
    /// Something that opens a stream on its data when asked; the caller closes the stream.
    /// </summary>
    public interface IStreamSource {
        Stream GetStream(StreamAccess access, StreamCapabilities capabilities);
    }
}
