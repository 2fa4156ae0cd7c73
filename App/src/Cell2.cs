namespace App
{
    /// <summary>
    /// Tuning record of one cell of CalcBridge's Cells and Grid; a struct, so a new array holds
    /// zeroed cells.
    /// </summary>
    public struct Cell2
    {
        public CalcBridge.CellState Mode;

        public int Iteration;

        public int Retries;

        public int Attempts;

        public double Elapsed;

        public double Residual;

        public double Tolerance;
    }
}
