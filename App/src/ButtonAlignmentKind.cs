namespace App
{
    /// <summary>Horizontal alignment of a header text.</summary>
    public enum ButtonAlignmentKind
    {
        Left,
        Center,
        Right
    }
}
