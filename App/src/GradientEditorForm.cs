/*
 * Edits the gradient settings of a bound EmissionsTest and writes each change straight back to it.
 * BindDataSource must run first: it stores the test, fills the controls from it and builds both
 * list boxes. Each change handler then copies one control value into the test and sets
 * AppState.SettingsChanged, but only when PreventChangedEvents returns true. Because combo box
 * indexes are cast straight to enum values or used to index name arrays, item order is what links
 * the controls to the model.
 */
using System;
using System.Windows.Forms;
using Torvomex.Library.CodeGen;

namespace App
{
    /// <summary>
    /// control to change the gradient settings of a test
    /// </summary>
    public sealed partial class GradientEditorForm : BaseForm2
    {
        /// <summary>
        /// Stays null until BindDataSource runs; RefreshLayout and DoSharedOK check it, but the
        /// change handlers do not.
        /// </summary>
        EmissionsTest emissionsTest;

        /// <summary>
        /// Constructor for a new GradientEditorForm
        /// </summary>
        public GradientEditorForm()
        {
            // The properties set below run after the designer setup, so they replace any designer
            // values for the same properties.
            InitializeComponent();
            AutoScroll = ResourceLookup.GetFlag(5836) != 0;
            Load += new EventHandler(GradientEditorForm_Load);
            toggle_OptionA.Text = Converter2.Translate(StringTable.GetString(2284));
            toggle_OptionB.Text = Converter2.Translate(StringTable.GetString(2321));
            gradUD_Period.ControlCaption = Converter2.Translate(StringTable.GetString(2364));
            gradUD_Period.ScaleAlignment = (ImageTile.ImageAlignment)ResourceLookup.GetFlag(5840);
            gradUD_Period.UseLimits = ResourceLookup.GetFlag(5844) != 0;
            gradUD_Period.Units = "";
            gradUD_Period.CaptionWidth = ResourceLookup.GetFlag(5848);
            gradUD_Period.Limits = new ItemCache<double>(ResourceLookup.GetDouble(5852), ResourceLookup.GetDouble(5860));
            // These three items are added once here, not in BindDataSource, so they are never
            // cleared or duplicated on rebinding; their order must follow specialFuncEnums,
            // because the selected index is used directly as the enum value.
            comboBox_SpecialFunction.Items.Add(Converter2.Translate(StringTable.GetString(5120)));
            comboBox_SpecialFunction.Items.Add(Converter2.Translate(StringTable.GetString(5157)));
            comboBox_SpecialFunction.Items.Add(Converter2.Translate(StringTable.GetString(5200)));
            comboBox_SpecialFunction.DropDownStyle = (ComboBoxStyle)ResourceLookup.GetFlag(5868);
        }

        void GradientEditorForm_Load(object sender, EventArgs e)
        {
            // The return value is discarded here; the call is made only for its effect when the
            // form loads.
            PreventChangedEvents();
        }

        public override void BindDataSource(object d)
        {
            emissionsTest = d as EmissionsTest;

            // The period is shown through ValueText, the control's text, and read back through
            // Value in gradUD_Period_ValueChanged.
            gradUD_Period.ValueText = emissionsTest.GradientPeriod.ToString();
            toggle_OptionB.Checked = emissionsTest.OptionB;
            toggle_OptionA.Checked = emissionsTest.OptionA;
            toggle_OptionC.Checked = emissionsTest.OptionC;

            // Clearing first keeps a second bind from appending a duplicate set of entries.
            comboBox_GradMethod.Items.Clear();
            comboBox_Mode.Items.Clear();

            for (int i = ResourceLookup.GetFlag(5428); i < EmissionsTest.ExportColumns.Length; i += ResourceLookup.GetFlag(5432))
            {
                comboBox_GradMethod.Items.Add(Converter2.Translate(string.Format(StringTable.GetString(4959), EmissionsTest.ExportColumns[i])));
                if ((int)emissionsTest.GradMethod == i)
                {
                    // The selection is made as soon as item i has been added, so the matching
                    // entry must already be in the list when SelectedIndex is set.
                    comboBox_GradMethod.SelectedIndex = i;
                }
            }

            for (int i = ResourceLookup.GetFlag(5436); i < ModemDecoder.ModeNames.Length; i += ResourceLookup.GetFlag(5440))
            {
                comboBox_Mode.Items.Add(Converter2.Translate(string.Format(StringTable.GetString(4959), ModemDecoder.ModeNames[i])));
                if ((int)emissionsTest.Decoder.Mode == i)
                {
                    comboBox_Mode.SelectedIndex = i;
                }
            }

            // Both sides are compared as unsigned values, so a negative GradMethod becomes a very
            // large number and enables the box.
            comboBox_Mode.Enabled = (uint)emissionsTest.GradMethod > (uint)ResourceLookup.GetFlag(5444);
            // The enum's integer value is used as the list position, matching the item order set
            // in the constructor.
            comboBox_SpecialFunction.SelectedIndex = Convert.ToInt32(emissionsTest.SpecialFunction);
        }

        private void gradUD_Period_ValueChanged(object sender, EventArgs e)
        {
            if (PreventChangedEvents())
            {
                // The value is wrapped in a Label2 with a fixed token kind before it is stored.
                emissionsTest.GradientPeriod = new Label2(gradUD_Period.Value, (Label2.TokenKind)ResourceLookup.GetFlag(5448));
                AppState.SettingsChanged = ResourceLookup.GetFlag(5452) != 0;
            }
        }

        private void toggle_OptionA_Click(object sender, EventArgs e)
        {
            if (PreventChangedEvents())
            {
                emissionsTest.OptionA = toggle_OptionA.Checked;
                AppState.SettingsChanged = ResourceLookup.GetFlag(5456) != 0;
            }
        }

        private void toggle_OptionB_Click(object sender, EventArgs e)
        {
            if (PreventChangedEvents())
            {
                emissionsTest.OptionB = toggle_OptionB.Checked;
                AppState.SettingsChanged = ResourceLookup.GetFlag(5460) != 0;
            }
        }

        private void toggle_OptionC_Click(object sender, EventArgs e)
        {
            if (PreventChangedEvents())
            {
                emissionsTest.OptionC = toggle_OptionC.Checked;
                AppState.SettingsChanged = ResourceLookup.GetFlag(5464) != 0;
            }
        }

        public override void RefreshLayout()
        {
            if (emissionsTest != null)
            {
                // The base layout refresh runs only once a test has been bound.
                DoSharedOK(ResourceLookup.GetFlag(5468) != 0);
            }
        }

        private void DoSharedOK(bool update)
        {
            if (emissionsTest != null)
            {
                base.RefreshLayout();
            }
        }

        private void comboBox_GradMethod_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (PreventChangedEvents())
            {
                // The list index becomes the enum value directly, so entries must stay in enum
                // order; the mode box's enabled state is then recomputed the same way as in
                // BindDataSource.
                emissionsTest.GradMethod = (EmissionsTest.GradMethods)comboBox_GradMethod.SelectedIndex;
                comboBox_Mode.Enabled = (uint)emissionsTest.GradMethod > (uint)ResourceLookup.GetFlag(5472);
                AppState.SettingsChanged = ResourceLookup.GetFlag(5476) != 0;
            }
        }

        private void comboBox_Mode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (PreventChangedEvents())
            {
                // The selected index looks up a name in ModeNames, and that name is stored as the
                // requested mode, whereas BindDataSource selects by the decoder's current Mode.
                emissionsTest.Decoder.RequestedMode = ModemDecoder.ModeNames[comboBox_Mode.SelectedIndex];
                AppState.SettingsChanged = ResourceLookup.GetFlag(5480) != 0;
            }
        }

        private void comboBox_SpecialFunction_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (PreventChangedEvents())
            {
                // The IsDefined check skips any index, such as -1 when nothing is selected, that
                // has no specialFuncEnums member, leaving the test and the changed flag untouched.
                if (Enum.IsDefined(typeof(specialFuncEnums), comboBox_SpecialFunction.SelectedIndex))
                {
                    emissionsTest.SpecialFunction = (specialFuncEnums)comboBox_SpecialFunction.SelectedIndex;
                    AppState.SettingsChanged = ResourceLookup.GetFlag(5484) != 0;
                }
            }
        }
    }
}
