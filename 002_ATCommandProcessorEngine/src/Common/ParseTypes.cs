namespace ATCommandProcessorEngine.Common
{
    /// <summary>
    /// Used in RegexBinding attribute as ParserType parameter
    /// Specifies how the parse result in RegexParsedCommand class should be parsed;
    /// </summary>
    public enum ParseTypes
    {
        None = 0,
        Numeric = 1,
        String = 2,
        SimStorageArea = 3,
        CgmlResponse = 4,
        CmgrResponse = 5,
        SimStatusType = 6,
        SimLockStatus = 7,
        StringWithoutQuotes = 8
    }
}
