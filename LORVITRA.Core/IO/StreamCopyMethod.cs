namespace LORVITRA.IO {
    /// <summary>
    /// What StreamUtils.Copy copies: the whole source from its start, or what follows its current position.
    /// </summary>
    public enum StreamCopyMethod {
        CompleteSource,
        RestOfStream
    }
}
