namespace App
{
    /// <summary>Zoom state holder of the step page; the page only creates it.</summary>
    public class ZoomController
    {
    }
}
