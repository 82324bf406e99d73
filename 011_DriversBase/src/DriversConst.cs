namespace DriversBase
{
    /// <summary>
    /// Names shared by the driver manager's result documents.
    /// </summary>
    public static class DriversConst
    {
        /// <summary>
        /// Attribute of a Result element that holds the device's test code.
        /// </summary>
        public const string TestCodeAttribute = "TestCode";
    }
}
