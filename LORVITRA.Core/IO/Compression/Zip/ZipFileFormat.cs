/*
 * Reads and writes the zip archive layout on a seekable stream, and hands all file content to
 * event subscribers rather than holding it. Decode finds the end-of-central-directory record near
 * the end of the stream and reads the archive comment. It then walks every central directory
 * entry, follows it to its local header and raises DirectoryEntryDecoded with the offset where
 * that entry's data begins. Encode pulls entries through GetDirectoryEntry until a handler leaves
 * Name or CompressedStreamSource null, writing each local header and its data in turn, then writes
 * the central directory and the end record with the comment from GetArchiveComment. Names and
 * comments use the Windows-1252 code page in both directions.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.ComponentModel;

namespace LORVITRA.IO.Compression.Zip
{
    public sealed class ZipFileFormat
    {
        /// <summary>
        /// Holds every subscribed delegate, each under its own key object below, so an event's add,
        /// remove and On method must all use the same key field.
        /// </summary>
        private EventHandlerList _Events = new EventHandlerList();
        private object _CentralDirectoryStartEventKey = new object();
        private object _CentralDirectoryEndEventKey = new object();
        private object _StartEventKey = new object();
        private object _EndEventKey = new object();
        private object _ZipFileCommentDecodedEventKey = new object();
        private object _DirectoryEntryDecodedEventKey = new object();
        private object _GetDirectoryEntryEventKey = new object();
        private object _GetArchiveCommentEventKey = new object();

        public ZipFileFormat()
        {
        }

        public event ZipFileFormatEventHandler CentralDirectoryStart
        {
            add { _Events.AddHandler(_CentralDirectoryStartEventKey, value); }
            remove { _Events.RemoveHandler(_CentralDirectoryStartEventKey, value); }
        }

        public event ZipFileFormatEventHandler CentralDirectoryEnd
        {
            add { _Events.AddHandler(_CentralDirectoryEndEventKey, value); }
            remove { _Events.RemoveHandler(_CentralDirectoryEndEventKey, value); }
        }

        public event ZipFileFormatEventHandler Start
        {
            add { _Events.AddHandler(_StartEventKey, value); }
            remove { _Events.RemoveHandler(_StartEventKey, value); }
        }

        public event ZipFileFormatEventHandler End
        {
            add { _Events.AddHandler(_EndEventKey, value); }
            remove { _Events.RemoveHandler(_EndEventKey, value); }
        }

        public event ZipFileFormatCommentEventHandler ZipFileCommentDecoded
        {
            add { _Events.AddHandler(_ZipFileCommentDecodedEventKey, value); }
            remove { _Events.RemoveHandler(_ZipFileCommentDecodedEventKey, value); }
        }

        public event ZipFileFormatDirectoryEntryEventHandler DirectoryEntryDecoded
        {
            add { _Events.AddHandler(_DirectoryEntryDecodedEventKey, value); }
            remove { _Events.RemoveHandler(_DirectoryEntryDecodedEventKey, value); }
        }

        public event ZipFileFormatGetDirectoryEntryEventHandler GetDirectoryEntry
        {
            add { _Events.AddHandler(_GetDirectoryEntryEventKey, value); }
            remove { _Events.RemoveHandler(_GetDirectoryEntryEventKey, value); }
        }

        public event ZipFileFormatGetArchiveCommentEventHandler GetArchiveComment
        {
            add { _Events.AddHandler(_GetArchiveCommentEventKey, value); }
            remove { _Events.RemoveHandler(_GetArchiveCommentEventKey, value); }
        }

        /// <summary>
        /// Each On method fetches the combined delegate stored under its key and invokes it only
        /// when at least one handler is subscribed; with none, raising the event does nothing.
        /// </summary>
        public void OnCentralDirectoryStart(ZipFileFormatEventArgs e)
        {
            ZipFileFormatEventHandler handler = (ZipFileFormatEventHandler)_Events[_CentralDirectoryStartEventKey];
            if (handler != null) handler(this, e);
        }

        public void OnCentralDirectoryEnd(ZipFileFormatEventArgs e)
        {
            ZipFileFormatEventHandler handler = (ZipFileFormatEventHandler)_Events[_CentralDirectoryEndEventKey];
            if (handler != null) handler(this, e);
        }

        public void OnStart(ZipFileFormatEventArgs e)
        {
            ZipFileFormatEventHandler handler = (ZipFileFormatEventHandler)_Events[_StartEventKey];
            if (handler != null) handler(this, e);
        }

        public void OnEnd(ZipFileFormatEventArgs e)
        {
            ZipFileFormatEventHandler handler = (ZipFileFormatEventHandler)_Events[_EndEventKey];
            if (handler != null) handler(this, e);
        }

        public void OnZipFileCommentDecoded(ZipFileFormatCommentEventArgs e)
        {
            ZipFileFormatCommentEventHandler handler = (ZipFileFormatCommentEventHandler)_Events[_ZipFileCommentDecodedEventKey];
            if (handler != null) handler(this, e);
        }

        public void OnDirectoryEntryDecoded(ZipFileFormatDirectoryEntryEventArgs e)
        {
            ZipFileFormatDirectoryEntryEventHandler handler = (ZipFileFormatDirectoryEntryEventHandler)_Events[_DirectoryEntryDecodedEventKey];
            if (handler != null) handler(this, e);
        }

        public void OnGetDirectoryEntry(ZipFileFormatGetDirectoryEntryEventArgs e)
        {
            ZipFileFormatGetDirectoryEntryEventHandler handler = (ZipFileFormatGetDirectoryEntryEventHandler)_Events[_GetDirectoryEntryEventKey];
            if (handler != null) handler(this, e);
        }

        public void OnGetArchiveComment(ZipFileFormatGetArchiveCommentEventArgs e)
        {
            ZipFileFormatGetArchiveCommentEventHandler handler = (ZipFileFormatGetArchiveCommentEventHandler)_Events[_GetArchiveCommentEventKey];
            if (handler != null) handler(this, e);
        }

        /// <summary>
        /// Requires a readable, seekable stream, since it rewinds to zero and then jumps between
        /// the end record, the central directory and each local header.
        /// </summary>
        public void Decode(Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }

            stream.Position = 0;

            OnStart(new ZipFileFormatEventArgs(stream, (uint)stream.Position));

            // A -1 from the search, which includes any stream shorter than four bytes, becomes a
            // ZipFileFormatException after Start has been raised but before any directory event.
            long endOfCentralDirectoryPosition = LocateCentralDirectory(stream);
            if (endOfCentralDirectoryPosition == -1)
            {
                throw new ZipFileFormatException("Not a valid zip file");
            }

            DecodeCentralDirectory(stream, endOfCentralDirectoryPosition);

            // End reports the position left by the last read: just past the final central
            // directory entry, or the central directory start when the record lists no entries.
            OnEnd(new ZipFileFormatEventArgs(stream, (uint)stream.Position));
        }

        /// <summary>
        /// Overwrites the stream from offset zero, so the stream must be both writable and
        /// seekable.
        /// </summary>
        public void Encode(Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }

            stream.Position = 0;

            List<ZipFileFormatGetDirectoryEntryEventArgs> entries =
                new List<ZipFileFormatGetDirectoryEntryEventArgs>();
            Dictionary<ZipFileFormatGetDirectoryEntryEventArgs, long> entryPositions =
                new Dictionary<ZipFileFormatGetDirectoryEntryEventArgs, long>();

            // i is the zero-based index passed with each request, so handlers answer entry 0, 1, 2
            // and so on; the first request left with a null Name or CompressedStreamSource ends
            // the loop and is not written.
            int i = 0;
            ZipFileFormatGetDirectoryEntryEventArgs args;
            while (true)
            {
                args = new ZipFileFormatGetDirectoryEntryEventArgs(stream, (uint)stream.Position, i);

                OnGetDirectoryEntry(args);

                if (args.Name == null ||
                    args.CompressedStreamSource == null)
                {
                    break;
                }

                entries.Add(args);
                // The offset is recorded before writing because this entry's central header must
                // point back to it; if the first entry's header, name, data and descriptor end at
                // 120, the second entry is recorded at 120.
                entryPositions[args] = stream.Position;
                EncodeLocalFileHeader(stream, args);

                i++;
            }

            // The central directory begins right after the last entry's data descriptor; with no
            // entries it begins at 0.
            long centralDirectoryPosition = stream.Position;

            // Central headers are written in the order the entries were requested, each pointing
            // to the offset recorded for it.
            foreach (ZipFileFormatGetDirectoryEntryEventArgs entry in entries)
            {
                long localFileHeaderPosition = entryPositions[entry];
                EncodeCentralDirectoryHeader(stream, entry, localFileHeaderPosition);
            }

            ZipFileFormatGetArchiveCommentEventArgs comment =
                new ZipFileFormatGetArchiveCommentEventArgs();

            OnGetArchiveComment(comment);

            // The size is the byte count written since centralDirectoryPosition. Counts are cast
            // to 16 bits and offsets to 32 bits, so the archive is expected to stay within those
            // ranges. CommentLength uses the character count, which equals the Windows-1252 byte
            // count because that encoding uses one byte per character.
            byte[] bytes = BinaryConversion.GetBytes(
                new ZipFileFormatStructs.EndOfCentralDirectoryRecord
                {
                    CentralDirectoryEntryCount = (ushort)entries.Count,
                    CentralDirectoryEntryCountThisDisk = (ushort)entries.Count,
                    CentralDirectorySize = (uint)(stream.Position - centralDirectoryPosition),
                    CentralDirectoryStart = (uint)centralDirectoryPosition,
                    CentralDirectoryStartDisk = 0,
                    CommentLength = (ushort)comment.Comment.Length,
                    DiskNumber = 0,
                    Signature = ZipFileFormatStructs.EndOfCentralDirectoryRecord.StandardSignature,
                });

            StreamUtils.Write(stream, bytes);

            // The comment bytes follow the fixed record directly, which is where Decode reads
            // them.
            if (comment.Comment.Length > 0)
            {
                StreamUtils.Write(stream, Encoding.GetEncoding("Windows-1252").GetBytes(comment.Comment));
            }

            // Runs after the final write, so the current position marks the end of the new
            // archive.
            StreamUtils.Truncate(stream);
        }

        /// <summary>
        /// Finds the offset of the end-of-central-directory record, or -1 if there is none. The
        /// record is 22 bytes and its comment can be at most 65535 bytes, so it must start within
        /// the last 65557 bytes. A window of the last 65600 bytes of the stream covers that.
        /// </summary>
        private long LocateCentralDirectory(Stream stream)
        {
            // Example: a 100000-byte stream starts the window at 34400 and reads 65600 bytes,
            // while a 1000-byte stream is read whole from 0.
            if (stream.Length < 65600)
            {
                stream.Position = 0;
            }
            else
            {
                stream.Position = stream.Length - 65600;
            }

            long offset = stream.Position;

            byte[] buffer = new byte[stream.Length - stream.Position];

            StreamUtils.Read(stream, buffer);

            // Scanning backwards returns the match nearest the end, so earlier copies of these
            // bytes, for example inside compressed data, are passed over. Starting at Length - 4
            // keeps i + 3 inside the buffer, and a buffer shorter than four bytes skips the loop
            // and yields -1.
            for (int i = buffer.Length - 4; i >= 0; i--)
            {
                if (buffer[i] == 0x50 &&
                    buffer[i + 1] == 0x4b &&
                    buffer[i + 2] == 0x05 &&
                    buffer[i + 3] == 0x06)
                {
                    // i is relative to the window, so adding offset gives the absolute position; a
                    // match at i = 65578 with offset 34400 returns 99978, exactly 22 bytes before
                    // the end of a 100000-byte stream.
                    return offset + i;
                }
            }

            return -1;
        }

        private void DecodeCentralDirectory(Stream stream, long endOfCentralDirectoryPosition)
        {
            stream.Position = endOfCentralDirectoryPosition;

            ZipFileFormatStructs.EndOfCentralDirectoryRecord eofCentralDirRecord =
                (ZipFileFormatStructs.EndOfCentralDirectoryRecord)BinaryConversion.ToStruct(
                    StreamUtils.Read(stream, ZipFileFormatStructs.EndOfCentralDirectoryRecord.Size),
                    typeof(ZipFileFormatStructs.EndOfCentralDirectoryRecord));

            // Only single-disk archives are accepted; a nonzero disk number stops decoding before
            // the comment or any entry is reported.
            if (eofCentralDirRecord.DiskNumber > 0)
            {
                throw new ZipFileFormatException("This class does not handle spanned zip archives");
            }

            // The archive comment follows the fixed end record directly, so the stream is already
            // on it; the event carries the comment's own offset.
            if (eofCentralDirRecord.CommentLength > 0)
            {
                uint commentPosition = (uint)stream.Position;
                string comment = Encoding.GetEncoding("Windows-1252").GetString(
                    StreamUtils.Read(stream, eofCentralDirRecord.CommentLength));
                OnZipFileCommentDecoded(new ZipFileFormatCommentEventArgs(stream, commentPosition, comment));
            }

            // Jumps to the directory start given by the end record; the loop then relies on each
            // iteration leaving the stream on the next central header.
            stream.Position = eofCentralDirRecord.CentralDirectoryStart;

            OnCentralDirectoryStart(new ZipFileFormatEventArgs(stream, (uint)stream.Position));

            for (int i = 0; i < eofCentralDirRecord.CentralDirectoryEntryCount; i++)
            {
                uint entryStart = (uint)stream.Position;

                ZipFileFormatStructs.CentralDirectoryStructureFileHeader entryStruct =
                    (ZipFileFormatStructs.CentralDirectoryStructureFileHeader)BinaryConversion.ToStruct(
                    StreamUtils.Read(stream, ZipFileFormatStructs.CentralDirectoryStructureFileHeader.Size),
                    typeof(ZipFileFormatStructs.CentralDirectoryStructureFileHeader));

                // A wrong signature means the entry count or start offset does not match the data,
                // and decoding stops with an exception.
                if (entryStruct.Signature != ZipFileFormatStructs.CentralDirectoryStructureFileHeader.StandardSignature)
                {
                    throw new ZipFileFormatException("Invalid zip file format");
                }

                string name;

                // Name, extra field and comment follow the fixed header back to back, so they must
                // be read in this order; skipping one would misplace the next.
                if (entryStruct.NameLength > 0)
                {
                    name = Encoding.GetEncoding("Windows-1252").GetString(
                        StreamUtils.Read(stream, entryStruct.NameLength));
                }
                else
                {
                    name = string.Empty;
                }

                string comment;
                byte[] extraField;

                if (entryStruct.ExtraFieldLength > 0)
                {
                    extraField = StreamUtils.Read(stream, entryStruct.ExtraFieldLength);
                }
                else
                {
                    extraField = new byte[0];
                }

                if (entryStruct.CommentLength > 0)
                {
                    comment = Encoding.GetEncoding("Windows-1252").GetString(
                    StreamUtils.Read(stream, entryStruct.CommentLength));
                }
                else
                {
                    comment = string.Empty;
                }

                // Saved so the stream can return to the next central header after the detour to
                // the local header.
                long position = stream.Position;

                stream.Position = entryStruct.RelativeOffsetOfLocalHeader;

                ZipFileFormatStructs.LocalFileHeader localFileHeader =
                    (ZipFileFormatStructs.LocalFileHeader)BinaryConversion.ToStruct(
                    StreamUtils.Read(stream, ZipFileFormatStructs.LocalFileHeader.Size),
                    typeof(ZipFileFormatStructs.LocalFileHeader));

                if (localFileHeader.Signature != ZipFileFormatStructs.LocalFileHeader.StandardSignature)
                {
                    throw new ZipFileFormatException("Invalid zip file format");
                }

                // A non-empty name or extra field in the local header replaces the central
                // directory value, and an empty local one leaves the central value in place.
                if (localFileHeader.NameLength > 0)
                {
                    name = Encoding.GetEncoding("Windows-1252").GetString(
                    StreamUtils.Read(stream, localFileHeader.NameLength));
                }

                if (localFileHeader.ExtraFieldLength > 0)
                {
                    extraField = StreamUtils.Read(stream, localFileHeader.ExtraFieldLength);
                }

                // After the local header, its name and its extra field, the position is where the
                // entry's compressed data starts, and that is the offset given to subscribers; a
                // header at 100 with a 9-byte name and no extra field gives 100 +
                // LocalFileHeader.Size + 9.
                entryStart = (uint)stream.Position;

                // The next iteration reads from the current position, so a handler that reads
                // entry data must restore stream.Position before returning.
                stream.Position = position;

                OnDirectoryEntryDecoded(new ZipFileFormatDirectoryEntryEventArgs(
                    stream, entryStart, name, comment, extraField, entryStruct));
            }
        }

        /// <summary>
        /// Writes one entry in stream order: fixed local header, name bytes, optional extra field,
        /// the compressed bytes copied from the source, then a data descriptor. Sizes and CRC come
        /// from the entry as given, not from the copy, so CompressedSize must match the number of
        /// bytes the source yields.
        /// </summary>
        private void EncodeLocalFileHeader(Stream stream, ZipFileFormatGetDirectoryEntryEventArgs entry)
        {
            ZipFileFormatStructs.LocalFileHeader localFileHeader =
                new ZipFileFormatStructs.LocalFileHeader();

            localFileHeader.CompressedSize = entry.CompressedSize;
            localFileHeader.UncompressedSize = entry.UncompressedSize;
            localFileHeader.BitFlag = 0;
            localFileHeader.CRC32 = entry.CRC32;
            // A null extra field counts as empty, and the central header applies the same rule, so
            // both copies agree.
            if (entry.ExtraField != null)
            {
                localFileHeader.ExtraFieldLength = (ushort)entry.ExtraField.Length;
            }
            else
            {
                localFileHeader.ExtraFieldLength = 0;
            }

            // LastModified is converted through DosDateTime into the separate date and time fields
            // the header stores.
            DosDateTime date = new DosDateTime(entry.LastModified);
            localFileHeader.LastModFileDate = date.Date;
            localFileHeader.LastModFileTime = date.Time;
            localFileHeader.Signature = ZipFileFormatStructs.LocalFileHeader.StandardSignature;
            localFileHeader.VersionNeeded = 0x10;

            localFileHeader.CompressionMethod = (ushort)entry.CompressionMethod;

            // NameLength is set from the encoded byte count, and for Windows-1252 that equals the
            // string length.
            byte[] nameBuffer = Encoding.GetEncoding("Windows-1252").GetBytes(entry.Name);
            localFileHeader.NameLength = (ushort)nameBuffer.Length;

            byte[] buffer = BinaryConversion.GetBytes(localFileHeader);

            StreamUtils.Write(stream, buffer);

            StreamUtils.Write(stream, nameBuffer);
            if (entry.ExtraField != null &&
                entry.ExtraField.Length > 0)
            {
                stream.Write(entry.ExtraField, 0, entry.ExtraField.Length);
            }

            // The source is opened for reading only and disposed once its remaining bytes have
            // been copied into the archive.
            using (Stream source = entry.CompressedStreamSource.GetStream(StreamAccess.Read, StreamCapabilities.None))
            {
                StreamUtils.Copy(source, stream, StreamCopyMethod.RestOfStream);
            }

            // The descriptor repeats the sizes and CRC already written in the local header.
            buffer = BinaryConversion.GetBytes(new ZipFileFormatStructs.DataDescriptor
            {
                CompressedSize = entry.CompressedSize,
                CRC32 = entry.CRC32,
                UncompressedSize = entry.UncompressedSize,
            });

            StreamUtils.Write(stream, buffer);
        }

        /// <summary>
        /// position is the local header offset recorded by Encode; DecodeCentralDirectory uses this
        /// stored offset to jump from the central entry to the local header and the data behind it.
        /// </summary>
        private void EncodeCentralDirectoryHeader(Stream stream, ZipFileFormatGetDirectoryEntryEventArgs e, long position)
        {
            ZipFileFormatStructs.CentralDirectoryStructureFileHeader entryStruct =
                new ZipFileFormatStructs.CentralDirectoryStructureFileHeader();

            entryStruct.BitFlag = 0;
            entryStruct.CompressedSize = e.CompressedSize;
            entryStruct.CompressionMethod = (ushort)e.CompressionMethod;
            entryStruct.CRC32 = e.CRC32;
            entryStruct.DiskNumberStart = 0;
            // The entry's FileAttributes value is stored unchanged as the 32-bit external
            // attributes.
            entryStruct.ExternalFileAttributes = (uint)e.FileAttributes;
            if (e.ExtraField != null)
            {
                entryStruct.ExtraFieldLength = (ushort)e.ExtraField.Length;
            }
            else
            {
                entryStruct.ExtraFieldLength = 0;
            }

            entryStruct.HostOperatingSystem = 0x0a;
            entryStruct.InternalFileAttributes = 0;

            DosDateTime date = new DosDateTime(e.LastModified);
            entryStruct.LastModFileDate = date.Date;
            entryStruct.LastModFileTime = date.Time;
            entryStruct.OperatingSystemNeeded = 0x0a;
            entryStruct.RelativeOffsetOfLocalHeader = (uint)position;
            entryStruct.Signature = ZipFileFormatStructs.CentralDirectoryStructureFileHeader.StandardSignature;
            entryStruct.UncompressedSize = e.UncompressedSize;
            entryStruct.VersionMadeBy = 0x10;
            entryStruct.VersionNeeded = 0x10;

            // Name and comment are encoded before the fixed header is serialized because their
            // byte counts fill its length fields; Comment must not be null, since
            // Encoding.GetBytes rejects a null string.
            byte[] nameBuffer = Encoding.GetEncoding("Windows-1252").GetBytes(e.Name);
            entryStruct.NameLength = (ushort)nameBuffer.Length;

            byte[] commentBuffer = Encoding.GetEncoding("Windows-1252").GetBytes(e.Comment);
            entryStruct.CommentLength = (ushort)commentBuffer.Length;

            byte[] buffer = BinaryConversion.GetBytes(entryStruct);

            // This order matches what DecodeCentralDirectory reads back: fixed header, name, extra
            // field, then comment.
            StreamUtils.Write(stream, buffer);
            StreamUtils.Write(stream, nameBuffer);
            if (e.ExtraField != null &&
                e.ExtraField.Length > 0)
            {
                StreamUtils.Write(stream, e.ExtraField);
            }

            if (commentBuffer.Length > 0)
            {
                StreamUtils.Write(stream, commentBuffer);
            }
        }
    }
}
