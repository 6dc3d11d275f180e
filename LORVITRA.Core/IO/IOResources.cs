namespace LORVITRA.IO {
    using System.Resources;

    /// <summary>
    /// The messages of LORVITRA.IO, read from IOResources.resx.
    /// </summary>
    internal static class IOResources {
        /// <summary>
        /// The base name must match the embedded resource's namespace and file name, or every
        /// lookup throws MissingManifestResourceException.
        /// </summary>
        private static readonly ResourceManager _ResourceManager = new ResourceManager("LORVITRA.IO.IOResources", typeof(IOResources).Assembly);

        internal static string InternalStreamCopy_UnableToCompleteReadOperation {
            get {
                return _ResourceManager.GetString("InternalStreamCopy_UnableToCompleteReadOperation");
            }
        }
        internal static string Copy_SourceAndDestinationCannotBeSame {
            get {
                return _ResourceManager.GetString("Copy_SourceAndDestinationCannotBeSame");
            }
        }
        /// <summary>
        /// Formatted with the unknown copy method as {0}.
        /// </summary>
        internal static string Copy_UnknownStreamCopyMethod {
            get {
                return _ResourceManager.GetString("Copy_UnknownStreamCopyMethod");
            }
        }
        /// <summary>
        /// Formatted with the requested count as {0} and the count actually read as {1}.
        /// </summary>
        internal static string Copy_UnableToCompleteRead {
            get {
                return _ResourceManager.GetString("Copy_UnableToCompleteRead");
            }
        }
    }
}
