namespace TMPro
{
    /// <summary>
    /// One character of the text being parsed: its code point, and where it stands in the source string.
    /// </summary>
    public struct UnicodeChar
    {
        public int unicode;
        public int stringIndex;
        public int length;
    }
}
