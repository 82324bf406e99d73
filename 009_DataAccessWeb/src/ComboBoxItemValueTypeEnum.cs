namespace DataAccessWeb
{
    /// <summary>
    /// Result types as WebTestResultValue.ResultTypeData numbers them and TrySetValueFromURV reads
    /// them: MU is a number whose unit is a measure unit id, Enum a value that is an enum id, and
    /// Bacteria (8, which the ResultTypeData comment leaves unnamed) a text kept as it is.
    /// </summary>
    public enum ComboBoxItemValueTypeEnum
    {
        MU = 0,
        Enum = 1,
        Bacteria = 8
    }
}
