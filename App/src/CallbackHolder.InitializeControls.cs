/*
 * Subscribes the form to status, completion and calibration events, then configures sixteen field
 * boxes. Each box gets its style, index, caption, display mode and edit and bar switches from
 * integer flags returned by ResourceLookup.GetFlag. Six boxes, each with a lower or upper limit
 * style, also get a numeric Limits range and unit text from singleton range holders, and only
 * these six have their DataChanged events hooked here. The calibration controller is fetched once
 * as a singleton into sessionState, which the handlers share.
 */
using System;

namespace App
{
    public sealed partial class CallbackHolder : BaseForm
    {
        /// <summary>
        /// Steps run in a fixed order: event wiring first, then per-box settings, then the last
        /// display modes. Each call adds another delegate with +=, so calling this more than once
        /// would make every handler run once per call.
        /// </summary>
        private void InitializeControls()
        {
            // Handlers are attached before any box is configured, so an event raised by these
            // sources while the settings below are applied already reaches the form.
            this.layoutHelper.StatusChanged += new PumpController.StatusChangedHandler(this.OnPumpStatusChanged);
			this.themeManager.Completed += new DataConnection.CompletedHandler(this.OnDataCompleted);
			// sessionState must be assigned here before the next four subscriptions, which would
			// otherwise dereference a null field.
			this.sessionState = CalibrationController.GetInstance();
			this.sessionState.StatusMessage += new CalibrationController.StatusMessageHandler(this.OnCalibrationStatusMessage);
			this.sessionState.Finished += new CalibrationController.FinishedHandler(this.OnCalibrationFinished);
			this.sessionState.Stopped += new CalibrationController.StoppedHandler(this.OnCalibrationStopped);
			this.sessionState.ErrorOccurred += new CalibrationController.ErrorHandler(this.OnCalibrationError);

			// The six boxes hooked here are exactly the ones given Limits below; the remaining
			// boxes raise no DataChanged handling from this method.
			this.thirdButton.DataChanged += new EventHandler(this.OnThirdButtonDataChanged);
			this.secondButton.DataChanged += new EventHandler(this.OnSecondButtonDataChanged);
			this.seventhButton.DataChanged += new EventHandler(this.OnSeventhButtonDataChanged);
			this.sixthButton.DataChanged += new EventHandler(this.OnSixthButtonDataChanged);
			this.eleventhButton.DataChanged += new EventHandler(this.OnEleventhButtonDataChanged);
			this.tenthButton.DataChanged += new EventHandler(this.OnTenthButtonDataChanged);

			// Boxes ninth, fifth and first use the text style, while twelfth, eighth and fourth
			// use the enum style with an enum member's name as caption.
			this.ninthButton.Style = TextFieldStyle.Instance;
			this.ninthButton.Index = ResourceLookup.GetFlag(35268);
			this.ninthButton.Caption = "";
			this.twelfthButton.Index = ResourceLookup.GetFlag(35272);
			this.twelfthButton.Style = EnumFieldStyle.Instance;
			// Casting an int to an enum never throws in C#; if the flag matches no defined
			// ChangeKind member, ToString returns its number as text instead of a name.
			this.twelfthButton.Caption = ((ChangeNotice.ChangeKind)ResourceLookup.GetFlag(35276)).ToString();

			this.fifthButton.Style = TextFieldStyle.Instance;
			this.fifthButton.Index = ResourceLookup.GetFlag(35280);
			this.fifthButton.Caption = "";
			this.eighthButton.Index = ResourceLookup.GetFlag(35284);
			this.eighthButton.Style = EnumFieldStyle.Instance;
			this.eighthButton.Caption = ((ChangeNotice.ChangeKind)ResourceLookup.GetFlag(35288)).ToString();

			this.firstButton.Style = TextFieldStyle.Instance;
			this.firstButton.Index = ResourceLookup.GetFlag(35292);
			this.firstButton.Caption = "";

			this.fourthButton.Index = ResourceLookup.GetFlag(35296);
			this.fourthButton.Style = EnumFieldStyle.Instance;
			this.fourthButton.Caption = ((Frame.FrameKind)ResourceLookup.GetFlag(35300)).ToString();

			// Each limit box follows one pattern: style, display mode, a Limits range, caption
			// from the enum's GetName, index and edit switch.
			this.tenthButton.Style = LowerLimitStyle.Instance;
			this.tenthButton.DisplayMode = (FieldBox.ButtonDisplayMode)ResourceLookup.GetFlag(35304);
			// The first ItemCache argument is built from the holder's Lower value and the second
			// from Upper, each passed through Holder051.ToValue. Both use the same
			// PressureRangeReader instance with a ChangeKind taken from a flag.
			this.tenthButton.Limits = new ItemCache<double>(Holder051.ToValue(PressureRangeReader.GetInstance().Lower.GetValue((ChangeNotice.ChangeKind)ResourceLookup.GetFlag(35308))), Holder051.ToValue(PressureRangeReader.GetInstance().Upper.GetValue((ChangeNotice.ChangeKind)ResourceLookup.GetFlag(35312))));
			this.tenthButton.Caption = ChangeNotice.GetName((ChangeNotice.ChangeKind)ResourceLookup.GetFlag(35316));
			this.tenthButton.Index = ResourceLookup.GetFlag(35320);
			// Any nonzero flag enables editing; only zero disables it.
			this.tenthButton.AllowEdit = (ResourceLookup.GetFlag(35324) != 0);

			this.eleventhButton.Style = UpperLimitStyle.Instance;
			this.eleventhButton.DisplayMode = (FieldBox.ButtonDisplayMode)ResourceLookup.GetFlag(35328);
			this.eleventhButton.Limits = new ItemCache<double>(Holder051.ToValue(PressureRangeReader.GetInstance().Lower.GetValue((ChangeNotice.ChangeKind)ResourceLookup.GetFlag(35332))), Holder051.ToValue(PressureRangeReader.GetInstance().Upper.GetValue((ChangeNotice.ChangeKind)ResourceLookup.GetFlag(35336))));
			this.eleventhButton.Caption = ChangeNotice.GetName((ChangeNotice.ChangeKind)ResourceLookup.GetFlag(35340));
			this.eleventhButton.Index = ResourceLookup.GetFlag(35344);
			this.eleventhButton.AllowEdit = (ResourceLookup.GetFlag(35348) != 0);
			// Unit text comes from InstanceHolder054 rather than from PressureRangeReader, which
			// supplied the numeric range above; eleventh shows the Upper entry and tenth the Lower
			// one.
			this.eleventhButton.UnitText = InstanceHolder054.GetInstance().Upper.ToString();

			this.tenthButton.UnitText = InstanceHolder054.GetInstance().Lower.ToString();

			this.seventhButton.Style = UpperLimitStyle.Instance;
			this.seventhButton.DisplayMode = (FieldBox.ButtonDisplayMode)ResourceLookup.GetFlag(35352);
			// Seventh and sixth take both their range and their unit text from LimitHolder, in
			// contrast to the tenth and eleventh pair.
			this.seventhButton.Limits = new ItemCache<double>(Holder051.ToValue(LimitHolder.GetInstance().Lower.GetValue((ChangeNotice.ChangeKind)ResourceLookup.GetFlag(35356))), Holder051.ToValue(LimitHolder.GetInstance().Upper.GetValue((ChangeNotice.ChangeKind)ResourceLookup.GetFlag(35360))));
			this.seventhButton.Caption = ChangeNotice.GetName((ChangeNotice.ChangeKind)ResourceLookup.GetFlag(35364));
			this.seventhButton.Index = ResourceLookup.GetFlag(35368);
			this.seventhButton.AllowEdit = (ResourceLookup.GetFlag(35372) != 0);
			this.sixthButton.Style = LowerLimitStyle.Instance;
			this.sixthButton.DisplayMode = (FieldBox.ButtonDisplayMode)ResourceLookup.GetFlag(35376);
			this.sixthButton.Limits = new ItemCache<double>(Holder051.ToValue(LimitHolder.GetInstance().Lower.GetValue((ChangeNotice.ChangeKind)ResourceLookup.GetFlag(35380))), Holder051.ToValue(LimitHolder.GetInstance().Upper.GetValue((ChangeNotice.ChangeKind)ResourceLookup.GetFlag(35384))));
			this.sixthButton.Caption = ChangeNotice.GetName((ChangeNotice.ChangeKind)ResourceLookup.GetFlag(35388));
			this.sixthButton.Index = ResourceLookup.GetFlag(35392);
			this.sixthButton.AllowEdit = (ResourceLookup.GetFlag(35396) != 0);
			this.seventhButton.UnitText = LimitHolder.GetInstance().Upper.ToString();
			this.sixthButton.UnitText = LimitHolder.GetInstance().Lower.ToString();

			this.thirdButton.Style = UpperLimitStyle.Instance;
			this.thirdButton.DisplayMode = (FieldBox.ButtonDisplayMode)ResourceLookup.GetFlag(35400);
			// AllowEdit for this box is assigned again at the end of this block, so the flag read
			// there is the one that holds.
			this.thirdButton.AllowEdit = (ResourceLookup.GetFlag(35404) != 0);
			this.thirdButton.Caption = Frame.GetName((Frame.FrameKind)ResourceLookup.GetFlag(35408));
			this.thirdButton.Index = ResourceLookup.GetFlag(35412);
			// Range values here are looked up by Frame.FrameKind rather than ChangeKind, from
			// InstanceHolder0472.
			this.thirdButton.Limits = new ItemCache<double>(Holder051.ToValue(InstanceHolder0472.GetInstance().Lower.GetValue((Frame.FrameKind)ResourceLookup.GetFlag(35416))), Holder051.ToValue(InstanceHolder0472.GetInstance().Upper.GetValue((Frame.FrameKind)ResourceLookup.GetFlag(35420))));
			this.thirdButton.AllowEdit = (ResourceLookup.GetFlag(35424) != 0);

			this.secondButton.Style = LowerLimitStyle.Instance;
			this.secondButton.DisplayMode = (FieldBox.ButtonDisplayMode)ResourceLookup.GetFlag(35428);
			this.secondButton.AllowEdit = (ResourceLookup.GetFlag(35432) != 0);
			this.secondButton.Caption = Frame.GetName((Frame.FrameKind)ResourceLookup.GetFlag(35436));
			this.secondButton.Index = ResourceLookup.GetFlag(35440);
			// As with thirdButton, this box's AllowEdit is assigned twice in this block, and the
			// second assignment replaces the first.
			this.secondButton.Limits = new ItemCache<double>(Holder051.ToValue(InstanceHolder0472.GetInstance().Lower.GetValue((Frame.FrameKind)ResourceLookup.GetFlag(35444))), Holder051.ToValue(InstanceHolder0472.GetInstance().Upper.GetValue((Frame.FrameKind)ResourceLookup.GetFlag(35448))));
			this.secondButton.AllowEdit = (ResourceLookup.GetFlag(35452) != 0);

			// These four boxes get ShowBar instead of Limits and UnitText, and each takes its
			// caption from a different enum's GetName.
			this.fourteenthButton.Style = BindingFieldStyle.Instance;
			this.fourteenthButton.DisplayMode = (FieldBox.ButtonDisplayMode)ResourceLookup.GetFlag(35456);
			this.fourteenthButton.AllowEdit = (ResourceLookup.GetFlag(35460) != 0);
			this.fourteenthButton.Caption = CacheKey.GetName((CacheKey.BindingMode)ResourceLookup.GetFlag(35464));
			this.fourteenthButton.Index = ResourceLookup.GetFlag(35468);
			this.fourteenthButton.ShowBar = (ResourceLookup.GetFlag(35472) != 0);
			this.fifteenthButton.Style = FallbackMode.Instance;
			this.fifteenthButton.DisplayMode = (FieldBox.ButtonDisplayMode)ResourceLookup.GetFlag(35476);
			this.fifteenthButton.AllowEdit = (ResourceLookup.GetFlag(35480) != 0);
			this.fifteenthButton.Caption = Label2.GetName((Label2.TokenKind)ResourceLookup.GetFlag(35484));
			this.fifteenthButton.Index = ResourceLookup.GetFlag(35488);
			this.fifteenthButton.ShowBar = (ResourceLookup.GetFlag(35492) != 0);
			this.thirteenthButton.Style = ChangeFieldStyle.Instance;
			this.thirteenthButton.DisplayMode = (FieldBox.ButtonDisplayMode)ResourceLookup.GetFlag(35496);
			this.thirteenthButton.AllowEdit = (ResourceLookup.GetFlag(35500) != 0);
			this.thirteenthButton.Caption = ChangeNotice.GetName((ChangeNotice.ChangeKind)ResourceLookup.GetFlag(35504));
			this.thirteenthButton.Index = ResourceLookup.GetFlag(35508);
			this.thirteenthButton.ShowBar = (ResourceLookup.GetFlag(35512) != 0);
			this.sixteenthButton.Style = KeyFieldStyle.Instance;
			this.sixteenthButton.DisplayMode = (FieldBox.ButtonDisplayMode)ResourceLookup.GetFlag(35516);
			this.sixteenthButton.AllowEdit = (ResourceLookup.GetFlag(35520) != 0);
			this.sixteenthButton.Caption = CacheKey.GetName((CacheKey.BindingMode)ResourceLookup.GetFlag(35524));
			this.sixteenthButton.Index = ResourceLookup.GetFlag(35528);
			this.sixteenthButton.ShowBar = (ResourceLookup.GetFlag(35532) != 0);
			// Unit text is set only after both boxes have their ranges, from the same
			// InstanceHolder0472 instance.
			this.thirdButton.UnitText = InstanceHolder0472.GetInstance().Upper.ToString();
			this.secondButton.UnitText = InstanceHolder0472.GetInstance().Lower.ToString();

			// This replaces the caption assigned to fourthButton earlier, so the Frame name read
			// here is what the box keeps.
			this.fourthButton.Caption = Frame.GetName((Frame.FrameKind)ResourceLookup.GetFlag(35536));

			// The six text and enum boxes get their display modes last, after their style, index
			// and caption are already set.
			this.eighthButton.DisplayMode = (FieldBox.ButtonDisplayMode)ResourceLookup.GetFlag(35540);
			this.fifthButton.DisplayMode = (FieldBox.ButtonDisplayMode)ResourceLookup.GetFlag(35544);
			this.twelfthButton.DisplayMode = (FieldBox.ButtonDisplayMode)ResourceLookup.GetFlag(35548);
			this.ninthButton.DisplayMode = (FieldBox.ButtonDisplayMode)ResourceLookup.GetFlag(35552);
			this.fourthButton.DisplayMode = (FieldBox.ButtonDisplayMode)ResourceLookup.GetFlag(35556);
			this.firstButton.DisplayMode = (FieldBox.ButtonDisplayMode)ResourceLookup.GetFlag(35560);
        }
    }
}
