/*
 * Builds report copies of a loaded ContainerPanel, exports the result files of its EmissionsTest
 * and CalcBridge items by writing a small header file and running an external process, and deletes
 * the files the export leaves in the application directory. CreateReportFile drives the main path:
 * it loads the panel, copies it into a new ItemList, runs ExportResults on the source and then
 * NormalizeResultPaths, and saves the copy. DeleteLogFiles removes the same four files that
 * ExportResults opens at its start, along with four more. The only instance state is the stamp,
 * which WriteWithStamp builds once and then reuses.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace App
{
    public sealed class FileMaintenance
    {
        /// <summary>
        /// Empty until the first WriteWithStamp call. After that it is reused for every later call
        /// on this instance, unless WriteStamp hands back an empty or null value, which makes the
        /// next call build a new one.
        /// </summary>
        private string stamp;

        public FileMaintenance()
        {
            stamp = String.Empty;
        }

        /// <summary>
        /// Opens and closes four fixed files, finds the result and reference paths among the
        /// panel's items, and exports each non-empty path through the three-argument overload. The
        /// final value is the AND of the item-scan flag and each export's outcome.
        /// </summary>
        private bool ExportResults(ContainerPanel panel)
        {
            string resultFile = String.Empty;
            string referenceFile = String.Empty;
            bool found = ResourceLookup.GetFlag(68876) != 0;

            // Each writer is opened and closed straight away. This creates the file if it is
            // missing and empties it unless the lookup value selects append mode. DeleteLogFiles
            // deletes these same four names.
            using (StreamWriter writer = new StreamWriter(Path.Combine(HostInfo2.ApplicationDirectory, StringTable.GetString(63311)), ResourceLookup.GetFlag(68880) != 0))
            {
                writer.Flush();
            }
            using (StreamWriter writer = new StreamWriter(Path.Combine(HostInfo2.ApplicationDirectory, StringTable.GetString(63356)), ResourceLookup.GetFlag(68884) != 0))
            {
                writer.Flush();
            }
            using (StreamWriter writer = new StreamWriter(Path.Combine(HostInfo2.ApplicationDirectory, StringTable.GetString(63407)), ResourceLookup.GetFlag(68888) != 0))
            {
                writer.Flush();
            }
            using (StreamWriter writer = new StreamWriter(Path.Combine(HostInfo2.ApplicationDirectory, StringTable.GetString(63462)), ResourceLookup.GetFlag(68892) != 0))
            {
                writer.Flush();
            }

            // Walks from LastIndex downward, and each hit overwrites the kept paths, so the values
            // that remain come from the lowest-indexed matching item. A CalcBridge sets only
            // resultFile, so referenceFile keeps whatever an EmissionsTest visited earlier in the
            // walk left there.
            for (int index = panel.LastIndex; index >= ResourceLookup.GetFlag(68908); index -= ResourceLookup.GetFlag(68904))
            {
                // The match is on the exact runtime type, so a subclass of EmissionsTest or
                // CalcBridge is skipped.
                if (panel.GetItem(index).GetType() != typeof(EmissionsTest))
                {
                    if (panel.GetItem(index).GetType() != typeof(CalcBridge))
                    {
                        continue;
                    }
                }
                if (panel.GetItem(index).GetType() == typeof(EmissionsTest))
                {
                    EmissionsTest test = panel.GetItem(index) as EmissionsTest;
                    resultFile = test.ResultFile;
                    referenceFile = test.ReferenceFile;
                    found = ResourceLookup.GetFlag(68896) != 0;
                }
                else if (panel.GetItem(index).GetType() == typeof(CalcBridge))
                {
                    resultFile = (panel.GetItem(index) as CalcBridge).ResultFile;
                    found = ResourceLookup.GetFlag(68900) != 0;
                }
            }
            if (!found)
            {
                return ResourceLookup.GetFlag(68912) != 0;
            }
            // The reference file is exported before the result file. The single & makes a failed
            // export pull the combined value down without skipping the other step.
            if (referenceFile != String.Empty)
            {
                found = ExportResults(panel, referenceFile, StringTable.GetString(63523)) & found;
            }
            // With no result path, the method returns a fixed lookup value, and the outcome of any
            // reference export above is discarded.
            if (resultFile == String.Empty)
            {
                return ResourceLookup.GetFlag(68916) != 0;
            }
            found = ExportResults(panel, resultFile, StringTable.GetString(63542)) & found;
            return found;
        }

        /// <summary>
        /// Writes six labelled lines (panel title, subject number, name, code, the given path, and
        /// the formatted creation time) to exportName plus a suffix in the application directory.
        /// It then starts an external program whose arguments contain exportName twice. The return
        /// value comes from one of two lookup values, picked by whether an exception was thrown.
        /// </summary>
        private bool ExportResults(ContainerPanel panel, string filePath, string exportName)
        {
            string title = panel.Header.Title;
            string name = panel.Subject.Name;
            string number = panel.Subject.Number;
            DateTime createdAt = panel.CreatedAt;
            string created = createdAt.ToString(StringTable.GetString(38570));
            string code = panel.Subject.Code;

            using (StreamWriter writer = new StreamWriter(Path.Combine(HostInfo2.ApplicationDirectory, exportName + StringTable.GetString(63555)), ResourceLookup.GetFlag(68920) != 0))
            {
                writer.WriteLine(StringTable.GetString(63564) + title);
                writer.WriteLine(StringTable.GetString(63573) + number);
                writer.WriteLine(StringTable.GetString(63582) + name);
                writer.WriteLine(StringTable.GetString(63591) + code);
                writer.WriteLine(StringTable.GetString(63600) + filePath);
                writer.WriteLine(StringTable.GetString(63609) + created);
            }

            try
            {
                Process process = new Process();
                ProcessStartInfo startInfo = new ProcessStartInfo(StringTable.GetString(63618));

                // The array length and the slot indices come from lookups. If a slot index falls
                // outside the array, the exception is caught below and the failure value is
                // returned.
                string[] parts = new string[ResourceLookup.GetFlag(68924)];
                parts[ResourceLookup.GetFlag(68928)] = StringTable.GetString(63633);
                parts[ResourceLookup.GetFlag(68932)] = exportName;
                parts[ResourceLookup.GetFlag(68936)] = StringTable.GetString(63650);
                parts[ResourceLookup.GetFlag(68940)] = exportName;
                parts[ResourceLookup.GetFlag(68944)] = StringTable.GetString(55647);
                string arguments = String.Concat(parts);

                // Under restricted licensing the same five-part layout is used, but the third
                // piece is replaced.
                if (Licensing.IsRestricted)
                {
                    string[] restrictedParts = new string[ResourceLookup.GetFlag(68948)];
                    restrictedParts[ResourceLookup.GetFlag(68952)] = StringTable.GetString(63633);
                    restrictedParts[ResourceLookup.GetFlag(68956)] = exportName;
                    restrictedParts[ResourceLookup.GetFlag(68960)] = StringTable.GetString(63717);
                    restrictedParts[ResourceLookup.GetFlag(68964)] = exportName;
                    restrictedParts[ResourceLookup.GetFlag(68968)] = StringTable.GetString(55647);
                    arguments = String.Concat(restrictedParts);
                }

                startInfo.UseShellExecute = ResourceLookup.GetFlag(68972) != 0;
                startInfo.CreateNoWindow = ResourceLookup.GetFlag(68976) != 0;
                startInfo.RedirectStandardOutput = ResourceLookup.GetFlag(68980) != 0;
                startInfo.Arguments = arguments;
                // The working directory is the application directory, where the header file was
                // just written, so relative names in the arguments resolve there.
                startInfo.WorkingDirectory = HostInfo2.ApplicationDirectory;
                process.StartInfo = startInfo;
                process.Start();
                // Standard output is drained before WaitForExit. This keeps the child from
                // blocking on a full output pipe while the parent waits for it to exit.
                if (startInfo.RedirectStandardOutput)
                {
                    process.StandardOutput.ReadToEnd();
                }
                process.WaitForExit();
            }
            catch (Exception)
            {
                return ResourceLookup.GetFlag(68984) != 0;
            }
            return ResourceLookup.GetFlag(68988) != 0;
        }

        /// <summary>
        /// Deletes eight fixed files from the application directory, each only if it exists. An
        /// exception from File.Delete, for example on a locked file, is not caught and stops the
        /// remaining deletions.
        /// </summary>
        public void DeleteLogFiles()
        {
            string logFile = Path.Combine(HostInfo2.ApplicationDirectory, StringTable.GetString(63794));
            if (File.Exists(logFile))
            {
                File.Delete(logFile);
            }
            logFile = Path.Combine(HostInfo2.ApplicationDirectory, StringTable.GetString(63815));
            if (File.Exists(logFile))
            {
                File.Delete(logFile);
            }
            logFile = Path.Combine(HostInfo2.ApplicationDirectory, StringTable.GetString(63842));
            if (File.Exists(logFile))
            {
                File.Delete(logFile);
            }
            logFile = Path.Combine(HostInfo2.ApplicationDirectory, StringTable.GetString(63863));
            if (File.Exists(logFile))
            {
                File.Delete(logFile);
            }
            logFile = Path.Combine(HostInfo2.ApplicationDirectory, StringTable.GetString(63311));
            if (File.Exists(logFile))
            {
                File.Delete(logFile);
            }
            logFile = Path.Combine(HostInfo2.ApplicationDirectory, StringTable.GetString(63356));
            if (File.Exists(logFile))
            {
                File.Delete(logFile);
            }
            logFile = Path.Combine(HostInfo2.ApplicationDirectory, StringTable.GetString(63407));
            if (File.Exists(logFile))
            {
                File.Delete(logFile);
            }
            logFile = Path.Combine(HostInfo2.ApplicationDirectory, StringTable.GetString(63462));
            if (File.Exists(logFile))
            {
                File.Delete(logFile);
            }
        }

        /// <summary>
        /// Returns the path of the saved report, or an empty string if the source fails to load or
        /// the report fails to save. The report gets a random name with a fixed extension and is
        /// placed in the source file's directory.
        /// </summary>
        public string CreateReportFile(string fileName, int index)
        {
            string reportFile = String.Empty;
            ContainerPanel source = new ContainerPanel(fileName, index);
            if (source.Load())
            {
                reportFile = Path.ChangeExtension(Path.Combine(Path.GetDirectoryName(fileName), Path.GetRandomFileName()), StringTable.GetString(63890));
                ItemList report = new ItemList(reportFile, (DocumentOptions)PrimaryRegistry.BuildRegistry());
                report.IsNew = ResourceLookup.GetFlag(68992) != 0;
                report.CreatedAt = source.CreatedAt;
                report.Reference = source.Reference;
                report.Variant = source.Variant;
                report.Notes = source.Notes;
                report.Header = source.Header;
                // The subject and conditions are added as children before the numbered items, so
                // they come first in the report.
                report.AddChild((IPlanVisitor)source.Subject);
                report.AddChild((IPlanVisitor)source.Conditions);
                // Copies items from a start index up to Header.ItemCount inclusive. It is bounded
                // by the header's count, not by LastIndex.
                for (int last = source.Header.ItemCount, position = ResourceLookup.GetFlag(68996); position <= last; position += ResourceLookup.GetFlag(69000))
                {
                    report.AddItem(source.GetItem(position));
                }
                // The export outcome is ignored here. Exporting runs before the paths are
                // normalized, so it sees them as stored.
                ExportResults(source);
                NormalizeResultPaths(source);
                // A failed save removes any partly written report file, so the caller never gets a
                // path to an incomplete file.
                if (!report.Save())
                {
                    if (File.Exists(reportFile))
                    {
                        File.Delete(reportFile);
                    }
                    reportFile = String.Empty;
                }
            }
            return reportFile;
        }

        /// <summary>
        /// Rewrites the stored result and reference paths of every exact-type EmissionsTest or
        /// CalcBridge through NormalizeSeparators, walking from LastIndex downward.
        /// </summary>
        private void NormalizeResultPaths(ContainerPanel panel)
        {
            for (int index = panel.LastIndex; index >= ResourceLookup.GetFlag(69008); index -= ResourceLookup.GetFlag(69004))
            {
                if (panel.GetItem(index).GetType() == typeof(EmissionsTest))
                {
                    EmissionsTest test = panel.GetItem(index) as EmissionsTest;
                    test.ResultFile = GeometryHelper.NormalizeSeparators(test.ResultFile);
                    test.ReferenceFile = GeometryHelper.NormalizeSeparators(test.ReferenceFile);
                }
                else if (panel.GetItem(index).GetType() == typeof(CalcBridge))
                {
                    CalcBridge bridge = panel.GetItem(index) as CalcBridge;
                    bridge.ResultFile = GeometryHelper.NormalizeSeparators(bridge.ResultFile);
                }
            }
        }

        /// <summary>
        /// Removes EmissionsTest and CalcBridge entries unless the current user options keep them.
        /// When they are kept, the panel is left unchanged.
        /// </summary>
        public static void PruneEntries(ContainerPanel panel)
        {
            int last = panel.LastIndex;
            if (!UserOptions.Current.KeepResultEntries)
            {
                // Walking backward means RemoveAt does not shift the indices still to be visited.
                // The bound is a strict >, unlike the >= used in the other loops.
                for (int index = last; index > ResourceLookup.GetFlag(69016); index -= ResourceLookup.GetFlag(69012))
                {
                    // Every visited item must be a TestStep. Otherwise the as-cast yields null and
                    // the GetType call below throws.
                    StateSnapshot item = panel.GetItem(index) as TestStep;
                    if (item.GetType() != typeof(EmissionsTest))
                    {
                        if (item.GetType() != typeof(CalcBridge))
                        {
                            continue;
                        }
                    }
                    panel.RemoveAt(index);
                }
            }
        }

        /// <summary>
        /// Builds the stamp on first use and then passes it by reference to WriteStamp, which may
        /// replace it. The returned bool comes straight from WriteStamp.
        /// </summary>
        public bool WriteWithStamp(string fileName, int index)
        {
            if (String.IsNullOrEmpty(stamp))
            {
                DateTime now = DateTime.Now;
                // The stamp is the tick count, two table strings, and the millisecond from a
                // second clock read, all encoded together. For example, millisecond 7 is appended
                // as "7", with no zero padding.
                stamp = now.Ticks.ToString();
                stamp = stamp + StringTable.GetString(63897);
                stamp = stamp + StringTable.GetString(63910);
                string prefix = stamp;
                now = DateTime.Now;
                int millisecond = now.Millisecond;
                stamp = prefix + millisecond.ToString();
                stamp = TokenBuilder.Encode(stamp, (FileAccessMode)ResourceLookup.GetFlag(69020));
            }
            return new ContainerPanel(fileName, index).WriteStamp(ref stamp);
        }
    }
}
