namespace Priratec.Windows.Forms
{
    /// <summary>
    /// Excel column letters and numbers, 1-based as the import screens use them:
    /// GetIndexChar(1) is "A", GetIndexChar(27) is "AA"; GetColumnIndex("AA") is 27.
    /// </summary>
    public static class ExcelHelper
    {
        public static string GetIndexChar(int index)
        {
            string name = string.Empty;
            while (index > 0)
            {
                int rest = (index - 1) % 26;
                name = (char)('A' + rest) + name;
                index = (index - 1) / 26;
            }
            return name;
        }

        public static int GetColumnIndex(string column)
        {
            int index = 0;
            foreach (char c in (column ?? string.Empty).Trim().ToUpperInvariant())
            {
                if (c < 'A' || c > 'Z')
                    break;
                index = index * 26 + (c - 'A' + 1);
            }
            return index;
        }
    }
}
