/*
 * Collects measured and reference values from the PageSource steps on the same panel and passes
 * them to one of three calculations, chosen by Mode. A scan of the panel's steps first decides
 * whether the calculation may run. The same scan fills pageItems, keyed by step number, and every
 * mode reads from it. Mode 0 fills four rows of a Request and calls DDAC2ICalcPh2, then Integrate
 * on a nonzero result. The second mode fills an ErrorDetails weight matrix for C3IDDAC3ICalcPh3
 * and CalculatePotentials, and the third hands pageItems to a FireCalculator; each reports through
 * Status, ResultText, Message and ErrorCode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace App
{
    public sealed partial class CalcBridge : TestStep
    {
        /// <summary>
        /// 計算処理を実行する
        /// </summary>
        private void Execute()
        {
            int result = ResourceLookup.GetFlag(71608);
            // One buffer serves every mode; each branch clears it before its calculation, and on
            // success its text becomes ResultText.
            StringBuilder message = new StringBuilder(ResourceLookup.GetFlag(71612));

            Request request;
            request = default(Request);
            // The four rows are indexed by page number minus an offset, so their lengths limit
            // which page numbers can be stored without an IndexOutOfRangeException.
            request.Row0 = new double[ResourceLookup.GetFlag(71616)];
            request.Row1 = new double[ResourceLookup.GetFlag(71620)];
            request.Row2 = new double[ResourceLookup.GetFlag(71624)];
            request.Row3 = new double[ResourceLookup.GetFlag(71628)];

            ErrorDetails details;
            details = default(ErrorDetails);
            // In the second mode the first dimension is indexed by page number minus an offset and
            // the second by charge position.
            details.Weights = new double[ResourceLookup.GetFlag(71632), ResourceLookup.GetFlag(71636)];

            WriteLogLine(StringTable.GetString(68479));

            // Both casts use as, so a type mismatch leaves panel null and the loop below then
            // throws a NullReferenceException.
            ContainerPanel panel = (InstanceHolder1402.Invoke(this) as Context).Container as ContainerPanel;
            // Status is set before the scan, so a return because the pages are not ready leaves
            // this value in place.
            Status = (Callback)ResourceLookup.GetFlag(71640);
            // The scan changes this flag only where it breaks out early.
            bool ready = ResourceLookup.GetFlag(71644) != 0;
            // Rebuilt on every run, so pages collected by an earlier run never reach this one.
            pageItems = new Dictionary<int, List<PageSource.Charge>>();

            //-----------------------------------------------------------------
            // 関連ページの状態確認
            int index = ResourceLookup.GetFlag(71648);
            // The bound is inclusive: the step at Range.Upper is also examined.
            while (index <= ((ItemList)panel).Range.Upper)
            {
                TestStep step = ((ItemList)panel).GetStep(index) as TestStep;
                // The bridge is itself a step on the panel and skips itself.
                if ((object)step != this)
                {
                    // An exact type comparison, so a subclass of PageSource is not collected as a
                    // page.
                    if (step.GetType() == typeof(PageSource))
                    {
                        if (step.IsActive || step.IsEnabled)
                        {
                            PageSource page = (PageSource)step;
                            // If the page's item at a looked-up index has state 0, the scan stops
                            // at once; pages after this one are not collected.
                            if (page.Items[ResourceLookup.GetFlag(71652)].State.Value == (Callback)0)
                            {
                                ready = ResourceLookup.GetFlag(71656) != 0;
                                break;
                            }
                            if (step.IsEnabled)
                            {
                                // Only enabled pages above a number threshold are stored, and
                                // pages that are only active are checked but not stored. Add
                                // throws ArgumentException if two pages share a Number.
                                if (step.Number > ResourceLookup.GetFlag(71660))
                                {
                                    pageItems.Add(step.Number, page.Items);
                                }
                            }
                        }
                    }
                    // This check covers every active or enabled step, not only pages, and ends the
                    // scan when the step's Status equals a looked-up code.
                    if (step.IsActive || step.IsEnabled)
                    {
                        if ((int)step.Status == ResourceLookup.GetFlag(71664))
                        {
                            ready = ResourceLookup.GetFlag(71668) != 0;
                            break;
                        }
                    }
                }
                index += ResourceLookup.GetFlag(71672);
            }

            // The flag is logged before it is tested, so the log shows why a run stopped.
            WriteLogLine(StringTable.GetString(68534) + ready);
            if (!ready)
            {
                return;
            }

            if ((int)Mode == 0)
            {
                WriteLogLine(StringTable.GetString(68569));
                // The scalar fields come from the bridge's count cells and two looked-up
                // constants.
                request.Rows = minCount.Value;
                request.Columns = maxCount.Value;
                request.Index = defaultCount.Value;
                request.Scale = ResourceLookup.GetDouble(71676);
                request.Offset = ResourceLookup.GetDouble(71684);

                // Enumerable.Max throws InvalidOperationException when pageItems is empty, so the
                // case with no enabled page above the number threshold is reported as a failure
                // first. Keys are walked from the highest down.
                if (pageItems.Count == 0)
                {
                    Status = (Callback)ResourceLookup.GetFlag(71964);
                    ResultText = string.Empty;
                    Message = "";
                    return;
                }
                // Keys run downward in fixed steps, so numbers with no stored page are also
                // visited and fall to the else-if branch.
                for (int key = pageItems.Keys.Max(); key >= ResourceLookup.GetFlag(71760); key -= ResourceLookup.GetFlag(71756))
                {
                    if (pageItems.ContainsKey(key))
                    {
                        // The new list is replaced at once, so charges is the page's own Items
                        // list and is only read here.
                        List<PageSource.Charge> charges = new List<PageSource.Charge>();
                        charges = pageItems[key];
                        int position = ResourceLookup.GetFlag(71692);
                        while (position < charges.Count)
                        {
                            // Only position 0 and one looked-up position are used; a charge with
                            // state 0 leaves its row slots as they were.
                            if (position == 0 && charges[position].State.Value != (Callback)0)
                            {
                                // Measured values go to Row0 and Row2, references to Row1 and
                                // Row3, each converted to a looked-up unit kind.
                                request.Row0[key - ResourceLookup.GetFlag(71696)] = charges[position].Measured.Value.ConvertTo((Label2.TokenKind)ResourceLookup.GetFlag(71700));
                                request.Row1[key - ResourceLookup.GetFlag(71704)] = charges[position].Reference.Value.ConvertTo((Label2.TokenKind)ResourceLookup.GetFlag(71708));
                            }
                            else if (position == ResourceLookup.GetFlag(71712) && charges[position].State.Value != (Callback)0)
                            {
                                request.Row2[key - ResourceLookup.GetFlag(71716)] = charges[position].Measured.Value.ConvertTo((Label2.TokenKind)ResourceLookup.GetFlag(71720));
                                request.Row3[key - ResourceLookup.GetFlag(71724)] = charges[position].Reference.Value.ConvertTo((Label2.TokenKind)ResourceLookup.GetFlag(71728));
                            }
                            position += ResourceLookup.GetFlag(71732);
                        }
                    }
                    else if (key == ResourceLookup.GetFlag(71736))
                    {
                        // For the one key without a page, the values already stored at index key
                        // are copied into the slot this key would use, so that slot does not stay
                        // at zero.
                        request.Row0[key - ResourceLookup.GetFlag(71740)] = request.Row0[key];
                        request.Row1[key - ResourceLookup.GetFlag(71744)] = request.Row1[key];
                        request.Row2[key - ResourceLookup.GetFlag(71748)] = request.Row2[key];
                        request.Row3[key - ResourceLookup.GetFlag(71752)] = request.Row3[key];
                    }
                }

                //-----------------------------------------------------------------
                // 基準値との差分
                request.Row0[ResourceLookup.GetFlag(71764)] -= request.Row1[ResourceLookup.GetFlag(71768)];
                // Each pair subtracts a Row1 entry from a Row0 entry and then overwrites a Row1
                // slot with a constant. Where the slots coincide the order matters: swapped, the
                // constant would be subtracted instead.
                request.Row1[ResourceLookup.GetFlag(71772)] = ResourceLookup.GetDouble(71776);
                request.Row2[ResourceLookup.GetFlag(71784)] -= request.Row3[ResourceLookup.GetFlag(71788)];
                request.Row3[ResourceLookup.GetFlag(71792)] = ResourceLookup.GetDouble(71796);
                request.Row0[ResourceLookup.GetFlag(71804)] -= request.Row1[ResourceLookup.GetFlag(71808)];
                request.Row1[ResourceLookup.GetFlag(71812)] = ResourceLookup.GetDouble(71816);
                request.Row2[ResourceLookup.GetFlag(71824)] -= request.Row3[ResourceLookup.GetFlag(71828)];
                request.Row3[ResourceLookup.GetFlag(71832)] = ResourceLookup.GetDouble(71836);
                request.Row0[ResourceLookup.GetFlag(71844)] -= request.Row1[ResourceLookup.GetFlag(71848)];
                request.Row1[ResourceLookup.GetFlag(71852)] = ResourceLookup.GetDouble(71856);
                request.Row2[ResourceLookup.GetFlag(71864)] -= request.Row3[ResourceLookup.GetFlag(71868)];
                request.Row3[ResourceLookup.GetFlag(71872)] = ResourceLookup.GetDouble(71876);
                request.Row0[ResourceLookup.GetFlag(71884)] -= request.Row1[ResourceLookup.GetFlag(71888)];
                request.Row1[ResourceLookup.GetFlag(71892)] = ResourceLookup.GetDouble(71896);
                request.Row2[ResourceLookup.GetFlag(71904)] -= request.Row3[ResourceLookup.GetFlag(71908)];
                request.Row3[ResourceLookup.GetFlag(71912)] = ResourceLookup.GetDouble(71916);
                request.Row0[ResourceLookup.GetFlag(71924)] -= request.Row1[ResourceLookup.GetFlag(71928)];
                request.Row1[ResourceLookup.GetFlag(71932)] = ResourceLookup.GetDouble(71936);
                request.Row2[ResourceLookup.GetFlag(71944)] -= request.Row3[ResourceLookup.GetFlag(71948)];
                request.Row3[ResourceLookup.GetFlag(71952)] = ResourceLookup.GetDouble(71956);

                // Called before the calculation, so it receives the prepared inputs.
                ExportReport(request);
                message.Clear();
                // Zero means success; a nonzero code is passed to Integrate, whose return value
                // becomes the result used from here on.
                result = DDAC2ICalcPh2(ref request, message);
                if (result != 0)
                {
                    result = Integrate(ref request, message, result);
                }
                // Logged whether the calculation succeeded or not.
                LogMessage(result, message.ToString());

                if (result != 0)
                {
                    // Failure clears ResultText and leaves ErrorCode as it was.
                    Status = (Callback)ResourceLookup.GetFlag(71964);
                    ResultText = string.Empty;
                    Message = "";
                    return;
                }
                // Only on success does the message text become ResultText.
                Status = (Callback)ResourceLookup.GetFlag(71968);
                ResultText = message.ToString();
                ErrorCode = (uint)ResourceLookup.GetFlag(71972);
                Message = "";
                return;
            }

            if ((int)Mode == ResourceLookup.GetFlag(71976))
            {
                WriteLogLine(StringTable.GetString(68638));
                // Each Sample value is preceded by a log line, so the log shows how far the copy
                // got if a getter throws.
                details.Index = SampleIndex;
                WriteLogLine(StringTable.GetString(67148));
                details.Maximum = SampleMaximum;
                WriteLogLine(StringTable.GetString(67165));
                details.Mean = SampleMean;
                WriteLogLine(StringTable.GetString(68707));
                details.Variance = SampleVariance;
                WriteLogLine(StringTable.GetString(68724));
                details.Skewness = SampleSkewness;
                WriteLogLine(StringTable.GetString(68741));
                details.Minimum = SampleMinimum;

                string header = StringTable.GetString(67182);
                double[,] potentials;
                // There is no empty check in this mode: Max throws InvalidOperationException when
                // pageItems is empty.
                int lastKey = pageItems.Keys.Max();
                WriteLogLine(header + lastKey);

                for (int key = pageItems.Keys.Max(); key >= ResourceLookup.GetFlag(72004); key -= ResourceLookup.GetFlag(72000))
                {
                    WriteLogLine(StringTable.GetString(67245) + key);
                    if (pageItems.ContainsKey(key))
                    {
                        List<PageSource.Charge> charges = new List<PageSource.Charge>();
                        charges = pageItems[key];
                        int position = ResourceLookup.GetFlag(71980);
                        while (position < charges.Count)
                        {
                            WriteLogLine(StringTable.GetString(67270) + position);
                            // Every charge position is used here, storing measured minus
                            // reference. The position must stay below the second dimension of
                            // Weights.
                            details.Weights[key - ResourceLookup.GetFlag(71984), position] =
                                charges[position].Measured.Value.ConvertTo((Label2.TokenKind)ResourceLookup.GetFlag(71988))
                                - charges[position].Reference.Value.ConvertTo((Label2.TokenKind)ResourceLookup.GetFlag(71992));
                            position += ResourceLookup.GetFlag(71996);
                        }
                    }
                }

                WriteLogLine(StringTable.GetString(67287));
                // One weight cell is overwritten from another and a second is then set to a
                // constant; both happen after the page loop so page data cannot replace them.
                details.Weights[ResourceLookup.GetFlag(72008), ResourceLookup.GetFlag(72012)] = details.Weights[ResourceLookup.GetFlag(72016), ResourceLookup.GetFlag(72020)];
                details.Weights[ResourceLookup.GetFlag(72024), ResourceLookup.GetFlag(72028)] = ResourceLookup.GetDouble(72032);

                // The sum over all collected pages is stored in anchorCell; Kurtosis is that sum
                // minus minAmount, each converted to a looked-up unit kind.
                anchorCell.Value = SumAmounts(pageItems);
                details.Kurtosis = anchorCell.Value.ConvertTo((Label2.TokenKind)ResourceLookup.GetFlag(72040))
                    - minAmount.Value.ConvertTo((Label2.TokenKind)ResourceLookup.GetFlag(72044));

                // The doubles are copied element by element, so potentials stays independent of
                // details.Weights when C3IDDAC3ICalcPh3 runs; CalculatePotentials may update it by
                // ref before LogMatrix logs it.
                potentials = new double[ResourceLookup.GetFlag(72048), ResourceLookup.GetFlag(72052)];
                for (int row = ResourceLookup.GetFlag(72056); row < ResourceLookup.GetFlag(72076); row += ResourceLookup.GetFlag(72072))
                {
                    for (int column = ResourceLookup.GetFlag(72060); column < ResourceLookup.GetFlag(72068); column += ResourceLookup.GetFlag(72064))
                    {
                        potentials[row, column] = details.Weights[row, column];
                    }
                }

                WriteLogLine(StringTable.GetString(68758));
                LogRecord(details);
                WriteLogLine(StringTable.GetString(68769));
                message.Clear();
                // Same pattern as mode 0: a nonzero code goes to CalculatePotentials, whose return
                // value becomes the result.
                result = C3IDDAC3ICalcPh3(ref details, message);
                if (result != 0)
                {
                    result = CalculatePotentials(ref details, message, result, ref potentials);
                }
                LogMatrix(result, message.ToString(), potentials);

                if (result != 0)
                {
                    // As in mode 0, failure clears ResultText and leaves ErrorCode unchanged.
                    Status = (Callback)ResourceLookup.GetFlag(72080);
                    ResultText = string.Empty;
                    Message = "";
                    return;
                }
                Status = (Callback)ResourceLookup.GetFlag(72084);
                ResultText = message.ToString();
                ErrorCode = (uint)ResourceLookup.GetFlag(72088);
                Message = "";
                return;
            }

            // If Mode matches none of the three values, Execute ends here with Status still at the
            // value set before the scan.
            if ((int)Mode == ResourceLookup.GetFlag(72092))
            {
                result = new FireCalculator().RunCalculation(pageItems, this, message);
                // Unlike the other modes, ErrorCode takes the result code whether or not the
                // calculation failed.
                ErrorCode = (uint)result;
                Message = "";
                if (result != 0)
                {
                    Status = (Callback)ResourceLookup.GetFlag(72096);
                    ResultText = string.Empty;
                    return;
                }
                Status = (Callback)ResourceLookup.GetFlag(72100);
                ResultText = message.ToString();
            }
        }
    }
}
