/*
 * Turns each XML header file in a folder into two PDF files. It runs the header through two XSLT
 * templates and pipes each HTML result through an external converter process. A lazily created
 * singleton holds the folder and template paths, and QueueCleanup hands ProcessQueue to the thread
 * pool. ProcessQueue first deletes empty matching files, then calls RenderFile for each remaining
 * one and copies the source under another extension when IsCacheStale returns false. The static
 * ProcessSignal lets one waiter through at a time, so each file step is serialized against other
 * users of the same event.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Xml.Xsl;

namespace App
{
    internal sealed class CachedPdfRenderer
    {
        #region Fields

        /// <summary>
        /// GetInstance reads this without a lock, and volatile keeps that unlocked read from
        /// returning a stale null or reference.
        /// </summary>
        private static volatile CachedPdfRenderer instance = null;

        /// <summary>
        /// Starts signaled, so the first WaitOne returns at once. Being auto-reset, each Set then
        /// releases exactly one waiting thread.
        /// </summary>
        public static AutoResetEvent ProcessSignal;

        private static object syncRoot;

        #endregion

        #region Properties

        public string HeaderFolderPath
        {
            set { headerFolderPath = value; }
        }

        public string Format80CTemplatePath
        {
            set { format80CTemplatePath = value; }
        }

        /// <summary>
        /// DataPath and ProgramPath write the same fields as HeaderFolderPath and
        /// Format80CTemplatePath. Both fields must be set before work is queued or RenderFile is
        /// called.
        /// </summary>
        public string DataPath { set => HeaderFolderPath = value; }

        public string ProgramPath { set => Format80CTemplatePath = value; }

        #endregion

        #region Instance

        private CachedPdfRenderer()
        {
        }

        /// <summary>
        /// The outer test skips the lock once the instance exists. The inner test stops two threads
        /// that both saw null from each creating an instance.
        /// </summary>
        public static CachedPdfRenderer GetInstance()
        {
            if (instance == null)
            {
                lock (syncRoot)
                {
                    if (instance == null)
                        instance = new CachedPdfRenderer();
                }
            }

            return instance;
        }

        #endregion

        #region Fields

        private string headerFolderPath = null;

        private string format80CTemplatePath = null;
        #endregion

        #region Methods

        /// <summary>
        /// Returns at once, and ProcessQueue runs on a thread-pool thread, so the caller gets no
        /// result or completion signal.
        /// </summary>
        public void QueueCleanup()
        {
            ThreadPool.QueueUserWorkItem(WaitCallback);
        }

        /// <summary>
        /// Runs before any static member is used, so syncRoot and the event exist before
        /// GetInstance locks or a file step waits.
        /// </summary>
        static CachedPdfRenderer()
        {
            ProcessSignal = new AutoResetEvent(true);
            syncRoot = new object();
        }

        private void WaitCallback(object state)
        {
            ProcessQueue();
        }

        /// <summary>
        /// Makes two passes over the folder, listing it again after the first pass so that files
        /// deleted there are not rendered.
        /// </summary>
        private void ProcessQueue()
        {
            if (Directory.Exists(Licensing.DataPath))
            {
                string[] SourceFiles = System.IO.Directory.GetFiles(headerFolderPath, "*T.xml", System.IO.SearchOption.TopDirectoryOnly);

                for (int i = 0; i < SourceFiles.Length; i++)
                {
                    string FilePath = SourceFiles[i];

                    // Names containing this literal text are skipped in both passes.
                    if (!FilePath.Contains(".shadow.FilePath"))
                    {
                        // The Set below is always reached because the catch swallows delete
                        // failures, so one bad file does not leave the event unsignaled.
                        ProcessSignal.WaitOne();

                        try
                        {
                            // Checked again because another holder of the event may have removed
                            // the file since it was listed.
                            if (System.IO.File.Exists(FilePath))
                            {
                                if (new FileInfo(FilePath).Length == 0L)
                                {
                                    System.IO.File.Delete(FilePath);
                                }
                            }
                        }

                        catch (Exception ex)
                        {
                        }

                        ProcessSignal.Set();

                        // Give other compressors a chance to process file.

                        Thread.Sleep(ResourceLookup.GetFlag(46100));
                    }

                    // If there is still headers left,

                    // loop until all are processed.
                }

                // Relisting picks up the folder after the empty-file deletions above.
                SourceFiles = System.IO.Directory.GetFiles(headerFolderPath, "*T.xml", System.IO.SearchOption.TopDirectoryOnly);

                for (int i = 0; i < SourceFiles.Length; i++)
                {
                    string FilePath = SourceFiles[i];

                    if (!FilePath.Contains(".shadow.FilePath"))
                    {
                        ProcessSignal.WaitOne();

                        RenderFile(Path.GetFileNameWithoutExtension(FilePath));

                        try
                        {
                            // The copy happens only when IsCacheStale returns false. File.Copy
                            // without overwrite throws if the target exists, and that exception is
                            // swallowed, so an existing copy is kept.
                            if (!IsCacheStale(FilePath))
                            {
                                System.IO.File.Copy(FilePath, Path.ChangeExtension(FilePath, StringTable.GetString(36964)));
                            }
                        }

                        catch (Exception ex)
                        {
                        }

                        ProcessSignal.Set();

                        // Give other compressors a chance to process file.

                        Thread.Sleep(ResourceLookup.GetFlag(46116));
                    }

                    // If there is still headers left,

                    // loop until all are processed.
                }
            }
        }
        #endregion

        #region WriteHeader

        /// <summary>
        /// Rebuilds three paths from the bare file name inside headerFolderPath. For example,
        /// SourcePath "abcT" or "C:\x\abcT.xml" both give FileName "abcT". An empty header file is
        /// deleted and the method returns. Otherwise both PDFs are rendered only when either output
        /// is missing or empty, and a non-empty existing pair is left alone.
        /// </summary>
        public void RenderFile(string SourcePath)
        {
            string FileName = Path.GetFileNameWithoutExtension(SourcePath);

            string CompressHeaderPath = Path.Combine(headerFolderPath, FileName + StringTable.GetString(36973));
            // The shadow path is the compress path with extra text inserted at an offset counted
            // back from its end by the flag value.
            string ShadowHeaderPath = CompressHeaderPath.Insert(CompressHeaderPath.Length - ResourceLookup.GetFlag(46124), StringTable.GetString(36982));
            string HeaderPath = Path.Combine(headerFolderPath, FileName + StringTable.GetString(19142));

            try
            {
                if (System.IO.File.Exists(HeaderPath))
                {
                    if (new FileInfo(HeaderPath).Length == 0L)
                    {
                        System.IO.File.Delete(HeaderPath);
                        return;
                    }
                }
            }

            catch (Exception ex)
            {
            }

            FileMaintenance configuration = new FileMaintenance();
            Size size = default(Size);

            // The Exists tests come first and short-circuit, so FileInfo.Length is never read on a
            // missing file, where it would throw.
            if (!System.IO.File.Exists(CompressHeaderPath) || !System.IO.File.Exists(ShadowHeaderPath) || new FileInfo(CompressHeaderPath).Length == 0L || new FileInfo(ShadowHeaderPath).Length == 0L)
            {
                string tempFilePath = string.Empty;
                // A random scratch name in the header folder receives the HTML from both
                // transforms; the second transform overwrites the first result.
                string outputPath = Path.Combine(headerFolderPath, Path.GetRandomFileName());
                outputPath = Path.ChangeExtension(outputPath, StringTable.GetString(36985));

                try
                {
                    // An empty or null result means no report file was made, and nothing in this
                    // block runs.
                    tempFilePath = configuration.CreateReportFile(HeaderPath, ReportSettings.Instance.GetReportIndex(CounterSource.Current));

                    if (!string.IsNullOrEmpty(tempFilePath))
                    {
                        XslCompiledTransform transform = new XslCompiledTransform();

                        transform.Load(Path.Combine(format80CTemplatePath, StringTable.GetString(36994)));
                        transform.Transform(tempFilePath, outputPath);

                        // The same page size is used for both conversions.
                        size = new Size(ResourceLookup.GetFlag(46128), ResourceLookup.GetFlag(46132));

                        StreamReader streamReader = new StreamReader(outputPath);
                        System.IO.Stream printStream = new FileStream(CompressHeaderPath, FileMode.Create);
                        bool returnValue = HtmlToPdfConverter.ConvertHtml(string.Empty, streamReader, printStream, size);

                        // Closing here finishes the first PDF and frees outputPath for the second
                        // transform to overwrite.
                        printStream.Close();
                        streamReader.Close();

                        transform = new XslCompiledTransform();

                        transform.Load(Path.Combine(format80CTemplatePath, StringTable.GetString(37021)));
                        transform.Transform(tempFilePath, outputPath);

                        // The temporary report is deleted only after the second transform, since
                        // both transforms read it.
                        System.IO.File.Delete(tempFilePath);

                        streamReader = new StreamReader(outputPath);
                        printStream = new FileStream(ShadowHeaderPath, FileMode.Create);
                        returnValue = HtmlToPdfConverter.ConvertHtml(string.Empty, streamReader, printStream, size);

                        printStream.Close();
                        streamReader.Close();

                        System.IO.File.Delete(outputPath);
                        configuration.DeleteLogFiles();
                    }
                }

                catch (Exception ex)
                {
                    // On any failure the temporary report and log files are still removed.
                    if (!string.IsNullOrEmpty(tempFilePath))
                    {
                        System.IO.File.Delete(tempFilePath);
                    }

                    configuration.DeleteLogFiles();
                }

                // Runs after both success and failure, covering a scratch file written before a
                // later step threw.
                try
                {
                    if (System.IO.File.Exists(outputPath))
                    {
                        System.IO.File.Delete(outputPath);
                    }
                }

                catch (Exception ex)
                {
                }
            }
        }

        /// <summary>
        /// Returns true only when the compress file exists and exceeds one size threshold, and the
        /// shadow file exists and exceeds another; otherwise it returns false. Here the shadow path
        /// is built by appending a suffix to the file name.
        /// </summary>
        public static bool IsCacheStale(string filePath)
        {
            string compressHeaderPath = Path.Combine(Path.GetDirectoryName(filePath), Path.GetFileNameWithoutExtension(filePath) + StringTable.GetString(36973));
            string shadowHeaderPath = Path.Combine(Path.GetDirectoryName(filePath), Path.GetFileNameWithoutExtension(filePath) + StringTable.GetString(37050));

            // The && chain short-circuits, so Length is read only on files that exist.
            if (System.IO.File.Exists(compressHeaderPath) && new FileInfo(compressHeaderPath).Length > ResourceLookup.GetFlag(46144) && System.IO.File.Exists(shadowHeaderPath))
            {
                return new FileInfo(shadowHeaderPath).Length > ResourceLookup.GetFlag(46148);
            }

            return false;
        }

        private static class HtmlToPdfConverter
        {
            #region Methods
            /// <summary>
            /// Returns false if the process cannot start, true if all I/O steps finish, and false
            /// if any of them throws. In every started case the process is killed if still running,
            /// then released.
            /// </summary>
            public static bool ConvertHtml(string converterFolder, StreamReader htmlReader, Stream pdfStream, Size pageSize)
            {
                bool returnValue = false;
                bool doCleanup = false;

                Process xpdfProcess = null;
                ProcessStartInfo startInfo = new ProcessStartInfo();

                try
                {
                    startInfo.FileName = Path.Combine(converterFolder, StringTable.GetString(80006));
                    startInfo.WorkingDirectory = Path.GetDirectoryName(startInfo.FileName);
                    startInfo.UseShellExecute = false;
                    startInfo.CreateNoWindow = true;
                    startInfo.RedirectStandardInput = true;
                    startInfo.RedirectStandardOutput = true;
                    startInfo.RedirectStandardError = true;
                    startInfo.StandardOutputEncoding = Encoding.UTF8;
                    startInfo.StandardErrorEncoding = Encoding.UTF8;
                    startInfo.Arguments = StringTable.GetString(80037);
                    // If starting fails, the method returns before the cleanup block, while
                    // xpdfProcess is still null.
                    xpdfProcess = Process.Start(startInfo);
                }

                catch
                {
                    return false;
                }

                try
                {
                    // Standard error is drained asynchronously, so the converter cannot stall on a
                    // full error pipe while standard output is read synchronously below.
                    xpdfProcess.BeginErrorReadLine();
                    StreamWriter streamWriter = new StreamWriter(xpdfProcess.StandardInput.BaseStream, Encoding.UTF8);

                    streamWriter.AutoFlush = true;
                    streamWriter.Write(htmlReader.ReadToEnd());
                    // Closing the writer closes the process's standard input, so the converter
                    // sees end of input.
                    streamWriter.Close();

                    // Copies until the converter's output stream reports end of data.
                    CopyStream(xpdfProcess.StandardOutput.BaseStream, pdfStream);

                    xpdfProcess.StandardOutput.Close();

                    // Rewinding requires a seekable pdfStream, which a FileStream is.
                    pdfStream.Position = 0;

                    // Waits up to the flag's value in milliseconds. returnValue becomes true
                    // whether or not the process exited in that time.
                    bool inputEmpty = xpdfProcess.WaitForExit(ResourceLookup.GetFlag(89252));

                    returnValue = true;
                }

                catch
                {
                }

                finally
                {
                    // The finally always sets this, so cleanup runs after both success and a
                    // swallowed failure.
                    doCleanup = true;
                }

                if (doCleanup)
                {
                    try
                    {
                        // A converter still running after the timeout is killed, and any exception
                        // while releasing it is swallowed.
                        if (!xpdfProcess.HasExited)
                        {
                            xpdfProcess.Kill();
                        }

                        xpdfProcess.Close();
                        xpdfProcess.Dispose();
                    }

                    catch
                    {
                    }
                }

                return returnValue;
            }

            /// <summary>
            /// Copies in chunks of the flag's size until Read returns 0. A zero-length buffer makes
            /// the first Read return 0, so nothing would be copied.
            /// </summary>
            private static void CopyStream(Stream inputStream, Stream outputStream)
            {
                byte[] buffer = new byte[ResourceLookup.GetFlag(89264)];
                int bytesRead;

                while ((bytesRead = inputStream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    outputStream.Write(buffer, 0, bytesRead);
                }
            }
            #endregion
        }

        #endregion
    }
}
