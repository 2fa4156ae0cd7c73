/*
 * Runs a command-line tool that encrypts matching files in one directory. Main reads a path, an
 * extension and an optional log flag, then hands them to Processor.ProcessPath. That method checks
 * the directory, runs IntegrityChecker, and encrypts each top-level file whose extension matches,
 * restoring its attributes afterward. Argument indices, loop bounds, attribute values and result
 * codes come from EmbeddedReader, and messages come from StringTable.
 */
namespace App.Instances
{
    using System;
    using System.IO;
    using System.Linq;

    /// <summary>
    /// Config Encrypt of A262
    /// </summary>
    internal sealed class Program
    {
        /// <summary>
        /// Set only when the optional flag argument equals a table string, and ProcessPath receives
        /// it as its output switch.
        /// </summary>
        private static bool enableLog;

        /// <summary>
        /// Implements the service
        /// </summary>
        public sealed class Processor
        {
            public delegate void LogHandler(string msg);

            public event LogHandler EventStandardOutput;

            private bool enableStandardOutput;

            public enum ProcessResult
            {
                Success = 0,
                Skipped = 1,
                Failed = 2,
                Cancelled = 3,
                Unknown = 999
            }

            public Processor()
            {
            }

            public ProcessResult ProcessPath(string path,
                                             string extension,
                                             bool enableOutput)
            {
                // This is the starting result, kept when no branch below replaces it.
                ProcessResult result = (ProcessResult)EmbeddedReader.ReadInt32(120);
                this.enableStandardOutput = enableOutput;
                this.WriteLog(string.Concat(StringTable.GetString(280), path));
                if (Directory.Exists(path))
                {
                    if (new IntegrityChecker().Verify(StringTable.GetString(307)))
                    {
                        try
                        {
                            // Only files directly in path are listed, and subdirectories are not
                            // searched.
                            string[] files = Directory.GetFiles(path);
                            for (int i = EmbeddedReader.ReadInt32(124); i < files.Length; i += EmbeddedReader.ReadInt32(136))
                            {
                                string file = files[i];
                                // Path.GetExtension includes the leading dot and is lowercased
                                // here, so extension must be lowercase with its dot, for example
                                // ".xml", to match.
                                if (string.Equals(Path.GetExtension(file).ToLower(), extension))
                                {
                                    // One file name from the table is excluded even when its
                                    // extension matches.
                                    if (!Path.GetFileName(file).Equals(StringTable.GetString(324)))
                                    {
                                        this.WriteLog(string.Concat(StringTable.GetString(341), Path.GetFileName(file)));
                                        XmlCryptFile cryptFile = new XmlCryptFile(file, (XmlCryptMode)EmbeddedReader.ReadInt32(128));
                                        // The original attributes are saved, replaced for the
                                        // encryption, and restored in finally even if Encrypt
                                        // throws.
                                        FileAttributes attributes = File.GetAttributes(file);
                                        File.SetAttributes(file, (FileAttributes)EmbeddedReader.ReadInt32(132));
                                        try
                                        {
                                            ((IXmlCryptFile)cryptFile).Encrypt();
                                        }
                                        finally
                                        {
                                            File.SetAttributes(file, attributes);
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any exception stops the loop, so the files after the failing one are
                            // left untouched.
                            this.WriteLog(string.Concat(StringTable.GetString(366), ex.Message));
                            result = (ProcessResult)EmbeddedReader.ReadInt32(140);
                        }
                    }
                    else
                    {
                        // Verification failed, so no file is touched.
                        this.WriteLog(StringTable.GetString(401));
                        result = (ProcessResult)EmbeddedReader.ReadInt32(144);
                    }
                }
                else
                {
                    // The path is not an existing directory.
                    this.WriteLog(StringTable.GetString(460));
                    result = (ProcessResult)EmbeddedReader.ReadInt32(148);
                }
                return result;
            }

            /// <summary>
            /// Messages go out only when the latest ProcessPath call enabled output and a handler
            /// is attached; otherwise they are dropped.
            /// </summary>
            public void WriteLog(string message)
            {
                if (this.enableStandardOutput)
                {
                    if (this.EventStandardOutput != null)
                    {
                        this.EventStandardOutput(message);
                    }
                }
            }

            /// <summary>
            /// Prints usage straight to the console, whatever the output switch is set to.
            /// </summary>
            public void ShowUsage()
            {
                Console.WriteLine(StringTable.GetString(507));
                Console.WriteLine(StringTable.GetString(604));
                Console.WriteLine(StringTable.GetString(734));
                Console.WriteLine(StringTable.GetString(845));
            }
        }

        private static void Main(string[] args)
        {
            string extension = string.Empty;
            // With no arguments, nothing happens.
            if (args.Length != 0)
            {
                string path = args[EmbeddedReader.ReadInt32(0)];
                Program.Processor program = new Program.Processor();
                // With only a path given, the extension stays empty and usage is shown. Processing
                // does not run.
                if (args.Length > EmbeddedReader.ReadInt32(4))
                {
                    extension = args[EmbeddedReader.ReadInt32(8)].Trim();
                    if (args.Length > EmbeddedReader.ReadInt32(12))
                    {
                        // The flag is trimmed and compared exactly, so its case matters.
                        enableLog = string.Equals(args[EmbeddedReader.ReadInt32(16)].Trim(), StringTable.GetString(1));
                    }
                }
                else
                {
                    program.WriteLog(StringTable.GetString(6));
                    program.ShowUsage();
                    return;
                }
                program.ProcessPath(path, extension, enableLog);
            }
        }
    }
}
