namespace App
{
    /// <summary>Handler of a soft key (see StateManager).</summary>
    public delegate void StepHandler();
}
