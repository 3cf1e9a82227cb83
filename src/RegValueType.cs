namespace melterel
{
    /// <summary>
    ///  Registry value types that Helper names and maps from their numeric codes
    /// </summary>
    public enum RegValueType
    {
        UNKNOWN,
        REG_SZ,
        REG_EXPAND_SZ,
        REG_BINARY,
        REG_DWORD,
        REG_MULTI_SZ
    }
}
