/*
 * Tunes a working copy of a weights matrix one grid cell at a time, re-running C3IDDAC3ICalcPh3
 * after every change and letting its integer code decide what happens next. CalculatePotentials
 * copies selected entries of the caller's matrix into work.Weights, snapshots them into
 * initial.Weights, then builds Grid, whose cells hold per-cell state (Iteration, Mode, Tolerance,
 * Residual, Elapsed) across passes. Each pass steps one entry by Elapsed, shrinking the step and
 * choosing its sign from whether the last evaluation returned zero. IsDirectRegion and ToCell map
 * a result code to a cell, and FindCell picks another cell once the current one runs out of
 * iterations.
 */
namespace App
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Drawing.Printing;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Windows.Forms;
    
    public sealed partial class CalcBridge : TestStep
    {
        /// <summary>
        /// Returns the last evaluation code, or a looked-up value when a cell's inner loop runs out
        /// without moving on; matrix is reassigned only when a cell finishes with a zero result.
        /// </summary>
        private int CalculatePotentials(
                    ref CalcBridge.ErrorDetails details, 
                    System.Text.StringBuilder message, 
                    int result, 
                    ref double[,] matrix)
        {
            CalcBridge.Cell cell;
            // done starts from a looked-up flag: any nonzero byte value counts as true and skips
            // the search entirely.
            bool done = (((byte)(ResourceLookup.GetFlag(73092))) != ((byte)(0)));
            int lastResult = result;
            // work is the copy the search mutates and passes to the evaluator; initial keeps a
            // snapshot of the starting weights for the final correction.
            CalcBridge.ErrorDetails work = new CalcBridge.ErrorDetails();
            CalcBridge.ErrorDetails initial = new CalcBridge.ErrorDetails();
            initial.Weights = SingletonHolder081.Invoke(ResourceLookup.GetFlag(73096), ResourceLookup.GetFlag(73100));
            // Only the scalar fields are carried over from details; Weights is replaced just
            // below, and details itself is only read.
            work.Minimum = details.Minimum;
            work.Index = details.Index;
            work.Skewness = details.Skewness;
            work.Mean = details.Mean;
            work.Variance = details.Variance;
            work.Maximum = details.Maximum;
            work.Kurtosis = details.Kurtosis;
            work.Weights = SingletonHolder081.Invoke(ResourceLookup.GetFlag(73104), ResourceLookup.GetFlag(73108));
            // Twelve entries of the caller's matrix, read through Holder0112 at looked-up
            // positions, are stored into work.Weights at other looked-up positions; any entry not
            // listed keeps whatever SingletonHolder081 produced.
            Holder022.Invoke(work.Weights, ResourceLookup.GetFlag(73112), ResourceLookup.GetFlag(73116), Holder0112.Invoke(matrix, ResourceLookup.GetFlag(73120), ResourceLookup.GetFlag(73124)));
            Holder022.Invoke(work.Weights, ResourceLookup.GetFlag(73128), ResourceLookup.GetFlag(73132), Holder0112.Invoke(matrix, ResourceLookup.GetFlag(73136), ResourceLookup.GetFlag(73140)));
            Holder022.Invoke(work.Weights, ResourceLookup.GetFlag(73144), ResourceLookup.GetFlag(73148), Holder0112.Invoke(matrix, ResourceLookup.GetFlag(73152), ResourceLookup.GetFlag(73156)));
            Holder022.Invoke(work.Weights, ResourceLookup.GetFlag(73160), ResourceLookup.GetFlag(73164), Holder0112.Invoke(matrix, ResourceLookup.GetFlag(73168), ResourceLookup.GetFlag(73172)));
            Holder022.Invoke(work.Weights, ResourceLookup.GetFlag(73176), ResourceLookup.GetFlag(73180), Holder0112.Invoke(matrix, ResourceLookup.GetFlag(73184), ResourceLookup.GetFlag(73188)));
            Holder022.Invoke(work.Weights, ResourceLookup.GetFlag(73192), ResourceLookup.GetFlag(73196), Holder0112.Invoke(matrix, ResourceLookup.GetFlag(73200), ResourceLookup.GetFlag(73204)));
            Holder022.Invoke(work.Weights, ResourceLookup.GetFlag(73208), ResourceLookup.GetFlag(73212), Holder0112.Invoke(matrix, ResourceLookup.GetFlag(73216), ResourceLookup.GetFlag(73220)));
            Holder022.Invoke(work.Weights, ResourceLookup.GetFlag(73224), ResourceLookup.GetFlag(73228), Holder0112.Invoke(matrix, ResourceLookup.GetFlag(73232), ResourceLookup.GetFlag(73236)));
            Holder022.Invoke(work.Weights, ResourceLookup.GetFlag(73240), ResourceLookup.GetFlag(73244), Holder0112.Invoke(matrix, ResourceLookup.GetFlag(73248), ResourceLookup.GetFlag(73252)));
            Holder022.Invoke(work.Weights, ResourceLookup.GetFlag(73256), ResourceLookup.GetFlag(73260), Holder0112.Invoke(matrix, ResourceLookup.GetFlag(73264), ResourceLookup.GetFlag(73268)));
            Holder022.Invoke(work.Weights, ResourceLookup.GetFlag(73272), ResourceLookup.GetFlag(73276), Holder0112.Invoke(matrix, ResourceLookup.GetFlag(73280), ResourceLookup.GetFlag(73284)));
            Holder022.Invoke(work.Weights, ResourceLookup.GetFlag(73288), ResourceLookup.GetFlag(73292), Holder0112.Invoke(matrix, ResourceLookup.GetFlag(73296), ResourceLookup.GetFlag(73300)));
            // cell gets a starting value here, before the loops, so it is set even if the
            // direct-region branch is skipped.
            cell.X = ResourceLookup.GetFlag(73304);
            cell.Y = ResourceLookup.GetFlag(73308);
            // Copies a looked-up block of work.Weights into initial.Weights, so the snapshot
            // reflects the twelve entries just filled in.
            for (int row = ResourceLookup.GetFlag(73312); (row 
                        < ResourceLookup.GetFlag(73332)); row = (row 
                        + ResourceLookup.GetFlag(73328))) {
                for (int col = ResourceLookup.GetFlag(73316); (col 
                            < ResourceLookup.GetFlag(73324)); col = (col 
                            + ResourceLookup.GetFlag(73320))) {
                    Holder022.Invoke(initial.Weights, row, col, Holder0112.Invoke(work.Weights, row, col));
                }
            }
            // Grid is rebuilt on every call, so Iteration counts and modes never carry over from
            // an earlier call.
            Grid = InstanceHolder1252.Invoke(ResourceLookup.GetFlag(73336), ResourceLookup.GetFlag(73340));
            // The search runs only if the incoming code maps to a direct region; otherwise result
            // is returned unchanged and matrix is left alone.
            if (IsDirectRegion(((CalcBridge.Orientation)(result)))) {
                InitializeGrid();
                cell = ToCell(((CalcBridge.Orientation)(result)));
                // Each outer pass works on the current cell; passes repeat until done is set or a
                // path returns.
                while (!done) {
                    // An Iteration of zero marks a cell not yet set up on this call; its Residual
                    // becomes the first step size.
                    if ((Grid[cell.X, cell.Y].Iteration == 0)) {
                        Grid[cell.X, cell.Y].Iteration = ResourceLookup.GetFlag(73344);
                        Grid[cell.X, cell.Y].Mode = ((CalcBridge.CellState)(ResourceLookup.GetFlag(73348)));
                        Grid[cell.X, cell.Y].Tolerance = ResourceLookup.GetDouble(73352);
                        // One particular cell is tied to two matrix entries: its residual is their
                        // difference, and its steps later move the two in opposite directions.
                        if (((cell.X == ResourceLookup.GetFlag(73360)) 
                                    && (cell.Y == ResourceLookup.GetFlag(73364)))) {
                            Grid[cell.X, cell.Y].Residual = (Holder0112.Invoke(work.Weights, ResourceLookup.GetFlag(73368), ResourceLookup.GetFlag(73372)) 
                                        - Holder0112.Invoke(work.Weights, ResourceLookup.GetFlag(73376), ResourceLookup.GetFlag(73380)));
                        }
                        else {
                            Grid[cell.X, cell.Y].Residual = Holder0112.Invoke(work.Weights, cell.X, cell.Y);
                        }
                        // Elapsed holds the current step and is divided on each later pass, so
                        // steps shrink geometrically from Residual.
                        Grid[cell.X, cell.Y].Elapsed = Grid[cell.X, cell.Y].Residual;
                    }
                    bool restart = false;
                    do {
                        // A zero code means the last change was accepted, so the step shrinks and
                        // the entry keeps moving the same way (added, or for the paired cell,
                        // moved from the first entry to the second).
                        if ((result == 0)) {
                            Grid[cell.X, cell.Y].Elapsed = (Grid[cell.X, cell.Y].Elapsed 
                                        / ResourceLookup.GetDouble(73384));
                            if (((cell.X == ResourceLookup.GetFlag(73392)) 
                                        && (cell.Y == ResourceLookup.GetFlag(73396)))) {
                                work.Weights[ResourceLookup.GetFlag(73400), ResourceLookup.GetFlag(73404)] = (work.Weights[ResourceLookup.GetFlag(73400), ResourceLookup.GetFlag(73404)] 
                                            - Grid[cell.X, cell.Y].Elapsed);
                                work.Weights[ResourceLookup.GetFlag(73408), ResourceLookup.GetFlag(73412)] = (work.Weights[ResourceLookup.GetFlag(73408), ResourceLookup.GetFlag(73412)] 
                                            + Grid[cell.X, cell.Y].Elapsed);
                            }
                            else {
                                work.Weights[cell.X, cell.Y] = (work.Weights[cell.X, cell.Y] 
                                            + Grid[cell.X, cell.Y].Elapsed);
                            }
                            // The iteration count advances on both branches, which bounds the
                            // do-while below.
                            Grid[cell.X, cell.Y].Iteration = (Grid[cell.X, cell.Y].Iteration 
                                        + ResourceLookup.GetFlag(73416));
                        }
                        else {
                            // A nonzero code that no longer maps to a direct region ends the
                            // search at once, returning that code.
                            if (!IsDirectRegion(((CalcBridge.Orientation)(result)))) {
                                return result;
                            }
                            // On the first iteration of a nonzero code, the step resets to
                            // Residual and the entry (or the paired entries) is set to looked-up
                            // values instead of being stepped.
                            if ((Grid[cell.X, cell.Y].Iteration == 0)) {
                                Grid[cell.X, cell.Y].Elapsed = Grid[cell.X, cell.Y].Residual;
                                if (((cell.X == ResourceLookup.GetFlag(73420)) 
                                            && (cell.Y == ResourceLookup.GetFlag(73424)))) {
                                    Holder022.Invoke(work.Weights, ResourceLookup.GetFlag(73428), ResourceLookup.GetFlag(73432), ResourceLookup.GetDouble(73436));
                                    Holder022.Invoke(work.Weights, ResourceLookup.GetFlag(73444), ResourceLookup.GetFlag(73448), ResourceLookup.GetDouble(73452));
                                }
                                else {
                                    // A failure setting this single entry is caught and ignored;
                                    // the iteration count still advances and evaluation goes
                                    // ahead.
                                    try {
                                        Holder022.Invoke(work.Weights, cell.X, cell.Y, ResourceLookup.GetDouble(73460));
                                    }
                                    catch (System.Exception ) {
                                    }
                                }
                            }
                            else {
                                // On later nonzero codes, the step shrinks and moves in the
                                // opposite direction from the zero-code branch, backing off the
                                // last change.
                                Grid[cell.X, cell.Y].Elapsed = (Grid[cell.X, cell.Y].Elapsed 
                                            / ResourceLookup.GetDouble(73468));
                                if (((cell.X == ResourceLookup.GetFlag(73476)) 
                                            && (cell.Y == ResourceLookup.GetFlag(73480)))) {
                                    work.Weights[ResourceLookup.GetFlag(73484), ResourceLookup.GetFlag(73488)] = (work.Weights[ResourceLookup.GetFlag(73484), ResourceLookup.GetFlag(73488)] 
                                                + Grid[cell.X, cell.Y].Elapsed);
                                    work.Weights[ResourceLookup.GetFlag(73492), ResourceLookup.GetFlag(73496)] = (work.Weights[ResourceLookup.GetFlag(73492), ResourceLookup.GetFlag(73496)] 
                                                - Grid[cell.X, cell.Y].Elapsed);
                                }
                                else {
                                    work.Weights[cell.X, cell.Y] = (work.Weights[cell.X, cell.Y] 
                                                - Grid[cell.X, cell.Y].Elapsed);
                                }
                            }
                            Grid[cell.X, cell.Y].Iteration = (Grid[cell.X, cell.Y].Iteration 
                                        + ResourceLookup.GetFlag(73500));
                        }
                        // message is passed to InstanceHolder137 with a looked-up value before
                        // every evaluation.
                        InstanceHolder137.Invoke(message, ResourceLookup.GetFlag(73504));
                        // After the call, work holds again what it held before, whatever the
                        // evaluator assigned through the ref parameter, so only the changes made
                        // in this method carry forward.
                        CalcBridge.ErrorDetails saved = work;
                        result = C3IDDAC3ICalcPh3(ref work, message);
                        work = saved;
                        // A new nonzero code that differs from the previous one switches to the
                        // cell ToCell gives for it and restarts the outer loop; repeating the same
                        // code keeps working on the current cell.
                        if (((result != 0) 
                                    && (result != lastResult))) {
                            lastResult = result;
                            cell = ToCell(((CalcBridge.Orientation)(result)));
                            restart = true;
                            break;
                        }
                        // Once a cell passes its iteration limit with a zero code, it is given a
                        // new mode and the search tries to move on.
                        if (((Grid[cell.X, cell.Y].Iteration 
                                    > ResourceLookup.GetFlag(73508)) 
                                    && (result == 0))) {
                            Grid[cell.X, cell.Y].Mode = ((CalcBridge.CellState)(ResourceLookup.GetFlag(73512)));
                            // FindCell may update cell through ref; when it reports success the
                            // outer loop restarts on that cell.
                            if (FindCell(ref cell)) {
                                restart = true;
                                break;
                            }
                            // No cell is left, so done is set from a looked-up flag; when it is
                            // true the outer loop ends after this restart and result, zero here,
                            // is returned.
                            done = (((byte)(ResourceLookup.GetFlag(73516))) != ((byte)(0)));
                            // If two fixed cells both have modes other than the looked-up values,
                            // the method restarts without applying the final correction or
                            // publishing the weights.
                            if ((((int)(Grid[ResourceLookup.GetFlag(73520), ResourceLookup.GetFlag(73524)].Mode) 
                                            != ((int)(ResourceLookup.GetFlag(73528)))))) {
                                if ((((int)(Grid[ResourceLookup.GetFlag(73532), ResourceLookup.GetFlag(73536)].Mode) 
                                                != ((int)(ResourceLookup.GetFlag(73540)))))) {
                                    restart = true;
                                    break;
                                }
                            }
                            // Final correction: two entries are increased by the sum of two
                            // snapshot entries from initial.Weights divided by a looked-up
                            // constant.
                            work.Weights[ResourceLookup.GetFlag(73544), ResourceLookup.GetFlag(73548)] = (work.Weights[ResourceLookup.GetFlag(73544), ResourceLookup.GetFlag(73548)] 
                                        + ((Holder0112.Invoke(initial.Weights, ResourceLookup.GetFlag(73552), ResourceLookup.GetFlag(73556)) 
                                        + Holder0112.Invoke(initial.Weights, ResourceLookup.GetFlag(73560), ResourceLookup.GetFlag(73564))) 
                                        / ResourceLookup.GetDouble(73568)));
                            work.Weights[ResourceLookup.GetFlag(73576), ResourceLookup.GetFlag(73580)] = (work.Weights[ResourceLookup.GetFlag(73576), ResourceLookup.GetFlag(73580)] 
                                        + ((Holder0112.Invoke(initial.Weights, ResourceLookup.GetFlag(73584), ResourceLookup.GetFlag(73588)) 
                                        + Holder0112.Invoke(initial.Weights, ResourceLookup.GetFlag(73592), ResourceLookup.GetFlag(73596))) 
                                        / ResourceLookup.GetDouble(73600)));
                            // matrix now refers to the same array as work.Weights, so any further
                            // steps on later passes also show through the caller's matrix.
                            matrix = work.Weights;
                            restart = true;
                            break;
                        }
                    }
                    while ((Grid[cell.X, cell.Y].Iteration <= ResourceLookup.GetFlag(73608)));
                    // Running out of iterations without a restart ends the whole method with a
                    // looked-up return value instead of the last code.
                    if (!restart) {
                        return ((int)(ResourceLookup.GetFlag(73612)));
                    }
                }
            }
            // Reached when the region check fails at the start or when done ends the outer loop.
            return result;
        }
    }
}
