/*
 * Carries the offset and origin of a seek as read-only values fixed at construction, alongside the
 * stream and data kept by the base event arguments.
 */
namespace LORVITRA.IO {
    using System.IO;

    public class SeekEventArgs : EventWrapperStreamEventArgs {
        private long _Offset;
        private SeekOrigin _Origin;

        public SeekEventArgs(Stream stream, object data, long offset, SeekOrigin origin)
            : base(stream, data) {
            _Offset = offset;
            _Origin = origin;
        }

        public long Offset {
            get {
                return _Offset;
            }
        }
        public SeekOrigin Origin {
            get {
                return _Origin;
            }
        }
    }
}
