/*
 * Helpers for copying between streams and for reading or writing whole byte ranges with argument
 * checks. The Copy overloads validate their streams and hand off to one of three private loops.
 * One rewinds and copies everything, one copies from the current position to the end, and one
 * copies an exact byte count. The Read overloads build on each other down to InternalReadAll, and
 * they throw IOException when the stream ends before the requested bytes arrive. Write and
 * Truncate are checked wrappers over the stream's own methods.
 */
namespace LORVITRA.IO {
    using System;
    using System.Globalization;
    using System.IO;

    public static class StreamUtils {
        #region Public Methods

        /// <summary>
        /// Rewinding to 0 copies the whole source whatever its current position; setting Position
        /// needs a seekable stream, and Stream throws NotSupportedException otherwise.
        /// </summary>
        private static long InternalStreamCopyAll(Stream source, Stream destination) {
            source.Position = 0;

            return InternalStreamCopyRest(source, destination);
        }

        /// <summary>
        /// Copies in 32768-byte chunks until Read returns 0. Example: 70000 remaining bytes arrive
        /// as 32768, 32768 and 4464, and the method returns 70000.
        /// </summary>
        private static long InternalStreamCopyRest(Stream source, Stream destination) {
            byte[] buffer = new byte[32768];

            long bytesCopied = 0;

            int readLength = 0;
            do {
                readLength = source.Read(buffer, 0, buffer.Length);
                if( readLength > 0 ) {
                    destination.Write(buffer, 0, readLength);
                    bytesCopied += readLength;
                }
            } while( readLength > 0 );

            return bytesCopied;
        }

        /// <summary>
        /// Calls Read until count bytes have come or the stream ends, so a stream that delivers
        /// them in pieces is read whole, and returns the number of bytes read.
        /// </summary>
        internal static int InternalReadAll(Stream stream, byte[] buffer, int offset, int count) {
            int readCount = 0, read;
            while( (readCount < count) && ((read = stream.Read(buffer, offset + readCount, count - readCount)) > 0) ) {
                readCount += read;
            }
            return readCount;
        }

        /// <summary>
        /// Copies exactly numberOfBytes bytes and expects each chunk to arrive from a single Read
        /// call.
        /// </summary>
        private static long InternalStreamCopy(Stream source, long numberOfBytes, Stream destination) {
            byte[] buffer = new byte[32768];

            long bytesCopied = 0;

            while( numberOfBytes > 0 ) {
                // Math.Min keeps the int cast in range. Example: 100000 bytes go as 32768 three
                // times, then 1696.
                int readLength = (int)Math.Min(numberOfBytes, buffer.Length);
                int length = source.Read(buffer, 0, readLength);
                // A short read ends the copy with IOException, and the chunks written before it
                // stay in the destination.
                if( length != readLength ) {
                    throw new IOException(IOResources.InternalStreamCopy_UnableToCompleteReadOperation);
                }

                destination.Write(buffer, 0, readLength);

                bytesCopied += readLength;
                numberOfBytes -= readLength;
            }

            return bytesCopied;
        }

        public static long Copy(Stream source, Stream destination, StreamCopyMethod copyMethod) {
            if( source == null ) {
                throw new ArgumentNullException("source");
            }
            if( destination == null ) {
                throw new ArgumentNullException("destination");
            }
            if( object.ReferenceEquals(source, destination) ) {
                throw new ArgumentException(IOResources.Copy_SourceAndDestinationCannotBeSame);
            }

            // CompleteSource rewinds the source first; RestOfStream starts at the current
            // position.
            switch( copyMethod ) {
                case StreamCopyMethod.CompleteSource:
                    return InternalStreamCopyAll(source, destination);

                case StreamCopyMethod.RestOfStream:
                    return InternalStreamCopyRest(source, destination);
            }

            // Any other enum value, including an undefined numeric one, ends here.
            throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, IOResources.Copy_UnknownStreamCopyMethod, copyMethod));
        }

        public static long Copy(Stream source, Stream destination) {
            if( source == null ) {
                throw new ArgumentNullException("source");
            }
            if( destination == null ) {
                throw new ArgumentNullException("destination");
            }
            if( object.ReferenceEquals(source, destination) ) {
                throw new ArgumentException(IOResources.Copy_SourceAndDestinationCannotBeSame);
            }

            // Delegates with CompleteSource, so the source is rewound and copied from byte 0.
            return Copy(source, destination, StreamCopyMethod.CompleteSource);
        }

        public static long Copy(Stream source, long numberOfBytes, Stream destination) {
            if( source == null ) {
                throw new ArgumentNullException("source");
            }
            // The upper bound uses Length minus Position, which needs a seekable source. Example:
            // with Length 100 and Position 40, at most 60 bytes are accepted.
            if( (numberOfBytes < 0) || (numberOfBytes > (source.Length - source.Position)) ) {
                throw new ArgumentOutOfRangeException("numberOfBytes");
            }
            if( destination == null ) {
                throw new ArgumentNullException("destination");
            }
            if( object.ReferenceEquals(source, destination) ) {
                throw new ArgumentException(IOResources.Copy_SourceAndDestinationCannotBeSame);
            }

            return InternalStreamCopy(source, numberOfBytes, destination);
        }

        public static void Read(Stream stream, byte[] buffer) {
            if( stream == null ) {
                throw new ArgumentNullException("stream");
            }
            if( buffer == null ) {
                throw new ArgumentNullException("buffer");
            }

            // An empty buffer is skipped here because the offset check below rejects offset 0 when
            // the buffer length is 0.
            if( buffer.Length > 0 ) {
                Read(stream, buffer, 0, buffer.Length);
            }
        }

        public static void Read(Stream stream, byte[] buffer, int offset, int count) {
            if( stream == null ) {
                throw new ArgumentNullException("stream");
            }
            if( buffer == null ) {
                throw new ArgumentNullException("buffer");
            }

            // The offset must point inside the buffer, so an offset equal to the buffer length is
            // rejected even when count is 0.
            if( (offset < 0) || (offset >= buffer.Length) ) {
                throw new ArgumentOutOfRangeException("offset");
            }
            if( (count < 0) || ((offset + count) > buffer.Length) ) {
                throw new ArgumentOutOfRangeException("count");
            }

            if( count > 0 ) {
                // The starting position is remembered so that a failed read can be undone on a
                // seekable stream.
                long position = stream.CanSeek ? stream.Position : 0;

                // Only a stream that ends before count bytes causes the exception.
                int readCount = InternalReadAll(stream, buffer, offset, count);
                if( readCount < count ) {
                    if( stream.CanSeek ) {
                        // Rewinding lets the caller retry from the same point; the bytes already
                        // copied into the buffer remain there.
                        stream.Position = position;
                    }

                    throw new IOException(string.Format(CultureInfo.CurrentCulture, IOResources.Copy_UnableToCompleteRead, count, readCount));
                }
            }
        }

        /// <summary>
        /// Returns a new array filled from the stream; when count is 0 it returns an empty array
        /// and nothing is read.
        /// </summary>
        public static byte[] Read(Stream stream, int count) {
            if( stream == null ) {
                throw new ArgumentNullException("stream");
            }
            if( count < 0 ) {
                throw new ArgumentOutOfRangeException("count");
            }

            byte[] buffer = new byte[count];

            Read(stream, buffer);

            return buffer;
        }

        public static void Write(Stream stream, byte[] buffer) {
            if( stream == null ) {
                throw new ArgumentNullException("stream");
            }
            if( buffer == null ) {
                throw new ArgumentNullException("buffer");
            }

            // An empty buffer leads to no Write call on the stream.
            if( buffer.Length > 0 ) {
                stream.Write(buffer, 0, buffer.Length);
            }
        }

        public static void Truncate(Stream stream) {
            if( stream == null ) {
                throw new ArgumentNullException("stream");
            }

            // Cuts off everything after the current position. Example: a stream of length 100 at
            // position 30 becomes 30 bytes long.
            stream.SetLength(stream.Position);
        }

        #endregion
    }
}
