namespace RS08Application
{
    /// <summary>
    /// Command bytes of the bootloader protocol.
    /// </summary>
    public enum StatusCommandValue
    {
        STATUS_NO_MODE = 160,
        STATUS_EXECUTE = 161,
        STATUS_WRITE_BLOCK = 162,
        STATUS_CHECK_BINARY = 163,
        STATUS_READ_INFORMATIONS = 176
    }
}
