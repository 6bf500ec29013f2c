namespace WelriLix.Business.UI
{
    /// <summary>
    /// How the screens show numbers and config texts.
    /// </summary>
    public static class UIValueExtension
    {
        /// <summary>
        /// The largest stack count a slot shows; a "+" marks more.
        /// </summary>
        public const int StackShowMax = 9999;

        /// <summary>
        /// A stat as a whole number (rounded).
        /// </summary>
        public static int ShowInt(this float value)
        {
            return (int)System.Math.Round(value, System.MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// A stat with at most two decimals.
        /// </summary>
        public static float ShowFloat(this float value)
        {
            return (float)System.Math.Round(value, 2);
        }

        public static int UIStackMax(this int stack)
        {
            return stack > StackShowMax ? StackShowMax : stack;
        }

        /// <summary>
        /// A config text with its escaped line breaks made real.
        /// </summary>
        public static string CorrectRichText(this string text)
        {
            return text == null ? string.Empty : text.Replace("\\n", "\n");
        }
    }
}
