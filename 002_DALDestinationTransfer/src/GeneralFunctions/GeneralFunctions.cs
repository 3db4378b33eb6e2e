namespace DAL.GeneralFunctions
{
    /// <summary>
    /// Small conversions shared by the data code.
    /// </summary>
    public static class GeneralFunctions
    {
        /// <summary>
        /// Turns a nullable flag into the int form the payroll columns use: true 1, false 0, null
        /// stays null.
        /// </summary>
        public static int? ConvertBoolToInt(bool? value)
        {
            if (value == null)
                return null;
            return value.Value ? 1 : 0;
        }
    }
}
