namespace QuickGolf
{
    /// <summary>
    /// Colour names as Unity rich text accepts them, for ExtensionMethods.StrColored.
    /// </summary>
    public enum DebugColors
    {
        aqua,
        black,
        blue,
        brown,
        cyan,
        darkblue,
        fuchsia,
        green,
        grey,
        lightblue,
        lime,
        magenta,
        maroon,
        navy,
        olive,
        orange,
        purple,
        red,
        silver,
        teal,
        white,
        yellow
    }
}
