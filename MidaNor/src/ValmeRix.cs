namespace ValmeRix
{
    /// <summary>TWAIN's pixel types, as the scanner library takes them.</summary>
    public enum STPixelType
    {
        BW = 0,
        GRAY = 1
    }

    /// <summary>TWAIN's bit depths.</summary>
    public enum STBits
    {
        BINARY = 1
    }

    public static class STOption
    {
        /// <summary>TWAIN's boolean capability values.</summary>
        public enum Bool
        {
            OFF = 0,
            ON = 1
        }
    }
}
