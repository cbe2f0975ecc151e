namespace Belvinix.Client.Libs.Controls.ColoredItem
{
    /// <summary>
    /// The colour of a coloured item: the named colours of the palette, and four numbered ones.
    /// </summary>
    public enum ItemColor
    {
        Default,
        Undefined,
        Grey,
        Blue,
        Orange,
        Purple,
        Red,
        Yellow,
        Green,
        Color1,
        Color2,
        Color3,
        Color4
    }
}
