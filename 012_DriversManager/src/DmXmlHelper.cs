namespace DriversManager
{
    public static class DmXmlHelper
    {
        /// <summary>
        /// Удаляет из строки недопустимые символы XML (control characters)
        /// </summary>
        /// <param name="beforeCheck">Строка до проверки</param>
        /// <returns>Строка после проверки</returns>
        public static string CheckStringForXml(string beforeCheck)
        {
            string afterCheck = "";
            if (string.IsNullOrEmpty(beforeCheck))
            {
                // Null and empty input are returned as given, so null stays null.
                return beforeCheck;
            }

            foreach (char item in beforeCheck.ToCharArray())
            {
                // Keeps space and above except DEL; tabs and line breaks are removed too, since
                // they fall below 0x20.
                if (item > 0x1F && item != 127)
                {
                    afterCheck += item;
                }
            }
            return afterCheck;
        }
    }
}
