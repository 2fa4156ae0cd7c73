using System.Collections.Generic;
using System.Text;

namespace App
{
    public sealed partial class CalcBridge : TestStep
    {
        /// <summary>
        /// The enabled pages of the plan by step number, collected anew on every run.
        /// </summary>
        private Dictionary<int, List<PageSource.Charge>> pageItems;

        /// <summary>
        /// Picks the calculation: the first phase, the second phase or FireCalculator.
        /// </summary>
        public int Mode { get; set; }

        public Callback TargetWindow => this.Status;

        public string Window => this.Body;

        public string Message { get => this.Body; set => this.Body = value; }

        public Label2 Threshold { get => this.LastMeasurement; set => this.LastMeasurement = value; }

        public string ResultFile { get => this.DataPane; set => this.DataPane = value; }

        public int SampleIndex => this.PageIndex;
        public int CalcMode => this.PageIndex;
        public double SampleMaximum => this.LowRate;
        public double Time => this.LowRate;
        public double SampleMean => this.MidRate;
        public double Longitude => this.MidRate;
        public double SampleVariance => this.HighRate;
        public double Altitude => this.HighRate;
        public double SampleSkewness => this.LowLimit;
        public double SampleMinimum => this.HighLimit;

        public Label2 Total { get => this.AnchorCell; set => this.AnchorCell = value; }

        public Label2 Reference => this.MinAmount;

        /// <summary>
        /// Recovery of a failed first phase: its tuning values are not in the source, so the
        /// library is asked once more with the same request.
        /// </summary>
        private int Integrate(ref Request request, StringBuilder message, int result)
        {
            message.Clear();
            return DDAC2ICalcPh2(ref request, message);
        }

        private bool IsDirectRegion(CalcBridge.Orientation orientation) => this.IsBlocking(orientation);

        /// <summary>
        /// The grid cell of a result code: its frame index counted row by row through Grid.
        /// </summary>
        private CalcBridge.Cell ToCell(CalcBridge.Orientation orientation)
        {
            int index = this.GetFrameIndex(orientation);
            CalcBridge.Cell cell;
            cell.X = index / this.Grid.GetLength(1);
            cell.Y = index % this.Grid.GetLength(1);
            return cell;
        }

        /// <summary>
        /// Moves cell to the first grid cell not yet tuned, row by row; false when none is left.
        /// </summary>
        private bool FindCell(ref CalcBridge.Cell cell)
        {
            for (int x = 0; x < this.Grid.GetLength(0); x++)
            {
                for (int y = 0; y < this.Grid.GetLength(1); y++)
                {
                    if (this.Grid[x, y].Iteration == 0)
                    {
                        cell.X = x;
                        cell.Y = y;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Second-phase data passed by reference to the native library.
        /// </summary>
        public struct ErrorDetails
        {
            public int Index;

            public double Kurtosis;

            public double Minimum;

            public double Maximum;

            public double Mean;

            public double Variance;

            public double Skewness;

            public double[,] Weights;
        }

        public struct Cell
        {
            public int X;

            public int Y;
        }

        public sealed class DocState
        {
        }

        /// <summary>
        /// A result code of the native library, naming the cell it points at.
        /// </summary>
        public enum Orientation
        {
            None
        }

        public enum CellState
        {
            None
        }
    }
}
