namespace App
{
    /// <summary>
    /// First-phase request of the C3I calculator, passed by reference to the native library.
    /// </summary>
    public struct Request
    {
        public int Rows;

        public int Columns;

        public int Index;

        public double Scale;

        public double Offset;

        public double[] Row0;

        public double[] Row1;

        public double[] Row2;

        public double[] Row3;
    }
}
