/*
 * Picks one license variant at startup and exposes its values through static members of Licensing.
 * Initialize creates FullLicense by default, TrialLicense when the Demo command-line option is
 * set, and WatermarkedTrialLicense when Demo, Watermark and WatermarkFlag are all set; it then
 * loads four settings groups. Every static getter that reads the private `current` field forwards
 * to that instance, so Initialize must run first, because until then `current` is null and those
 * getters throw NullReferenceException. SetLicense stores a code and a number, which the
 * parameterless MatchesCode, CheckValue and IsCodeValid later test against the chosen variant.
 */
using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Media;

namespace App
{
    /// <summary>
    /// Static facade over the selected variant; the expression-bodied members at the end are
    /// further names that forward to the properties above.
    /// </summary>
    public static class Licensing
    {
        /// <summary>
        /// Shared defaults for every variant: only Threshold and LicenseCode must be supplied by a
        /// subclass, and the rest are virtual with values read from ResourceLookup, StringTable or
        /// HostInfo2.
        /// </summary>
        private abstract class LicenseBase
        {
            /// <summary>
            /// Nothing is cached: each access reads StringTable again, so a value changed there
            /// shows up on the next read.
            /// </summary>
            public virtual System.String LicenseName
            {
                get
                {
                    return StringTable.GetString(17323);
                }
            }
            /// <summary>
            /// The cast does not check the integer read from ResourceLookup, so a number outside 0
            /// to 3 becomes an unnamed LicenseKind value instead of failing.
            /// </summary>
            public virtual Licensing.LicenseKind Kind
            {
                get
                {
                    return (Licensing.LicenseKind)(ResourceLookup.GetFlag(88812));
                }
            }
            public abstract System.Double Threshold
            {
                get;
            }
            public abstract System.String LicenseCode
            {
                get;
            }
            public virtual System.String EditionText
            {
                get
                {
                    return StringTable.GetString(12531);
                }
            }
            /// <summary>
            /// A new FeatureSet object is built on each read, so two reads give separate instances
            /// that compare unequal by reference.
            /// </summary>
            public virtual FeatureSet Features
            {
                get
                {
                    return new FullFeatureSet();
                }
            }
            public virtual System.String InfoText1
            {
                get
                {
                    return HostInfo2.InfoText1;
                }
            }
            public virtual System.String InfoText2
            {
                get
                {
                    return HostInfo2.InfoText2;
                }
            }
            public virtual System.String InfoText3
            {
                get
                {
                    return HostInfo2.InfoText3;
                }
            }
            public virtual System.String InfoText4
            {
                get
                {
                    return HostInfo2.InfoText4;
                }
            }
            public virtual System.String InfoText5
            {
                get
                {
                    return HostInfo2.InfoText5;
                }
            }
            public virtual System.String InfoText6
            {
                get
                {
                    return HostInfo2.InfoText6;
                }
            }
            public virtual System.String InfoText7
            {
                get
                {
                    return HostInfo2.InfoText7;
                }
            }
            public virtual System.String InfoText8
            {
                get
                {
                    return HostInfo2.InfoText8;
                }
            }
            /// <summary>
            /// The notice is rebuilt on each read from a double and a ChangeKind, both read from
            /// ResourceLookup by their own ids.
            /// </summary>
            public virtual ChangeNotice SecondNotice
            {
                get
                {
                    return new ChangeNotice((System.Double)(ResourceLookup.GetDouble(88816)), (ChangeNotice.ChangeKind)(ResourceLookup.GetFlag(88824)));
                }
            }
            public virtual ChangeNotice FirstNotice
            {
                get
                {
                    return new ChangeNotice((System.Double)(ResourceLookup.GetDouble(88828)), (ChangeNotice.ChangeKind)(ResourceLookup.GetFlag(88836)));
                }
            }
            public virtual System.Boolean CodeAccepted
            {
                get
                {
                    return ResourceLookup.GetFlag(88840) != 0;
                }
            }
            public virtual System.Boolean ExtendedMode
            {
                get
                {
                    return ResourceLookup.GetFlag(88844) != 0;
                }
            }
            /// <summary>
            /// The comparison itself is done by InstanceHolder0712.Invoke, with the variant's
            /// LicenseCode as the first argument and the caller's code as the second.
            /// </summary>
            public System.Boolean MatchesCode(System.String code)
            {
                return InstanceHolder0712.Invoke(LicenseCode, code);
            }
            /// <summary>
            /// The inner expression is 1 when value is below Threshold and 0 otherwise; NaN also
            /// gives 1, because a comparison with NaN is false. Example: with Threshold 10, a value
            /// of 12 gives 0, so the method returns true only if flag 88848 is 0, while a value of
            /// 8 gives 1 and needs the flag to be 1.
            /// </summary>
            public System.Boolean CheckValue(System.Double value)
            {
                return (!(value >= Threshold) ? 1 : 0) == ResourceLookup.GetFlag(88848);
            }
            /// <summary>
            /// Not virtual, so every variant follows the same two-step rule. A matching code
            /// returns that variant's CodeAccepted, and a non-matching code returns one shared
            /// flag, so every variant gives the same answer for a wrong code.
            /// </summary>
            public System.Boolean IsCodeValid(System.String code)
            {
                if (MatchesCode(code))
                {
                    return CodeAccepted;
                }
                return ResourceLookup.GetFlag(88852) != 0;
            }
            /// <summary>
            /// FullLicense and TrialLicense inherit these four titles; only WatermarkedTrialLicense
            /// replaces them.
            /// </summary>
            public virtual System.String TitleText1
            {
                get
                {
                    return HostInfo2.TitleText1;
                }
            }
            public virtual System.String TitleText2
            {
                get
                {
                    return HostInfo2.TitleText2;
                }
            }
            public virtual System.String TitleText3
            {
                get
                {
                    return HostInfo2.TitleText3;
                }
            }
            public virtual System.String TitleText4
            {
                get
                {
                    return HostInfo2.TitleText4;
                }
            }
            /// <summary>
            /// Each of the eight option flags is read from ResourceLookup on access.
            /// WatermarkedTrialLicense overrides all eight with its own ids.
            /// </summary>
            public virtual System.Boolean Option1Enabled
            {
                get
                {
                    return ResourceLookup.GetFlag(88856) != 0;
                }
            }
            public virtual System.Boolean Option2Enabled
            {
                get
                {
                    return ResourceLookup.GetFlag(88860) != 0;
                }
            }
            public virtual System.Boolean Option3Enabled
            {
                get
                {
                    return ResourceLookup.GetFlag(88864) != 0;
                }
            }
            public virtual System.Boolean Option4Enabled
            {
                get
                {
                    return ResourceLookup.GetFlag(88868) != 0;
                }
            }
            public virtual System.Boolean Option5Enabled
            {
                get
                {
                    return ResourceLookup.GetFlag(88872) != 0;
                }
            }
            public virtual System.Boolean Option6Enabled
            {
                get
                {
                    return ResourceLookup.GetFlag(88876) != 0;
                }
            }
            public virtual System.Boolean Option7Enabled
            {
                get
                {
                    return ResourceLookup.GetFlag(88880) != 0;
                }
            }
            public virtual System.Boolean Option8Enabled
            {
                get
                {
                    return ResourceLookup.GetFlag(88884) != 0;
                }
            }
        }
        /// <summary>
        /// Variant Initialize keeps when the Demo option is not set. It reads the same HostInfo2
        /// info texts as the base and inherits InfoText3 and InfoText8. Its notices, threshold and
        /// code use ids of their own.
        /// </summary>
        private sealed class FullLicense : Licensing.LicenseBase
        {
            public override System.String LicenseName
            {
                get
                {
                    return StringTable.GetString(79738);
                }
            }
            public override Licensing.LicenseKind Kind
            {
                get
                {
                    return (Licensing.LicenseKind)(ResourceLookup.GetFlag(88888));
                }
            }
            public override System.Double Threshold
            {
                get
                {
                    // Used by CheckValue and ThresholdText for this variant.
                    return ResourceLookup.GetDouble(88892);
                }
            }
            public override System.String LicenseCode
            {
                get
                {
                    return StringTable.GetString(79751);
                }
            }
            public override FeatureSet Features
            {
                get
                {
                    return new FullFeatureSet();
                }
            }
            public override System.String InfoText1
            {
                get
                {
                    return HostInfo2.InfoText1;
                }
            }
            public override System.String InfoText2
            {
                get
                {
                    return HostInfo2.InfoText2;
                }
            }
            public override System.String InfoText4
            {
                get
                {
                    return HostInfo2.InfoText4;
                }
            }
            public override System.String InfoText5
            {
                get
                {
                    return HostInfo2.InfoText5;
                }
            }
            public override System.String InfoText6
            {
                get
                {
                    return HostInfo2.InfoText6;
                }
            }
            public override System.String InfoText7
            {
                get
                {
                    return HostInfo2.InfoText7;
                }
            }
            public override ChangeNotice FirstNotice
            {
                get
                {
                    return new ChangeNotice((System.Double)(ResourceLookup.GetDouble(88900)), (ChangeNotice.ChangeKind)(ResourceLookup.GetFlag(88908)));
                }
            }
            public override ChangeNotice SecondNotice
            {
                get
                {
                    return new ChangeNotice((System.Double)(ResourceLookup.GetDouble(88912)), (ChangeNotice.ChangeKind)(ResourceLookup.GetFlag(88920)));
                }
            }
            /// <summary>
            /// Turns the Demo state into 0 or 1 and compares it with a flag. Initialize picks this
            /// variant only when Demo is unset, so the comparison is against 0 unless the option
            /// changes later.
            /// </summary>
            public override System.Boolean CodeAccepted
            {
                get
                {
                    return (CommandLine.Demo.IsSet ? 1 : 0) == ResourceLookup.GetFlag(88924);
                }
            }
            public override System.Boolean ExtendedMode
            {
                get
                {
                    return ResourceLookup.GetFlag(88928) != 0;
                }
            }
        }
        /// <summary>
        /// Left unsealed because WatermarkedTrialLicense derives from it. It swaps in
        /// TrialFeatureSet and the Trial variants of the HostInfo2 texts.
        /// </summary>
        private class TrialLicense : Licensing.LicenseBase
        {
            public override System.String LicenseName
            {
                get
                {
                    return StringTable.GetString(79768);
                }
            }
            public override Licensing.LicenseKind Kind
            {
                get
                {
                    return (Licensing.LicenseKind)(ResourceLookup.GetFlag(88932));
                }
            }
            public override System.Double Threshold
            {
                get
                {
                    return ResourceLookup.GetDouble(88936);
                }
            }
            public override System.String LicenseCode
            {
                get
                {
                    return StringTable.GetString(79781);
                }
            }
            public override FeatureSet Features
            {
                get
                {
                    return new TrialFeatureSet();
                }
            }
            public override System.String InfoText1
            {
                get
                {
                    return HostInfo2.TrialInfoText1;
                }
            }
            public override System.String InfoText2
            {
                get
                {
                    return HostInfo2.TrialInfoText2;
                }
            }
            public override System.String InfoText4
            {
                get
                {
                    return HostInfo2.TrialInfoText4;
                }
            }
            public override System.String InfoText5
            {
                get
                {
                    return HostInfo2.TrialInfoText5;
                }
            }
            public override System.String InfoText6
            {
                get
                {
                    return HostInfo2.TrialInfoText6;
                }
            }
            public override System.String InfoText7
            {
                get
                {
                    return HostInfo2.TrialInfoText7;
                }
            }
            public override ChangeNotice FirstNotice
            {
                get
                {
                    return new ChangeNotice((System.Double)(ResourceLookup.GetDouble(88944)), (ChangeNotice.ChangeKind)(ResourceLookup.GetFlag(88952)));
                }
            }
            public override ChangeNotice SecondNotice
            {
                get
                {
                    return new ChangeNotice((System.Double)(ResourceLookup.GetDouble(88956)), (ChangeNotice.ChangeKind)(ResourceLookup.GetFlag(88964)));
                }
            }
            /// <summary>
            /// Returns the Demo state directly. Initialize picks this variant only when Demo is
            /// set, so this is true unless the option changes later.
            /// </summary>
            public override System.Boolean CodeAccepted
            {
                get
                {
                    return CommandLine.Demo.IsSet;
                }
            }
            public override System.Boolean ExtendedMode
            {
                get
                {
                    return ResourceLookup.GetFlag(88968) != 0;
                }
            }
        }
        /// <summary>
        /// Inherits threshold, code, features, info texts, notices and CodeAccepted from
        /// TrialLicense, and overrides only the name, kind, titles and option flags.
        /// </summary>
        private sealed class WatermarkedTrialLicense : Licensing.TrialLicense
        {
            /// <summary>
            /// The constructor shows UI, so each new instance displays the notice again. This
            /// includes a second call to Initialize that takes the watermark branch.
            /// </summary>
            public WatermarkedTrialLicense()
            {
                ShowNotice();
            }
            /// <summary>
            /// Shows a ConfirmDialog with empty strings, a null third argument, and buttons and
            /// category read as flags, passing two images from ImageHolder0680 and
            /// InstanceHolder0642. It then constructs a WatermarkOverlay at a point built from two
            /// flags, with an image from Holder0072.
            /// </summary>
            private void ShowNotice()
            {
                ConfirmDialog dialog = new ConfirmDialog("", "", null, (ConfirmDialog.DialogButtons)ResourceLookup.GetFlag(88972), (ConfirmDialog.Category)ResourceLookup.GetFlag(88976));
                dialog.Show((System.Drawing.Image)ImageHolder0680.Invoke(), (System.Drawing.Image)InstanceHolder0642.Invoke());
                // No reference to the overlay is kept, so anything it does must come from its
                // constructor.
                new WatermarkOverlay(new System.Drawing.Point((int)(ResourceLookup.GetFlag(88980)), (int)(ResourceLookup.GetFlag(88984))), (System.Drawing.Image)Holder0072.Invoke());
            }
            public override System.String LicenseName
            {
                get
                {
                    // Applies only to this variant; the other Trial members still come from
                    // TrialLicense.
                    return StringTable.GetString(79798);
                }
            }
            public override Licensing.LicenseKind Kind
            {
                get
                {
                    return (Licensing.LicenseKind)(ResourceLookup.GetFlag(88988));
                }
            }
            public override System.String TitleText1
            {
                get
                {
                    return HostInfo2.WatermarkTitleText1;
                }
            }
            public override System.String TitleText2
            {
                get
                {
                    return HostInfo2.WatermarkTitleText2;
                }
            }
            public override System.String TitleText3
            {
                get
                {
                    return HostInfo2.WatermarkTitleText3;
                }
            }
            public override System.String TitleText4
            {
                get
                {
                    return HostInfo2.WatermarkTitleText4;
                }
            }
            /// <summary>
            /// The eight option overrides read ids that differ from the base ones, so this variant
            /// can enable a different set of options.
            /// </summary>
            public override System.Boolean Option1Enabled
            {
                get
                {
                    return ResourceLookup.GetFlag(88992) != 0;
                }
            }
            public override System.Boolean Option2Enabled
            {
                get
                {
                    return ResourceLookup.GetFlag(88996) != 0;
                }
            }
            public override System.Boolean Option3Enabled
            {
                get
                {
                    return ResourceLookup.GetFlag(89000) != 0;
                }
            }
            public override System.Boolean Option4Enabled
            {
                get
                {
                    return ResourceLookup.GetFlag(89004) != 0;
                }
            }
            public override System.Boolean Option5Enabled
            {
                get
                {
                    return ResourceLookup.GetFlag(89008) != 0;
                }
            }
            public override System.Boolean Option6Enabled
            {
                get
                {
                    return ResourceLookup.GetFlag(89012) != 0;
                }
            }
            public override System.Boolean Option7Enabled
            {
                get
                {
                    return ResourceLookup.GetFlag(89016) != 0;
                }
            }
            public override System.Boolean Option8Enabled
            {
                get
                {
                    return ResourceLookup.GetFlag(89020) != 0;
                }
            }
        }
        /// <summary>
        /// Underlying values run from None = 0 to Professional = 3. Each Kind getter casts a raw
        /// integer flag into this type.
        /// </summary>
        public enum LicenseKind
        {
            None,
            Basic,
            Standard,
            Professional,
        }
        private static System.String licenseText;
        /// <summary>
        /// Starts as an empty string in the static constructor and is replaced only by SetLicense,
        /// or by Load, which calls it.
        /// </summary>
        private static System.String enteredCode;
        /// <summary>
        /// Same storage as the WatermarkAllowed property. Initialize reads it, so it must be set
        /// before Initialize runs to change which variant is chosen.
        /// </summary>
        public static System.Boolean WatermarkFlag;
        /// <summary>
        /// Runs before the first use of any static member and sets the code, value, verified state
        /// and watermark flag to their starting values. It does not create a variant; `current`
        /// stays null until Initialize.
        /// </summary>
        static Licensing()
        {
            enteredCode = "";
            WatermarkFlag = ResourceLookup.GetFlag(10412) != 0;
            enteredValue = ResourceLookup.GetDouble(10416);
            verified = ResourceLookup.GetFlag(10424) != 0;
        }
        /// <summary>
        /// Replaces `current` on every call, so calling it again builds a fresh variant and repeats
        /// the four settings loads.
        /// </summary>
        public static void Initialize()
        {
            // Full is the starting choice, and the Demo branches below can replace it.
            current = new FullLicense();
            if (CommandLine.Demo.IsSet)
            {
                // Both the Watermark option and WatermarkFlag must be set. If either is missing,
                // the Demo case falls back to a plain TrialLicense.
                if (CommandLine.Watermark.IsSet && WatermarkFlag)
                {
                    current = new WatermarkedTrialLicense();
                    // Program settings are loaded only on this branch, with a boolean read from a
                    // flag.
                    var e = ProgramSettings.LoadSettings(ResourceLookup.GetFlag(10404) != 0);
                }
                else
                {
                    current = new TrialLicense();
                }
            }
            // These four loads run on every branch and only after `current` has been assigned.
            FlowSettings.LoadSettings();
            AppConfig.LoadSettings();
            ControlSettings.LoadSettings();
            PumpSettings.LoadSettings();
        }
        /// <summary>
        /// Reads and writes WatermarkFlag itself, so setting either one changes both.
        /// </summary>
        public static System.Boolean WatermarkAllowed
        {
            get
            {
                return WatermarkFlag;
            }
            set
            {
                WatermarkFlag = value;
            }
        }
        /// <summary>
        /// Null until Initialize assigns it. Every forwarding getter below dereferences it, but
        /// Instance does not.
        /// </summary>
        private static Licensing.LicenseBase current;
        private static System.Double enteredValue;
        /// <summary>
        /// Stores the pair for the parameterless checks and resets verified from a flag, so an
        /// earlier Verified = true is overwritten on every call.
        /// </summary>
        public static void SetLicense(System.String code, System.Double value)
        {
            enteredCode = code;
            enteredValue = value;
            verified = ResourceLookup.GetFlag(10408) != 0;
        }
        /// <summary>
        /// Forwards to the variant, so each read returns a new FeatureSet object.
        /// </summary>
        public static FeatureSet Features
        {
            get
            {
                return current.Features;
            }
        }
        private static System.Boolean verified;
        /// <summary>
        /// Public setter: callers can change this freely, but the next SetLicense or Load resets
        /// it.
        /// </summary>
        public static System.Boolean Verified
        {
            get
            {
                return verified;
            }
            set
            {
                verified = value;
            }
        }
        public static System.String EnteredCode
        {
            get
            {
                return enteredCode;
            }
        }
        /// <summary>
        /// The variant's expected code, as opposed to EnteredCode, which holds what the caller
        /// supplied.
        /// </summary>
        public static System.String LicenseCode
        {
            get
            {
                return current.LicenseCode;
            }
        }
        /// <summary>
        /// Holds the number given to SetLicense, or the static constructor's starting value if
        /// SetLicense has not run.
        /// </summary>
        public static System.Double EnteredValue
        {
            get
            {
                return enteredValue;
            }
        }
        /// <summary>
        /// Threshold is copied into a local because SingletonHolder119.Invoke takes it by ref
        /// together with a string from StringTable; the variant's value is not touched.
        /// </summary>
        public static System.String ThresholdText
        {
            get
            {
                System.Double threshold = current.Threshold;
                return SingletonHolder119.Invoke(ref threshold, StringTable.GetString(8434));
            }
        }
        /// <summary>
        /// Forwards to the variant, which builds a new ChangeNotice on each read.
        /// </summary>
        public static ChangeNotice FirstNotice
        {
            get
            {
                return current.FirstNotice;
            }
        }
        public static ChangeNotice SecondNotice
        {
            get
            {
                return current.SecondNotice;
            }
        }
        /// <summary>
        /// The value depends on which variant Initialize picked, since each one reads its own flag.
        /// </summary>
        public static System.Boolean ExtendedMode
        {
            get
            {
                return current.ExtendedMode;
            }
        }
        public static System.String InfoText1
        {
            get
            {
                return current.InfoText1;
            }
        }
        public static System.String InfoText2
        {
            get
            {
                return current.InfoText2;
            }
        }
        public static System.String InfoText3
        {
            get
            {
                return current.InfoText3;
            }
        }
        public static System.String InfoText4
        {
            get
            {
                return current.InfoText4;
            }
        }
        public static System.String InfoText5
        {
            get
            {
                return current.InfoText5;
            }
        }
        public static System.String InfoText6
        {
            get
            {
                return current.InfoText6;
            }
        }
        public static System.String InfoText7
        {
            get
            {
                return current.InfoText7;
            }
        }
        public static System.String InfoText8
        {
            get
            {
                return current.InfoText8;
            }
        }
        /// <summary>
        /// This overload tests the code passed in; the parameterless overload below tests the
        /// stored enteredCode.
        /// </summary>
        public static System.Boolean MatchesCode(System.String code)
        {
            return current.MatchesCode(code);
        }
        /// <summary>
        /// Before SetLicense runs, this compares against the empty starting code.
        /// </summary>
        public static System.Boolean MatchesCode()
        {
            return current.MatchesCode(enteredCode);
        }
        /// <summary>
        /// Tests the given number against the current variant's Threshold using the rule in
        /// LicenseBase.CheckValue.
        /// </summary>
        public static System.Boolean CheckValue(System.Double value)
        {
            return current.CheckValue(value);
        }
        /// <summary>
        /// Tests the stored enteredValue instead of an argument.
        /// </summary>
        public static System.Boolean CheckValue()
        {
            return current.CheckValue(enteredValue);
        }
        /// <summary>
        /// Combines the match test with the variant's CodeAccepted, using the stored code; see
        /// LicenseBase.IsCodeValid for how the two outcomes are chosen.
        /// </summary>
        public static System.Boolean IsCodeValid
        {
            get
            {
                return current.IsCodeValid(enteredCode);
            }
        }
        public static System.String LicenseName
        {
            get
            {
                return current.LicenseName;
            }
        }
        /// <summary>
        /// Level, Edition and DisplayLevel further down all return this same value.
        /// </summary>
        public static Licensing.LicenseKind Kind
        {
            get
            {
                return current.Kind;
            }
        }
        /// <summary>
        /// Only the watermarked variant gives titles that differ from the base ones.
        /// </summary>
        public static System.String TitleText1
        {
            get
            {
                return current.TitleText1;
            }
        }
        public static System.String TitleText2
        {
            get
            {
                return current.TitleText2;
            }
        }
        public static System.String TitleText3
        {
            get
            {
                return current.TitleText3;
            }
        }
        public static System.String TitleText4
        {
            get
            {
                return current.TitleText4;
            }
        }
        /// <summary>
        /// Option1 to Option3 are also exposed below as IsRestricted, IsActivated and DisplayMode.
        /// </summary>
        public static System.Boolean Option1Enabled
        {
            get
            {
                return current.Option1Enabled;
            }
        }
        public static System.Boolean Option2Enabled
        {
            get
            {
                return current.Option2Enabled;
            }
        }
        public static System.Boolean Option3Enabled
        {
            get
            {
                return current.Option3Enabled;
            }
        }
        public static System.Boolean Option4Enabled
        {
            get
            {
                return current.Option4Enabled;
            }
        }
        public static System.Boolean Option5Enabled
        {
            get
            {
                return current.Option5Enabled;
            }
        }
        public static System.Boolean Option6Enabled
        {
            get
            {
                return current.Option6Enabled;
            }
        }
        public static System.Boolean Option7Enabled
        {
            get
            {
                return current.Option7Enabled;
            }
        }
        public static System.Boolean Option8Enabled
        {
            get
            {
                return current.Option8Enabled;
            }
        }
        /// <summary>
        /// Path properties go straight to HostInfo2 without touching `current`, so they work before
        /// Initialize.
        /// </summary>
        public static string ConfigPath => HostInfo2.ConfigPath;
        public static string Path => HostInfo2.Path;
        public static string FilePath => HostInfo2.FilePath;
        public static string FileName => HostInfo2.FileName;
        public static string CalibrationFileName => HostInfo2.CalibrationFilePath;
        public static string CalibrationFilePath => HostInfo2.CalibrationFilePath;
        /// <summary>
        /// DataPath and ProgramPath take their values from HostInfo2 members with different names.
        /// </summary>
        public static string DataPath => HostInfo2.DataFolder;
        public static string ProgramPath => HostInfo2.ApplicationDirectory;
        /// <summary>
        /// Returns the variant typed as object. Before Initialize this returns null instead of
        /// throwing, unlike the forwarding getters.
        /// </summary>
        public static object Instance => current;
        /// <summary>
        /// Forwards to SetLicense, so it also resets the verified state.
        /// </summary>
        public static void Load(string key, double signature) => SetLicense(key, signature);
        /// <summary>
        /// Returns the caller-supplied code, not the variant's LicenseCode.
        /// </summary>
        public static string LicenseKey => EnteredCode;
        /// <summary>
        /// Returns the formatted threshold from ThresholdText.
        /// </summary>
        public static string ExpiryText => ThresholdText;
        /// <summary>
        /// These three checks differ. IsLicensed applies the full IsCodeValid rule, IsValid tests
        /// only whether the stored code matches, and IsCurrent tests only the stored number against
        /// Threshold.
        /// </summary>
        public static bool IsLicensed() => IsCodeValid;
        /// <summary>
        /// Returns the verified field, which SetLicense resets and callers can overwrite.
        /// </summary>
        public static bool IsRegistered => Verified;
        public static bool IsValid() => MatchesCode();
        public static bool IsCurrent() => CheckValue();
        public static string Name => LicenseName;
        public static LicenseKind Level => Kind;
        public static LicenseKind Edition => Kind;
        public static LicenseKind DisplayLevel => Kind;
        /// <summary>
        /// Exposes only the first notice; SecondNotice has no alias.
        /// </summary>
        public static ChangeNotice Current => FirstNotice;
        /// <summary>
        /// These four names all return the same ExtendedMode value of the current variant.
        /// </summary>
        public static bool IsEnabled => ExtendedMode;
        public static bool IsUnrestricted => ExtendedMode;
        public static bool IsPrivileged => ExtendedMode;
        public static bool IsOverride => ExtendedMode;
        /// <summary>
        /// These three names map one-to-one to Option1, Option2 and Option3. Options 4 to 8 are
        /// reachable only through their own properties.
        /// </summary>
        public static bool IsRestricted => Option1Enabled;
        public static bool IsActivated => Option2Enabled;
        public static bool DisplayMode => Option3Enabled;
    }
}
