/*
 * Finds test plans for a part number by reading a manufacturer lookup file and, through
 * CustomerLocator, a customer folder under RootFolder, then exposes the matches by index. Callers
 * set RootFolder, FilePrefix, FileNameSelector, FileExtension, the two search flags and the
 * normalisation options before calling LoadEntries. LoadEntries fills matchingEntries (sorted by
 * injector name), allEntries (every parsed manufacturer line) and the parallel InjectorNames and
 * CustomerFlags arrays. The per-index accessors and GetMatchingInjectors read those lists, so they
 * only make sense after LoadEntries. ParseBaseTestPlan reads a second lookup file derived from a
 * plan path and fills BaseName and BaseInjectors, sharing ParseHeader, ValidateHeader and the
 * lookupLines field with LoadEntries.
 */
namespace FileStorage {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    internal sealed class TestPlanSearcher {
        private string rootFolder;
        private string currentFile;
        private string filePrefix;
        private string fileNameSelector;
        private bool searchManufacturer;
        private bool searchCustomer;
        private string fileExtension;
        private string[] injectorNames;
        private bool[] customerFlags;
        /// <summary>
        /// Holds the lines of whichever lookup file was read last; LoadEntries and
        /// ParseBaseTestPlan both overwrite it, first with the whole file and then with only the
        /// lines after the header.
        /// </summary>
        private string[] lookupLines;
        private CustomerLocator customerLocator;
        /// <summary>
        /// Entries whose prefix and normalised part number match, from both sources; after
        /// LoadEntries it is sorted by InjectorName, and its positions are the indices that every
        /// GetEntry method and BuildEntryName take.
        /// </summary>
        private List<InjectorEntry> matchingEntries;
        /// <summary>
        /// Every manufacturer lookup line that parsed, whether it matched or not; customer files
        /// are never added here, so GetMatchingInjectors searches manufacturer entries only.
        /// </summary>
        private List<InjectorEntry> allEntries;
        private string baseName;
        private List<string> baseInjectors;
        /// <summary>
        /// Filled field by field by ParseHeader and not reset between files, so a key absent from a
        /// later header keeps the value taken from an earlier one.
        /// </summary>
        private PartNumberParts partNumberParts;
        private bool ignoreWhitespace;
        /// <summary>
        /// Characters dropped by NormalizePartNumber; an empty list turns that filtering step off.
        /// </summary>
        private List<char> ignoredCharacters;
        /// <summary>
        /// Key delegate for the sort in LoadEntries, created on first use and then shared by all
        /// instances through this static field.
        /// </summary>
        private static Func<InjectorEntry, string> injectorNameSelector;
        /// <summary>
        /// Array sizes and both search flags come from BlobReader values rather than literals;
        /// LoadEntries later replaces both arrays with ones sized to the number of matches.
        /// </summary>
        public TestPlanSearcher() {
            this.ignoredCharacters = new List<char>();
            this.rootFolder = string.Empty;
            this.currentFile = string.Empty;
            this.filePrefix = string.Empty;
            this.fileNameSelector = string.Empty;
            this.fileExtension = string.Empty;
            this.injectorNames = new string[BlobReader.ReadInt32(544)];
            this.customerFlags = new bool[BlobReader.ReadInt32(548)];
            this.lookupLines = new string[BlobReader.ReadInt32(552)];
            this.matchingEntries = new List<InjectorEntry>();
            this.allEntries = new List<InjectorEntry>();
            this.customerLocator = new CustomerLocator();
            this.searchManufacturer = BlobReader.ReadInt32(556) != 0;
            this.searchCustomer = BlobReader.ReadInt32(560) != 0;
            this.baseName = string.Empty;
            this.baseInjectors = new List<string>();
            // The default value leaves all seven parts null until a header line supplies them.
            this.partNumberParts = default(PartNumberParts);
        }
        [System.ComponentModel.Description("Gets, Sets the root folder for searching.")]
        public string RootFolder {
            get {
                return this.rootFolder;
            }
            set {
                this.rootFolder = value;
            }
        }
        [System.ComponentModel.Description("Gets, sets character sequence used to select filenames.")]
        public string FileNameSelector {
            get {
                return this.fileNameSelector;
            }
            set {
                this.fileNameSelector = value;
            }
        }
        [System.ComponentModel.Description("Gets, sets the file extension used in selecting files.")]
        public string FileExtension {
            get {
                return this.fileExtension;
            }
            set {
                this.fileExtension = value;
            }
        }
        [System.ComponentModel.Description("Gets, sets the file prefix used in selecting files.")]
        public string FilePrefix {
            get {
                return this.filePrefix;
            }
            set {
                this.filePrefix = value;
            }
        }
        [System.ComponentModel.Description("Gets the matching list of injectors found in the testplan lookup file.")]
        public string[] InjectorNames {
            get {
                return this.injectorNames;
            }
        }
        [System.ComponentModel.Description("Gets the matching list of file categories (Torvomex/Customer) for the InjectorList entries.")]
        public bool[] CustomerFlags {
            get {
                return this.customerFlags;
            }
        }
        [System.ComponentModel.Description("Gets, sets the manufacturer search location.")]
        public bool SearchManufacturer {
            get {
                return this.searchManufacturer;
            }
            set {
                this.searchManufacturer = value;
            }
        }
        [System.ComponentModel.Description("Gets, sets the customer search location.")]
        public bool SearchCustomer {
            get {
                return this.searchCustomer;
            }
            set {
                this.searchCustomer = value;
            }
        }
        [System.ComponentModel.Description("Gets the matching list of base injectors found in the base testplan lookup file.")]
        public List<string> BaseInjectors {
            get {
                return this.baseInjectors;
            }
        }
        [System.ComponentModel.Description("Gets the base name from the test plan name.")]
        public string BaseName {
            get {
                return this.baseName;
            }
        }
        /// <summary>
        /// Read only by NormalizePartNumber, which LoadEntries applies to both the lookup field and
        /// the selector, so it must be set before LoadEntries to take effect.
        /// </summary>
        [System.ComponentModel.Description("Ignore white space charecters when matching part numbers (Torvomex test plans only.")]
        public bool IgnoreWhitespace {
            set {
                this.ignoreWhitespace = value;
            }
        }
        [System.ComponentModel.Description("Ignore white space charecters when matching part numbers (Torvomex test plans only.")]
        public List<char> IgnoredCharacters {
            set {
                this.ignoredCharacters = value;
            }
        }
        /// <summary>
        /// Rebuilds both entry lists from scratch, so a second call does not accumulate the first
        /// call's results. The returned count starts from a BlobReader value (a different one once
        /// the manufacturer file is read), grows by a fixed step per manufacturer match and by
        /// whatever customerLocator.LoadEntries returns, while customer matches add nothing, so it
        /// need not equal InjectorNames.Length.
        /// </summary>
        public int LoadEntries() {
            int count = BlobReader.ReadInt32(144);
            this.matchingEntries = EntryListFactory.Invoke();
            this.allEntries = EntryListFactory.Invoke();
            if (this.searchManufacturer) {
                // The lookup path joins rootFolder with a fixed table name; when the
                // SingletonHolder38 check on it fails, the manufacturer search is skipped without
                // any error.
                string lookupFile = SingletonHolder08.Invoke(this.rootFolder, StringTable.ReadString(343));
                if (SingletonHolder38.Invoke(lookupFile)) {
                    TextFileReader reader = new TextFileReader(lookupFile, (SplitMode)BlobReader.ReadInt32(152));
                    this.lookupLines = reader.ReadLines();
                    // ValidateHeader checks one line at a fixed offset below headerCount and
                    // throws TextFileException if it does not fit, which stops the whole load
                    // before any entry is built.
                    int headerCount = this.ParseHeader(this.lookupLines);
                    this.ValidateHeader(this.lookupLines[headerCount - BlobReader.ReadInt32(156)], StringTable.ReadString(382));
                    // Only lines from headerCount onward are kept; if ParseHeader counted every
                    // line, bodyLines is empty and the loop below adds nothing.
                    string[] bodyLines = new string[this.lookupLines.Length - headerCount];
                    ArrayCopier.Invoke(this.lookupLines, headerCount, bodyLines, BlobReader.ReadInt32(160), this.lookupLines.Length - headerCount);
                    this.lookupLines = bodyLines;
                    count = BlobReader.ReadInt32(164);
                    for (int lineIndex = BlobReader.ReadInt32(172); lineIndex < this.lookupLines.Length; lineIndex += BlobReader.ReadInt32(268)) {
                        try {
                            InjectorEntry entry = default(InjectorEntry);
                            string line = this.lookupLines[lineIndex];
                            char[] separator = new char[BlobReader.ReadInt32(176)];
                            separator[BlobReader.ReadInt32(180)] = (char)BlobReader.ReadInt32(184);
                            string[] fields = SharedHolder20.Invoke(line, separator);
                            entry.InjectorName = fields[BlobReader.ReadInt32(188)];
                            entry.TestPlanName = fields[BlobReader.ReadInt32(192)];
                            entry.Comment = fields[BlobReader.ReadInt32(196)];
                            entry.TypeCode = SingletonHolder28.Invoke(fields[BlobReader.ReadInt32(200)]);
                            // IsCustomer comes from a fixed BlobReader value, not from the line,
                            // so every manufacturer entry gets the same flag.
                            entry.IsCustomer = BlobReader.ReadInt32(204) != 0;
                            entry.Revision = (uint)BlobReader.ReadInt32(208);
                            entry.Description = "";
                            entry.Remarks = "";
                            // The optional Revision, Description and Remarks fields are read only
                            // when the line has enough fields and that field fails the
                            // SingletonHolder35 test; otherwise they keep the defaults set just
                            // above.
                            if (fields.Length > BlobReader.ReadInt32(212)) {
                                if (!SingletonHolder35.Invoke(fields[BlobReader.ReadInt32(216)])) {
                                    entry.Revision = SingletonHolder28.Invoke(fields[BlobReader.ReadInt32(220)]);
                                }
                                if (fields.Length > BlobReader.ReadInt32(224)) {
                                    if (!SingletonHolder35.Invoke(fields[BlobReader.ReadInt32(228)])) {
                                        entry.Description = fields[BlobReader.ReadInt32(232)];
                                    }
                                    if (fields.Length > BlobReader.ReadInt32(236) && !SingletonHolder35.Invoke(fields[BlobReader.ReadInt32(240)])) {
                                        entry.Remarks = fields[BlobReader.ReadInt32(244)];
                                    }
                                }
                            }
                            // This length comparison guards the prefix extraction on the next
                            // line: for a field shorter than FilePrefix, SharedHolder26 is not
                            // called, and such an entry can still reach allEntries but never
                            // matchingEntries.
                            if (LengthOf.Invoke(fields[BlobReader.ReadInt32(248)]) >= LengthOf.Invoke(this.filePrefix)) {
                                if (SingletonHolder37.Invoke(SharedHolder26.Invoke(fields[BlobReader.ReadInt32(252)], BlobReader.ReadInt32(256), LengthOf.Invoke(this.filePrefix)), this.filePrefix)) {
                                    // Both sides pass through NormalizePartNumber and then
                                    // SharedHolder06, so IgnoreWhitespace and IgnoredCharacters
                                    // affect the lookup field and the selector in the same way.
                                    if (SharedHolder56.Invoke(SharedHolder06.Invoke(this.NormalizePartNumber(fields[BlobReader.ReadInt32(260)])), SharedHolder06.Invoke(this.NormalizePartNumber(this.fileNameSelector)))) {
                                        EntryListAdder.Invoke(this.matchingEntries, entry);
                                        count += BlobReader.ReadInt32(264);
                                    }
                                }
                            }
                            // Added after the match tests so allEntries holds every line that
                            // parsed, which GetMatchingInjectors needs to find injectors sharing a
                            // test plan.
                            EntryListAdder.Invoke(this.allEntries, entry);
                        } catch {
                            throw SingletonHolder30.Invoke(SingletonHolder14.Invoke(StringTable.ReadString(403), SharedHolder48.Invoke(this.lookupLines[lineIndex])));
                        }
                    }
                }
            }
            if (this.searchCustomer) {
                // The locator's own FileNameSelector is left empty; filtering by part number
                // happens in the loop below against the normalised selector key.
                this.customerLocator.SearchFolder = SingletonHolder08.Invoke(this.rootFolder, StringTable.ReadString(454));
                this.customerLocator.Extension = this.fileExtension;
                this.customerLocator.FileNameSelector = "";
                this.customerLocator.FilePrefix = this.filePrefix;
                count += this.customerLocator.LoadEntries();
                // Computed once, outside the loop, because it does not depend on the file being
                // examined.
                string selectorKey = SharedHolder06.Invoke(this.NormalizePartNumber(this.fileNameSelector));
                int fileIndex = BlobReader.ReadInt32(272);
                while (fileIndex < this.customerLocator.FoundFiles.Length) {
                    string fileName = SingletonHolder01.Invoke(this.customerLocator.FoundFiles[fileIndex]);
                    string fileKey = SharedHolder06.Invoke(this.NormalizePartNumber(fileName));
                    if (!SharedHolder56.Invoke(SharedHolder05.Invoke(fileName), StringTable.ReadString(471))) {
                        if (SharedHolder56.Invoke(fileKey, selectorKey)) {
                            // Customer entries use the file name for both InjectorName and
                            // TestPlanName and are added to matchingEntries only; their code,
                            // revision and IsCustomer flag come from fixed BlobReader values.
                            InjectorEntry customerEntry = default(InjectorEntry);
                            customerEntry.InjectorName = fileName;
                            customerEntry.TestPlanName = fileName;
                            customerEntry.Comment = string.Empty;
                            customerEntry.TypeCode = (uint)BlobReader.ReadInt32(276);
                            customerEntry.Revision = (uint)BlobReader.ReadInt32(280);
                            customerEntry.IsCustomer = BlobReader.ReadInt32(284) != 0;
                            customerEntry.Description = "";
                            customerEntry.Remarks = "";
                            EntryListAdder.Invoke(this.matchingEntries, customerEntry);
                        }
                    }
                    fileIndex += BlobReader.ReadInt32(288);
                }
            }
            Func<InjectorEntry, string> keySelector;
            if ((keySelector = TestPlanSearcher.injectorNameSelector) == null) {
                keySelector = (TestPlanSearcher.injectorNameSelector = new Func<InjectorEntry, string>(SelectInjectorName));
            }
            // OrderBy is a stable sort, so entries with equal injector names keep their load
            // order, manufacturer ones before customer ones. For example, names loaded as B7 then
            // A2 end with A2 at index 0, so BuildEntryName(0) and InjectorNames[0] both refer to
            // A2.
            List<InjectorEntry> sortedEntries = this.matchingEntries.OrderBy(keySelector).ToList();
            this.matchingEntries = sortedEntries;
            // Both arrays are sized from the sorted list and filled in the same loop, so
            // InjectorNames[i] and CustomerFlags[i] describe matchingEntries[i].
            this.injectorNames = new string[SharedHolder15.Invoke(this.matchingEntries)];
            this.customerFlags = new bool[SharedHolder15.Invoke(this.matchingEntries)];
            for (int index = BlobReader.ReadInt32(292); index < SharedHolder15.Invoke(this.matchingEntries); index += BlobReader.ReadInt32(296)) {
                string[] names = this.injectorNames;
                int slot = index;
                InjectorEntry entry = EntryAccessor.Invoke(this.matchingEntries, index);
                names[slot] = entry.InjectorName;
                this.customerFlags[index] = EntryAccessor.Invoke(this.matchingEntries, index).IsCustomer;
            }
            return count;
        }
        /// <summary>
        /// With neither option set, this returns fileStr as it is. With only ignoredCharacters
        /// set, it filters fileStr.
        /// </summary>
        public string NormalizePartNumber(string fileStr) {
            // The builder is created per call, so each normalisation starts empty; it is used only
            // when IgnoredCharacters has entries.
            StringBuilder builder = SingletonHolder33.Invoke();
            string result = fileStr;
            // The character filter below reads result, not fileStr, so with both options set it
            // works on the output of this whitespace step.
            if (this.ignoreWhitespace) {
                result = StringJoiner.Invoke("", SharedHolder07.Invoke(fileStr, null, (StringSplitOptions)BlobReader.ReadInt32(300)));
            }
            // A zero count skips the filter entirely, leaving result as the whitespace step
            // produced it.
            if (CharListCounter.Invoke(this.ignoredCharacters) != 0) {
                string source = result;
                for (int index = BlobReader.ReadInt32(304); index < LengthOf.Invoke(source); index += BlobReader.ReadInt32(308)) {
                    char character = SharedHolder08.Invoke(source, index);
                    if (!SharedHolder38.Invoke(this.ignoredCharacters, character)) {
                        SharedHolder18.Invoke(builder, character);
                    }
                }
                result = SharedHolder48.Invoke(builder);
            }
            return result;
        }
        /// <summary>
        /// Clears BaseInjectors first, so each call replaces the previous list even when no lookup
        /// file is found. partNos is split by a separator and must yield enough parts for the fixed
        /// indices used below, otherwise an index exception escapes, since unlike LoadEntries there
        /// is no catch here.
        /// </summary>
        public int ParseBaseTestPlan(string partNos) {
            SharedHolder24.Invoke(this.baseInjectors);
            string path = partNos;
            char[] pathSeparator = new char[BlobReader.ReadInt32(312)];
            pathSeparator[BlobReader.ReadInt32(316)] = (char)BlobReader.ReadInt32(320);
            string[] pathParts = SharedHolder20.Invoke(path, pathSeparator);
            // lastPart and planFile are both taken by counting back from the end of pathParts, so
            // they do not depend on the total number of parts; baseName comes from lastPart after
            // a second split.
            string lastPart = pathParts[pathParts.Length - BlobReader.ReadInt32(324)];
            char[] nameSeparator = new char[BlobReader.ReadInt32(328)];
            nameSeparator[BlobReader.ReadInt32(332)] = (char)BlobReader.ReadInt32(336);
            string[] nameParts = SharedHolder20.Invoke(lastPart, nameSeparator);
            string planFile = pathParts[pathParts.Length - BlobReader.ReadInt32(340)];
            this.baseName = nameParts[BlobReader.ReadInt32(344)];
            // When the SingletonHolder37 test on baseName passes, a table string is appended
            // before baseName is used in the path, so BaseName reports the extended form.
            if (SingletonHolder37.Invoke(this.baseName, StringTable.ReadString(482))) {
                this.baseName = SingletonHolder14.Invoke(this.baseName, StringTable.ReadString(493));
            }
            // The lookup path is assembled from four leading parts of partNos with table strings
            // between them, then baseName and a trailing table string, all joined by
            // SingletonHolder23.
            string[] pathItems = new string[BlobReader.ReadInt32(348)];
            pathItems[BlobReader.ReadInt32(352)] = pathParts[BlobReader.ReadInt32(356)];
            pathItems[BlobReader.ReadInt32(360)] = StringTable.ReadString(506);
            pathItems[BlobReader.ReadInt32(364)] = pathParts[BlobReader.ReadInt32(368)];
            pathItems[BlobReader.ReadInt32(372)] = StringTable.ReadString(506);
            pathItems[BlobReader.ReadInt32(376)] = pathParts[BlobReader.ReadInt32(380)];
            pathItems[BlobReader.ReadInt32(384)] = StringTable.ReadString(506);
            pathItems[BlobReader.ReadInt32(388)] = pathParts[BlobReader.ReadInt32(392)];
            pathItems[BlobReader.ReadInt32(396)] = StringTable.ReadString(509);
            pathItems[BlobReader.ReadInt32(400)] = this.baseName;
            pathItems[BlobReader.ReadInt32(404)] = StringTable.ReadString(532);
            path = SingletonHolder23.Invoke(pathItems);
            // If the check on the built path fails, the method returns without touching
            // lookupLines, and BaseInjectors stays empty.
            if (SingletonHolder38.Invoke(path)) {
                TextFileReader reader = new TextFileReader(path, (SplitMode)BlobReader.ReadInt32(412));
                this.lookupLines = reader.ReadLines();
                // Same header handling as LoadEntries: ParseHeader also overwrites partNumberParts
                // from this file, and ValidateHeader can throw before any body line is read.
                int headerCount = this.ParseHeader(this.lookupLines);
                this.ValidateHeader(this.lookupLines[headerCount - BlobReader.ReadInt32(416)], StringTable.ReadString(382));
                string[] bodyLines = new string[this.lookupLines.Length - headerCount];
                ArrayCopier.Invoke(this.lookupLines, headerCount, bodyLines, BlobReader.ReadInt32(420), this.lookupLines.Length - headerCount);
                this.lookupLines = bodyLines;
                for (int lineIndex = BlobReader.ReadInt32(428); lineIndex < this.lookupLines.Length; lineIndex += BlobReader.ReadInt32(468)) {
                    string line = this.lookupLines[lineIndex];
                    char[] fieldSeparator = new char[BlobReader.ReadInt32(432)];
                    fieldSeparator[BlobReader.ReadInt32(436)] = (char)BlobReader.ReadInt32(440);
                    string[] fields = SharedHolder20.Invoke(line, fieldSeparator);
                    string planName = fields[BlobReader.ReadInt32(444)];
                    char[] planSeparator = new char[BlobReader.ReadInt32(448)];
                    planSeparator[BlobReader.ReadInt32(452)] = (char)BlobReader.ReadInt32(456);
                    string[] planParts = SharedHolder20.Invoke(planName, planSeparator);
                    // An injector is recorded when planFile passes the SingletonHolder37 test
                    // against the last part of this line's split plan name; several lines can add
                    // to BaseInjectors.
                    if (SingletonHolder37.Invoke(planFile, planParts[planParts.Length - BlobReader.ReadInt32(460)])) {
                        ListAppender.Invoke(this.baseInjectors, fields[BlobReader.ReadInt32(464)]);
                    }
                }
            }
            // The return value is a fixed BlobReader value whether or not anything was found; the
            // results are in BaseName and BaseInjectors.
            return BlobReader.ReadInt32(472);
        }
        /// <summary>
        /// Throws TextFileReader.TextFileException naming currentFile when the SharedHolder05 form
        /// of headerLine fails the SharedHolder56 test against expected; both callers pass the same
        /// table string.
        /// </summary>
        private void ValidateHeader(string headerLine, string expected) {
            if (!SharedHolder56.Invoke(SharedHolder05.Invoke(headerLine), expected)) {
                throw new TextFileReader.TextFileException(SingletonHolder14.Invoke(StringTable.ReadString(573), this.currentFile));
            }
        }
        /// <summary>
        /// Walks from the top and stops at the first line without the marker character. headerCount
        /// advances before that test, so the stopping line is already counted; if every line has
        /// the marker, the loop runs to the end of the array and counts them all.
        /// </summary>
        private int ParseHeader(string[] lines) {
            int headerCount = BlobReader.ReadInt32(476);
            for (int index = BlobReader.ReadInt32(480); index < lines.Length; index += BlobReader.ReadInt32(520)) {
                headerCount += BlobReader.ReadInt32(484);
                if (!lines[index].Contains((char)BlobReader.ReadInt32(488))) {
                    break;
                }
                if (SharedHolder56.Invoke(lines[index], StringTable.ReadString(654))) {
                    // Each key test is independent rather than an else-if chain, so one line can
                    // set several parts, and a later line with the same key overwrites the earlier
                    // value.
                    this.partNumberParts.Part1 = SharedHolder51.Invoke(SharedHolder28.Invoke(lines[index], SharedHolder35.Invoke(lines[index], StringTable.ReadString(703)) + BlobReader.ReadInt32(492)));
                }
                if (SharedHolder56.Invoke(lines[index], StringTable.ReadString(708))) {
                    this.partNumberParts.Part2 = SharedHolder51.Invoke(SharedHolder28.Invoke(lines[index], SharedHolder35.Invoke(lines[index], StringTable.ReadString(703)) + BlobReader.ReadInt32(496)));
                }
                if (SharedHolder56.Invoke(lines[index], StringTable.ReadString(741))) {
                    this.partNumberParts.Part3 = SharedHolder51.Invoke(SharedHolder28.Invoke(lines[index], SharedHolder35.Invoke(lines[index], StringTable.ReadString(703)) + BlobReader.ReadInt32(500)));
                }
                if (SharedHolder56.Invoke(lines[index], StringTable.ReadString(778))) {
                    this.partNumberParts.Part4 = SharedHolder51.Invoke(SharedHolder28.Invoke(lines[index], SharedHolder35.Invoke(lines[index], StringTable.ReadString(703)) + BlobReader.ReadInt32(504)));
                }
                if (SharedHolder56.Invoke(lines[index], StringTable.ReadString(821))) {
                    this.partNumberParts.Part5 = SharedHolder51.Invoke(SharedHolder28.Invoke(lines[index], SharedHolder35.Invoke(lines[index], StringTable.ReadString(703)) + BlobReader.ReadInt32(508)));
                }
                if (SharedHolder56.Invoke(lines[index], StringTable.ReadString(838))) {
                    this.partNumberParts.Part6 = SharedHolder51.Invoke(SharedHolder28.Invoke(lines[index], SharedHolder35.Invoke(lines[index], StringTable.ReadString(703)) + BlobReader.ReadInt32(512)));
                }
                if (SharedHolder56.Invoke(lines[index], StringTable.ReadString(869))) {
                    this.partNumberParts.Part7 = SharedHolder51.Invoke(SharedHolder28.Invoke(lines[index], SharedHolder35.Invoke(lines[index], StringTable.ReadString(703)) + BlobReader.ReadInt32(516)));
                }
            }
            return headerCount;
        }
        /// <summary>
        /// Builds the file path of a matched entry: the folder is empty when the TestPlanName test
        /// against string.Empty passes, otherwise rootFolder plus a customer or manufacturer
        /// subfolder string. Customer entries always get a suffix, and manufacturer entries get the
        /// same string only when the SingletonHolder27 test on the tail of TestPlanName passes.
        /// </summary>
        public string BuildEntryName(int index) {
            string folder = this.rootFolder;
            InjectorEntry entry = EntryAccessor.Invoke(this.matchingEntries, index);
            if (SingletonHolder37.Invoke(entry.TestPlanName, string.Empty)) {
                folder = string.Empty;
            } else if (EntryAccessor.Invoke(this.matchingEntries, index).IsCustomer) {
                folder = SingletonHolder14.Invoke(folder, StringTable.ReadString(890));
            } else {
                folder = SingletonHolder14.Invoke(folder, StringTable.ReadString(506));
            }
            string fullName = SingletonHolder14.Invoke(folder, EntryAccessor.Invoke(this.matchingEntries, index).TestPlanName);
            if (!EntryAccessor.Invoke(this.matchingEntries, index).IsCustomer) {
                string planName = EntryAccessor.Invoke(this.matchingEntries, index).TestPlanName;
                if (SingletonHolder27.Invoke(SharedHolder05.Invoke(SharedHolder28.Invoke(planName, LengthOf.Invoke(EntryAccessor.Invoke(this.matchingEntries, index).TestPlanName) - BlobReader.ReadInt32(524))), StringTable.ReadString(911))) {
                    fullName = SingletonHolder14.Invoke(fullName, StringTable.ReadString(911));
                }
            } else {
                fullName = SingletonHolder14.Invoke(fullName, StringTable.ReadString(930));
            }
            return fullName;
        }
        /// <summary>
        /// Customer entries never get a comment; manufacturer ones get Comment combined with a
        /// table string when the SingletonHolder27 test against string.Empty passes, otherwise the
        /// empty string is returned.
        /// </summary>
        public string GetEntryComment(int index) {
            string comment = string.Empty;
            if (!EntryAccessor.Invoke(this.matchingEntries, index).IsCustomer && SingletonHolder27.Invoke(EntryAccessor.Invoke(this.matchingEntries, index).Comment, string.Empty)) {
                comment = SingletonHolder13.Invoke(EntryAccessor.Invoke(this.matchingEntries, index).Comment, StringTable.ReadString(939));
            }
            return comment;
        }
        /// <summary>
        /// These accessors read matchingEntries in sorted order, so index must come from the
        /// InjectorNames array produced by the latest LoadEntries.
        /// </summary>
        public uint GetEntryCode(int index) {
            return EntryAccessor.Invoke(this.matchingEntries, index).TypeCode;
        }
        public uint GetEntryRevision(int index) {
            return EntryAccessor.Invoke(this.matchingEntries, index).Revision;
        }
        public string GetEntryDescription(int index) {
            return EntryAccessor.Invoke(this.matchingEntries, index).Description;
        }
        public string GetEntryRemarks(int index) {
            return EntryAccessor.Invoke(this.matchingEntries, index).Remarks;
        }
        /// <summary>
        /// Returns null rather than an empty list when the selected entry's TestPlanName fails the
        /// test against string.Empty, so callers must check for null. Otherwise it collects the
        /// InjectorName of every allEntries item whose TestPlanName passes the SingletonHolder37
        /// test against it; since allEntries holds only manufacturer lines, even a customer entry
        /// can only collect manufacturer names.
        /// </summary>
        public List<string> GetMatchingInjectors(int index) {
            List<string> injectors = SingletonHolder24.Invoke();
            InjectorEntry selected = EntryAccessor.Invoke(this.matchingEntries, index);
            if (SingletonHolder27.Invoke(selected.TestPlanName, string.Empty)) {
                for (int entryIndex = BlobReader.ReadInt32(528); entryIndex < Enumerable.Count(this.allEntries); entryIndex += BlobReader.ReadInt32(532)) {
                    string planName = EntryAccessor.Invoke(this.matchingEntries, index).TestPlanName;
                    InjectorEntry candidate = EntryAccessor.Invoke(this.allEntries, entryIndex);
                    if (SingletonHolder37.Invoke(planName, candidate.TestPlanName)) {
                        List<string> target = injectors;
                        candidate = EntryAccessor.Invoke(this.allEntries, entryIndex);
                        ListAppender.Invoke(target, candidate.InjectorName);
                    }
                }
            } else {
                injectors = null;
            }
            return injectors;
        }
        /// <summary>
        /// Same search keyed by a plan name string instead of a matchingEntries index, so it needs
        /// only allEntries; an input failing the string.Empty test gives null.
        /// </summary>
        public List<string> GetMatchingInjectors(string fileStr) {
            List<string> injectors = SingletonHolder24.Invoke();
            if (SingletonHolder27.Invoke(fileStr, string.Empty)) {
                for (int entryIndex = BlobReader.ReadInt32(536); entryIndex < Enumerable.Count(this.allEntries); entryIndex += BlobReader.ReadInt32(540)) {
                    string planName = fileStr;
                    InjectorEntry candidate = EntryAccessor.Invoke(this.allEntries, entryIndex);
                    if (SingletonHolder37.Invoke(planName, candidate.TestPlanName)) {
                        List<string> target = injectors;
                        InjectorEntry match = EntryAccessor.Invoke(this.allEntries, entryIndex);
                        ListAppender.Invoke(target, match.InjectorName);
                    }
                }
            } else {
                injectors = null;
            }
            return injectors;
        }
        private static string SelectInjectorName(InjectorEntry entry) {
            return entry.InjectorName;
        }
        /// <summary>
        /// Header values taken by ParseHeader, one field per recognised key line.
        /// </summary>
        private struct PartNumberParts {

            public string Part1;

            public string Part2;

            public string Part3;

            public string Part4;

            public string Part5;

            public string Part6;

            public string Part7;
        }

        private struct LiteralTable {

            public static string Literal1;

            public static string Literal2;

            public static string Literal3;

            public static string Literal4;

            public static string Literal5;

            public static string Literal6;

            public static string Literal7;

            public static string Literal8;

            public static int Number;
        }

        /// <summary>
        /// One lookup line or customer file: manufacturer entries take their fields from the split
        /// line, while customer entries take both names from the file name and fixed code, revision
        /// and flag.
        /// </summary>
        private struct InjectorEntry {

            public string InjectorName;

            public string TestPlanName;

            public string Comment;

            public uint TypeCode;

            public uint Revision;

            public bool IsCustomer;

            public string Description;

            public string Remarks;
        }
    }
}
