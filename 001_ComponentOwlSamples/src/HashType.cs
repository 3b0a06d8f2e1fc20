namespace ComponentOwl.Samples
{
    /// <summary>
    /// Specifies the hash algorithm.
    /// </summary>
    public enum HashType
    {
        /// <summary>
        /// Hash algorithms offered to the samples, limited to these two.
        /// </summary>
        Md5,
        Sha1
    }
}
