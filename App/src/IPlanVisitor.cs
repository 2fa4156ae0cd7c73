namespace App
{
    /// <summary>
    /// A plan section other than the steps (settings and display records), added to a plan by
    /// AddChild or AddVisitor.
    /// </summary>
    public interface IPlanVisitor
    {
    }
}
