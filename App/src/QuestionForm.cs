/*
 * Shows a page where the operator picks which test steps to run, with the device name, serial
 * number and three cycle counts (standard, selected, remaining) beside a checked list. When the
 * page loads while visible, QuestionForm_Load registers the Back and Next handlers, LoadValues
 * builds a ChoiceGroup from AppState.Items, ConfigureControls writes the counts and button flags,
 * and UpdateControlStates shows or hides the Next picture. Each list check goes through
 * ChoiceGroup.SetChoice, which may change linked steps and report them back through its
 * ChoiceChanged event, and selectedCycles moves by the checked step's cycle count. Next runs
 * OnConfirm, which writes the choices to the items, saves parameters and records the selected
 * total in the audit trail.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace App
{
    public sealed class QuestionForm : BaseForm
    {
		/// <summary>
		/// Read once, when the type is first used, by parsing a string-table entry; it is shared by
		/// every instance of the page.
		/// </summary>
		private static  int                        formCode        = NumberParser.Parse(StringTable.GetString(1989));
		private static  int                        formCounter        = 0;
		private         string                     deviceName;
		private         string                     serialNumber;
		/// <summary>
		/// Filled from CounterSource in LoadValues and only shown by ConfigureControls, which also
		/// uses it to work out the remaining count.
		/// </summary>
		private         uint                       standardCycles;
		/// <summary>
		/// Running total kept by ChoiceList_ItemChecked and reset by LoadValues; OnConfirm writes
		/// it to the audit trail.
		/// </summary>
		private         uint                       selectedCycles;
        /// <summary>
        /// Built anew in LoadValues, so it stays null until the page has loaded once while visible,
        /// and UpdateControlStates and OnConfirm depend on it.
        /// </summary>
        private         ChoiceGroup choiceGroup;
        private         System.ComponentModel.IContainer             components = null;
        private         System.Windows.Forms.PictureBox              pictureBox1;
        private         System.Windows.Forms.PictureBox              pictureBox2;
        private         OptionButton            serialNumberButton;
        private         OptionButton            deviceNameButton;
        private         System.Windows.Forms.PictureBox              nextPicture;
        private         ChoiceListBox            choiceList;
        private         System.Windows.Forms.PictureBox              pictureBox3;
        private         System.Windows.Forms.Label                   label1;
        private         System.Windows.Forms.Label                   label2;
        private         System.Windows.Forms.PictureBox              pictureBox4;
        private         System.Windows.Forms.PictureBox              pictureBox5;
        private         ImageStrip            standardCyclesStrip;
        private         ImageStrip            selectedCyclesStrip;
        private         ImageStrip            remainingCyclesStrip;
        private         ActionButton            actionButton;

		/// <summary>
		/// The string-table heading and help context are set before the Load handler is attached,
		/// so they are already in place when the page first loads.
		/// </summary>
		public  QuestionForm()
		{
			InitializeComponent();
			Heading = StringTable.GetString(33994);
			HelpContext = Converter2.Convert(StringTable.GetString(34015));
			Holder130.Invoke(this, ResourceLookup.GetFlag(43408) != 0);
			InstanceHolder0802.Invoke(this, new System.EventHandler(QuestionForm_Load));
            // This runs after InitializeComponent because it sets images and text on the controls
            // created there.
            SetupControls();
		}

		/// <summary>
		/// The three steps run in this order because ConfigureControls reads fields that LoadValues
		/// fills, and UpdateControlStates reads the ChoiceGroup that LoadValues builds.
		/// </summary>
		private void QuestionForm_Load(object sender, System.EventArgs e)
		{
			// Back and Next handlers, values and control states are set up only while the page
			// is visible.
			if (Visible)
			{
				StateManager.Reset();
				// Back goes to ClientOptions.GoBack and Next goes to OnConfirm, each with a state
				// taken from the resource table.
				StateManager.Register(ResourceLookup.GetFlag(42664), BackKey.Value, (StateManager.State) ResourceLookup.GetFlag(42668), new StepHandler(ClientOptions.GoBack));
				StateManager.Register(ResourceLookup.GetFlag(42672), NextKey.Value, (StateManager.State) ResourceLookup.GetFlag(42676), new StepHandler(OnConfirm));
				//Setup values in controls
				LoadValues();
				//Configure controls
				ConfigureControls();
				//Set state of controls
				UpdateControlStates();
			}
		}

		/// <summary>
		/// Does nothing for this page; its controls are refreshed from the Load handler and the
		/// list events instead.
		/// </summary>
		public override void ApplyState()
		{

		}

		private void OnConfirm()
		{
			// The choices are applied before the parameters are saved, and the audit entry is
			// written last. It records the selected cycle count at confirmation.
			StateManager.SetState(ResourceLookup.GetFlag(42680), (StateManager.State) ResourceLookup.GetFlag(42684));
			//Apply the choices to the items
			choiceGroup.ApplyChangeable();
            // This save follows ApplyChangeable, so the saved parameters include the steps the
            // operator chose.
            AppState.Connection.SaveParameters();
			//Record selected cycles in audit trail
			AuditWriter.Write((CyviRel180.AuditAction) ResourceLookup.GetFlag(42688), Formatter.Invoke(StringTable.GetString(32833), SingletonHolder146.Invoke(ref selectedCycles)));
			bool enabled = ClientOptions.IsEnabled(StringTable.GetString(30941));
		}

		/// <summary>
		/// The list index is moved by a configured offset to get the item position. The value
		/// SetChoice returns, not the clicked state, decides whether the step's count is added or
		/// removed.
		/// </summary>
		private void ChoiceList_ItemChecked(object sender, ChoiceListBox.ItemCheckedEventArgs e)
		{
			int index = e.Index;
			bool chosen = e.Checked;
			//Validate the new choice
			chosen = choiceGroup.SetChoice(index + ResourceLookup.GetFlag(42692), chosen);
			IStepIdentity step = AppState.Items.GetItem(index + ResourceLookup.GetFlag(42696)) as IStepIdentity;
			//register sample requested
			//Adjust sample requested data according to checked value
			if (chosen)
			{
				// Each change adds or removes the step's own cycle count, so the total depends on
				// every check and uncheck being seen here.
				selectedCycles += StaticHolder11.Apply(step);
			}
			else if (selectedCycles > (uint) ResourceLookup.GetFlag(42700) && selectedCycles >= StaticHolder11.Apply(step))
			{
				selectedCycles -= StaticHolder11.Apply(step);
			}
			else
			{
				selectedCycles = (uint) ResourceLookup.GetFlag(42704);
			}
			// Changes pushed from ChoiceGroup arrive while it is updating. Only operator clicks
			// save the list state and refresh the controls.
			if (!choiceGroup.IsUpdating)
			{
				//save pos of data checkbox click
				choiceList.LastClickedIndex = index;
				//Save data checkbox in memory
				bool saved = Focuser.Apply(choiceList);
				//Configure controls
				ConfigureControls();
				//Set state of controls
				UpdateControlStates();
			}
		}

		/// <summary>
		/// Copies one changed step from the group into the list: the checked state comes from the
		/// event, while the enabled state is read back from the group, which GetChoice answers from
		/// its changeable flags.
		/// </summary>
		private void ChoiceGroup_ChoiceChanged(object sender, QuestionForm.ChoiceGroup.ChoiceChangedEventArgs e)
		{
			int index = StaticHolder36.Apply(e);
			bool choice = StaticHolder52.Apply(e);
			bool changeable = SingletonHolder0392.Apply(e);
			choiceList.SetItemChecked(index, choice);
			choiceList.SetItemEnabled(index, choiceGroup.GetChoice(index + ResourceLookup.GetFlag(42708)));
		}

		/// <summary>
		/// Runs after InitializeComponent, so the CheckOnClick and ShowLines values set here
		/// replace the ones set there. Each cycle strip starts with the same text that
		/// ConfigureControls shows when nothing remains.
		/// </summary>
		private void SetupControls()
		{
			BackgroundImageSetter.Apply(nextPicture, NavigationImages.Next);
			BackgroundImageSetter.Apply(pictureBox2, HeaderImages.Title);
			BackgroundImageSetter.Apply(pictureBox1, HeaderImages.Logo);
			BackgroundImageSetter.Apply(pictureBox3, PreviewImages.Preview);
			BackgroundImageSetter.Apply(pictureBox5, FooterImages.Footer);
			standardCyclesStrip.Images = StandardCycleImages.Value;
			selectedCyclesStrip.Images = SelectedCycleImages.Value;
			remainingCyclesStrip.Images = RemainingCycleImages.Value;
			choiceList.ItemFont = SingletonHolder0282.Invoke(StringTable.GetString(504), ResourceLookup.GetSingle(42744));
			choiceList.CheckOnClick = ResourceLookup.GetFlag(42748) != 0;
			choiceList.ShowLines = ResourceLookup.GetFlag(42752) != 0;
			InstanceHolder0832.Apply(deviceNameButton, string.Empty);
			InstanceHolder0832.Apply(serialNumberButton, string.Empty);
			InstanceHolder0832.Apply(standardCyclesStrip, StringTable.GetString(1240));
			InstanceHolder0832.Apply(selectedCyclesStrip, StringTable.GetString(1240));
			InstanceHolder0832.Apply(remainingCyclesStrip, StringTable.GetString(1240));
		}

		/// <summary>
		/// Each load builds a new ChoiceGroup and reattaches the ChoiceChanged handler, so the
		/// group's flags reflect the sensors and settings at that moment.
		/// </summary>
		private void LoadValues()
		{
			deviceName = AppState.DeviceName;
			serialNumber = AppState.SerialNumber;
			standardCycles = CounterSource.StandardCycles;
			choiceGroup = new ChoiceGroup(AppState.Items, ProgramSettings.ExtendedMode);
			choiceGroup.ChoiceChanged += new ChoiceGroup.ChoiceChangedHandler(ChoiceGroup_ChoiceChanged);
			// The loop is bounded by the name count but reads items by position, so it expects one
			// name per item.
			string[] names = AppState.Items.GetNames();
			// Clearing first means a second load rebuilds the list rather than appending to it.
			choiceList.ClearItems();
			for (
				int index = ResourceLookup.GetFlag(42756);
				index < names.Length;
				index += ResourceLookup.GetFlag(42772)
			)
			{
				TestStep step = AppState.Items.GetItem(index + ResourceLookup.GetFlag(42760)) as TestStep;
				// The item is added with IsChangeable, which returns the group's stored choice
				// flag, and is then enabled from GetChoice, which returns its changeable flag.
				choiceList.AddItem(step.Title, choiceGroup.IsChangeable(index + ResourceLookup.GetFlag(42764)));
				choiceList.SetItemEnabled(index, choiceGroup.GetChoice(index + ResourceLookup.GetFlag(42768)));
			}
			// The selected total restarts on every load and is rebuilt only by later check events.
			selectedCycles = (uint) ResourceLookup.GetFlag(42776);
			if (ProgramSettings.ExtendedMode)
			{
				// In extended mode the currently selected item is pre-checked, but only if the
				// group treats it as selectable.
				if (SingletonHolder1432.Invoke())
				{
					int selected = AppState.Items.Selection.Index;
					StateSnapshot item = AppState.Items.GetItem(selected);
					if (choiceGroup.IsSelectable(item))
					{
						// The item position is moved by a configured offset to reach the matching
						// list row.
						choiceList.SetItemChecked(selected - ResourceLookup.GetFlag(42780), ResourceLookup.GetFlag(42784) != 0);
						choiceList.RefreshItems();
					}
				}
			}
        }

        /// <summary>
        /// Configure controls to enabled and disable starting state
        /// </summary>

		private void ConfigureControls()
		{
            // Device name

			InstanceHolder0832.Apply(deviceNameButton, deviceName);

            // Device serial No.

			InstanceHolder0832.Apply(serialNumberButton, serialNumber);

            // Standard cycles

			InstanceHolder0832.Apply(standardCyclesStrip, SingletonHolder146.Invoke(ref standardCycles));
			// The standard and selected strips always show their numbers, while the remaining
			// strip may show fixed text instead, as worked out below.
			InstanceHolder0832.Apply(selectedCyclesStrip, SingletonHolder146.Invoke(ref selectedCycles));
			ImageStrip strip = remainingCyclesStrip;
			string text;
			// The cycle counts are unsigned, so subtracting when selected reaches or passes
			// standard would wrap around. For example, standard 10 and selected 4 shows 6.
			// Selected 12 shows the fixed text instead of 4294967294.
			if (standardCycles <= selectedCycles)
			{
				text = StringTable.GetString(1240);
			}
			else
			{
				uint remaining = standardCycles - selectedCycles;
				text = SingletonHolder146.Invoke(ref remaining);
			}
			InstanceHolder0832.Apply(strip, text);
			// The action button's item flags come from the live item list and AppState on each
			// refresh, and its four options come from the configured flags in GetOption1 to
			// GetOption4.
			actionButton.ItemsVisible = AppState.Items.AnyVisible();
			actionButton.ItemsFocused = AppState.Items.AnyFocused();
			actionButton.ItemsEnabled = AppState.Items.AnyEnabled();
			actionButton.Ready = AppState.Ready;
			actionButton.Option1 = GetOption1();
			actionButton.Option2 = GetOption2();
			actionButton.Option3 = GetOption3();
			actionButton.Option4 = GetOption4();
		}

		/// <summary>
		/// HasChangeable scans the group's choice flags, so the Next picture is shown only while at
		/// least one step is chosen.
		/// </summary>
		private void UpdateControlStates()
		{
			nextPicture.Visible = choiceGroup.HasChangeable();
		}

		/// <summary>
		/// Each GetOption method reads a single flag from the resource table; ConfigureControls
		/// applies all four again on every refresh.
		/// </summary>
		private bool GetOption3()
		{
			return ResourceLookup.GetFlag(42788) != 0;
		}

		private bool GetOption1()
		{
			return ResourceLookup.GetFlag(42792) != 0;
		}



		private bool GetOption2()
		{
			return ResourceLookup.GetFlag(42796) != 0;
		}

		private bool GetOption4()
		{
			return ResourceLookup.GetFlag(42800) != 0;
		}


		/// <summary>
		/// The designer components are released only on an explicit dispose, and before the base
		/// form's own cleanup.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					ComponentDisposer.Apply(components);
				}
			}
			// The base cleanup runs whether or not disposing is set.
			InstanceHolder0902.Invoke(this, disposing);
		}

		/// <summary>
		/// Creates each control, sets its layout, position, size, name and text from the resource
		/// and string tables, loads the strip image arrays from the form's resources and adds every
		/// control to the form. The only event wired here is choiceList.ItemChecked; the Load
		/// handler is attached in the constructor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = ContainerFactory.Invoke();
            System.ComponentModel.ComponentResourceManager resources = InstanceHolder124.Invoke(SingletonHolder0772.Invoke(typeof(QuestionForm).TypeHandle));
            this.pictureBox1 = Holder0512.Invoke();
            this.pictureBox2 = Holder0512.Invoke();
            this.serialNumberButton = new OptionButton();
            this.deviceNameButton = new OptionButton();
            this.nextPicture = Holder0512.Invoke();
            this.choiceList = new ChoiceListBox(this.components);
            this.pictureBox3 = Holder0512.Invoke();
            this.label1 = Holder0712.Invoke();
            this.label2 = Holder0712.Invoke();
            this.pictureBox4 = Holder0512.Invoke();
            this.pictureBox5 = Holder0512.Invoke();
            this.standardCyclesStrip = new ImageStrip();
            this.selectedCyclesStrip = new ImageStrip();
            this.remainingCyclesStrip = new ImageStrip();
            this.actionButton = new ActionButton();
            InitBeginner.Apply(this.pictureBox1);
            InitBeginner.Apply(this.pictureBox2);
            InitBeginner.Apply(this.nextPicture);
            InitBeginner.Apply(this.pictureBox3);
            InitBeginner.Apply(this.pictureBox4);
            InitBeginner.Apply(this.pictureBox5);
            InstanceHolder1202.Invoke(this);

            // 
            // pictureBox1
            // 
            BackgroundLayout.Apply(this.pictureBox1, (System.Windows.Forms.ImageLayout) ResourceLookup.GetFlag(42804));
            StaticHolder47.Apply(this.pictureBox1, new System.Drawing.Point(ResourceLookup.GetFlag(42808), ResourceLookup.GetFlag(42812)));
            NameSetter.Apply(this.pictureBox1, StringTable.GetString(32864));
            SingletonHolder086.Apply(this.pictureBox1, new System.Drawing.Size(ResourceLookup.GetFlag(42816), ResourceLookup.GetFlag(42820)));
            InstanceHolder034.Apply(this.pictureBox1, ResourceLookup.GetFlag(42824));
            InstanceHolder1412.Apply(this.pictureBox1, ResourceLookup.GetFlag(42828) != 0);
            // 
            // pictureBox2
            // 
            BackgroundLayout.Apply(this.pictureBox2, (System.Windows.Forms.ImageLayout) ResourceLookup.GetFlag(42832));
            StaticHolder47.Apply(this.pictureBox2, new System.Drawing.Point(ResourceLookup.GetFlag(42836), ResourceLookup.GetFlag(42840)));
            NameSetter.Apply(this.pictureBox2, StringTable.GetString(32883));
            SingletonHolder086.Apply(this.pictureBox2, new System.Drawing.Size(ResourceLookup.GetFlag(42844), ResourceLookup.GetFlag(42848)));
            InstanceHolder034.Apply(this.pictureBox2, ResourceLookup.GetFlag(42852));
            InstanceHolder1412.Apply(this.pictureBox2, ResourceLookup.GetFlag(42856) != 0);
            // 
            // serialNumberButton
            // 
            this.serialNumberButton.Selectable = ResourceLookup.GetFlag(42860) != 0;
            BackgroundImageSetter.Apply(this.serialNumberButton, ((System.Drawing.Image) StaticHolder33.Apply(resources, StringTable.GetString(32900))));
            BackgroundLayout.Apply(this.serialNumberButton, (System.Windows.Forms.ImageLayout) ResourceLookup.GetFlag(42864));
            StaticHolder47.Apply(this.serialNumberButton, new System.Drawing.Point(ResourceLookup.GetFlag(42868), ResourceLookup.GetFlag(42872)));
            this.serialNumberButton.ButtonId = (uint) ResourceLookup.GetFlag(42876);
            NameSetter.Apply(this.serialNumberButton, StringTable.GetString(32959));
            SingletonHolder1042.Apply(this.serialNumberButton, new System.Windows.Forms.Padding(ResourceLookup.GetFlag(42880), ResourceLookup.GetFlag(42884), ResourceLookup.GetFlag(42888), ResourceLookup.GetFlag(42892)));
            this.serialNumberButton.Latching = ResourceLookup.GetFlag(42896) != 0;
            this.serialNumberButton.ShowFrame = ResourceLookup.GetFlag(42900) != 0;
            SingletonHolder086.Apply(this.serialNumberButton, new System.Drawing.Size(ResourceLookup.GetFlag(42904), ResourceLookup.GetFlag(42908)));
            SingletonHolder0782.Apply(this.serialNumberButton, ResourceLookup.GetFlag(42912));
            // 
            // deviceNameButton
            // 
            this.deviceNameButton.Selectable = ResourceLookup.GetFlag(42916) != 0;
            BackgroundImageSetter.Apply(this.deviceNameButton, ((System.Drawing.Image) StaticHolder33.Apply(resources, StringTable.GetString(32986))));
            BackgroundLayout.Apply(this.deviceNameButton, (System.Windows.Forms.ImageLayout) ResourceLookup.GetFlag(42920));
            StaticHolder47.Apply(this.deviceNameButton, new System.Drawing.Point(ResourceLookup.GetFlag(42924), ResourceLookup.GetFlag(42928)));
            this.deviceNameButton.ButtonId = (uint) ResourceLookup.GetFlag(42932);
            NameSetter.Apply(this.deviceNameButton, StringTable.GetString(33049));
            SingletonHolder1042.Apply(this.deviceNameButton, new System.Windows.Forms.Padding(ResourceLookup.GetFlag(42936), ResourceLookup.GetFlag(42940), ResourceLookup.GetFlag(42944), ResourceLookup.GetFlag(42948)));
            this.deviceNameButton.Latching = ResourceLookup.GetFlag(42952) != 0;
            this.deviceNameButton.ShowFrame = ResourceLookup.GetFlag(42956) != 0;
            SingletonHolder086.Apply(this.deviceNameButton, new System.Drawing.Size(ResourceLookup.GetFlag(42960), ResourceLookup.GetFlag(42964)));
            SingletonHolder0782.Apply(this.deviceNameButton, ResourceLookup.GetFlag(42968));
            // 
            // nextPicture
            // 
            BackgroundLayout.Apply(this.nextPicture, (System.Windows.Forms.ImageLayout) ResourceLookup.GetFlag(42972));
            StaticHolder47.Apply(this.nextPicture, new System.Drawing.Point(ResourceLookup.GetFlag(42976), ResourceLookup.GetFlag(42980)));
            NameSetter.Apply(this.nextPicture, StringTable.GetString(33080));
            SingletonHolder086.Apply(this.nextPicture, new System.Drawing.Size(ResourceLookup.GetFlag(42984), ResourceLookup.GetFlag(42988)));
            InstanceHolder034.Apply(this.nextPicture, ResourceLookup.GetFlag(42992));
            InstanceHolder1412.Apply(this.nextPicture, ResourceLookup.GetFlag(42996) != 0);
            // 
            // choiceList
            // 
            FormattingEnabledSetter.Apply(this.choiceList, ResourceLookup.GetFlag(43000) != 0);
            this.choiceList.CheckOnClick = ResourceLookup.GetFlag(43004) != 0;
            SingletonHolder083.Apply(this.choiceList, ResourceLookup.GetFlag(43008));
            StaticHolder47.Apply(this.choiceList, new System.Drawing.Point(ResourceLookup.GetFlag(43012), ResourceLookup.GetFlag(43016)));
            NameSetter.Apply(this.choiceList, StringTable.GetString(33103));
            this.choiceList.Sorted = ResourceLookup.GetFlag(43020) != 0;
            this.choiceList.LastClickedIndex = ResourceLookup.GetFlag(43024);
            SingletonHolder038.Apply(this.choiceList, null);
            SingletonHolder086.Apply(this.choiceList, new System.Drawing.Size(ResourceLookup.GetFlag(43028), ResourceLookup.GetFlag(43032)));
            SingletonHolder0782.Apply(this.choiceList, ResourceLookup.GetFlag(43036));
            this.choiceList.ShowLines = ResourceLookup.GetFlag(43040) != 0;
            this.choiceList.ItemChecked += new ChoiceListBox.ItemCheckedHandler(this.ChoiceList_ItemChecked);
            // 
            // pictureBox3
            // 
            BackgroundLayout.Apply(this.pictureBox3, (System.Windows.Forms.ImageLayout) ResourceLookup.GetFlag(43044));
            StaticHolder47.Apply(this.pictureBox3, new System.Drawing.Point(ResourceLookup.GetFlag(43048), ResourceLookup.GetFlag(43052)));
            NameSetter.Apply(this.pictureBox3, StringTable.GetString(33126));
            SingletonHolder086.Apply(this.pictureBox3, new System.Drawing.Size(ResourceLookup.GetFlag(43056), ResourceLookup.GetFlag(43060)));
            InstanceHolder034.Apply(this.pictureBox3, ResourceLookup.GetFlag(43064));
            InstanceHolder1412.Apply(this.pictureBox3, ResourceLookup.GetFlag(43068) != 0);
            // 
            // label1
            // 
            Holder119.Apply(this.label1, FontFactory.Invoke(StringTable.GetString(2197), ResourceLookup.GetSingle(43072), (System.Drawing.FontStyle) ResourceLookup.GetFlag(43076), (System.Drawing.GraphicsUnit) ResourceLookup.GetFlag(43080), (byte) ResourceLookup.GetFlag(43084)));
            StaticHolder47.Apply(this.label1, new System.Drawing.Point(ResourceLookup.GetFlag(43088), ResourceLookup.GetFlag(43092)));
            NameSetter.Apply(this.label1, StringTable.GetString(33155));
            SingletonHolder086.Apply(this.label1, new System.Drawing.Size(ResourceLookup.GetFlag(43096), ResourceLookup.GetFlag(43100)));
            SingletonHolder0782.Apply(this.label1, ResourceLookup.GetFlag(43104));
            InstanceHolder0832.Apply(this.label1, StringTable.GetString(33182));
            InstanceHolder015.Apply(this.label1, (System.Drawing.ContentAlignment) ResourceLookup.GetFlag(43108));
            // 
            // label2
            // 
            Holder119.Apply(this.label2, FontFactory.Invoke(StringTable.GetString(2197), ResourceLookup.GetSingle(43112), (System.Drawing.FontStyle) ResourceLookup.GetFlag(43116), (System.Drawing.GraphicsUnit) ResourceLookup.GetFlag(43120), (byte) ResourceLookup.GetFlag(43124)));
            StaticHolder47.Apply(this.label2, new System.Drawing.Point(ResourceLookup.GetFlag(43128), ResourceLookup.GetFlag(43132)));
            NameSetter.Apply(this.label2, StringTable.GetString(33185));
            SingletonHolder086.Apply(this.label2, new System.Drawing.Size(ResourceLookup.GetFlag(43136), ResourceLookup.GetFlag(43140)));
            SingletonHolder0782.Apply(this.label2, ResourceLookup.GetFlag(43144));
            InstanceHolder0832.Apply(this.label2, StringTable.GetString(33210));
            InstanceHolder015.Apply(this.label2, (System.Drawing.ContentAlignment) ResourceLookup.GetFlag(43148));
            // 
            // pictureBox4
            // 
            BackgroundImageSetter.Apply(this.pictureBox4, ((System.Drawing.Image) StaticHolder33.Apply(resources, StringTable.GetString(13502))));
            BackgroundLayout.Apply(this.pictureBox4, (System.Windows.Forms.ImageLayout) ResourceLookup.GetFlag(43152));
            StaticHolder47.Apply(this.pictureBox4, new System.Drawing.Point(ResourceLookup.GetFlag(43156), ResourceLookup.GetFlag(43160)));
            NameSetter.Apply(this.pictureBox4, StringTable.GetString(13557));
            SingletonHolder086.Apply(this.pictureBox4, new System.Drawing.Size(ResourceLookup.GetFlag(43164), ResourceLookup.GetFlag(43168)));
            InstanceHolder034.Apply(this.pictureBox4, ResourceLookup.GetFlag(43172));
            InstanceHolder1412.Apply(this.pictureBox4, ResourceLookup.GetFlag(43176) != 0);
            // 
            // pictureBox5
            // 
            BackgroundLayout.Apply(this.pictureBox5, (System.Windows.Forms.ImageLayout) ResourceLookup.GetFlag(43180));
            StaticHolder47.Apply(this.pictureBox5, new System.Drawing.Point(ResourceLookup.GetFlag(43184), ResourceLookup.GetFlag(43188)));
            NameSetter.Apply(this.pictureBox5, StringTable.GetString(33213));
            SingletonHolder086.Apply(this.pictureBox5, new System.Drawing.Size(ResourceLookup.GetFlag(43192), ResourceLookup.GetFlag(43196)));
            InstanceHolder034.Apply(this.pictureBox5, ResourceLookup.GetFlag(43200));
            InstanceHolder1412.Apply(this.pictureBox5, ResourceLookup.GetFlag(43204) != 0);
            // 
            // standardCyclesStrip
            // 
            InstanceHolder003.Apply(this.standardCyclesStrip, WhiteColor.Invoke());
            InstanceHolder1002.Apply(this.standardCyclesStrip, SingletonHolder1172.Invoke());
            StaticHolder47.Apply(this.standardCyclesStrip, new System.Drawing.Point(ResourceLookup.GetFlag(43208), ResourceLookup.GetFlag(43212)));
            NameSetter.Apply(this.standardCyclesStrip, StringTable.GetString(33246));
            SingletonHolder086.Apply(this.standardCyclesStrip, new System.Drawing.Size(ResourceLookup.GetFlag(43216), ResourceLookup.GetFlag(43220)));
            SingletonHolder0782.Apply(this.standardCyclesStrip, ResourceLookup.GetFlag(43224));
            InstanceHolder0832.Apply(this.standardCyclesStrip, StringTable.GetString(33283));
            ImageStrip standardStrip = this.standardCyclesStrip;
            System.Drawing.Image[] standardImages = new System.Drawing.Image[ResourceLookup.GetFlag(43228)];
            standardImages[ResourceLookup.GetFlag(43232)] = (System.Drawing.Image) StaticHolder33.Apply(resources, StringTable.GetString(33292));
            standardImages[ResourceLookup.GetFlag(43236)] = (System.Drawing.Image) StaticHolder33.Apply(resources, StringTable.GetString(33347));
            standardImages[ResourceLookup.GetFlag(43240)] = (System.Drawing.Image) StaticHolder33.Apply(resources, StringTable.GetString(33404));
            standardImages[ResourceLookup.GetFlag(43244)] = (System.Drawing.Image) StaticHolder33.Apply(resources, StringTable.GetString(33461));
            standardStrip.Images = standardImages;
            this.standardCyclesStrip.Mode = (ImageStrip.StripMode) ResourceLookup.GetFlag(43248);
            // 
            // selectedCyclesStrip
            // 
            InstanceHolder003.Apply(this.selectedCyclesStrip, WhiteColor.Invoke());
            InstanceHolder1002.Apply(this.selectedCyclesStrip, SingletonHolder1172.Invoke());
            StaticHolder47.Apply(this.selectedCyclesStrip, new System.Drawing.Point(ResourceLookup.GetFlag(43252), ResourceLookup.GetFlag(43256)));
            NameSetter.Apply(this.selectedCyclesStrip, StringTable.GetString(33518));
            SingletonHolder086.Apply(this.selectedCyclesStrip, new System.Drawing.Size(ResourceLookup.GetFlag(43260), ResourceLookup.GetFlag(43264)));
            SingletonHolder0782.Apply(this.selectedCyclesStrip, ResourceLookup.GetFlag(43268));
            InstanceHolder0832.Apply(this.selectedCyclesStrip, StringTable.GetString(33283));
            ImageStrip selectedStrip = this.selectedCyclesStrip;
            System.Drawing.Image[] selectedImages = new System.Drawing.Image[ResourceLookup.GetFlag(43272)];
            selectedImages[ResourceLookup.GetFlag(43276)] = (System.Drawing.Image) StaticHolder33.Apply(resources, StringTable.GetString(33537));
            selectedImages[ResourceLookup.GetFlag(43280)] = (System.Drawing.Image) StaticHolder33.Apply(resources, StringTable.GetString(33574));
            selectedImages[ResourceLookup.GetFlag(43284)] = (System.Drawing.Image) StaticHolder33.Apply(resources, StringTable.GetString(33613));
            selectedImages[ResourceLookup.GetFlag(43288)] = (System.Drawing.Image) StaticHolder33.Apply(resources, StringTable.GetString(33652));
            selectedStrip.Images = selectedImages;
            this.selectedCyclesStrip.Mode = (ImageStrip.StripMode) ResourceLookup.GetFlag(43292);
            // 
            // remainingCyclesStrip
            // 
            InstanceHolder003.Apply(this.remainingCyclesStrip, WhiteColor.Invoke());
            InstanceHolder1002.Apply(this.remainingCyclesStrip, SingletonHolder1172.Invoke());
            StaticHolder47.Apply(this.remainingCyclesStrip, new System.Drawing.Point(ResourceLookup.GetFlag(43296), ResourceLookup.GetFlag(43300)));
            NameSetter.Apply(this.remainingCyclesStrip, StringTable.GetString(33691));
            SingletonHolder086.Apply(this.remainingCyclesStrip, new System.Drawing.Size(ResourceLookup.GetFlag(43304), ResourceLookup.GetFlag(43308)));
            SingletonHolder0782.Apply(this.remainingCyclesStrip, ResourceLookup.GetFlag(43312));
            InstanceHolder0832.Apply(this.remainingCyclesStrip, StringTable.GetString(33283));
            ImageStrip remainingStrip = this.remainingCyclesStrip;
            System.Drawing.Image[] remainingImages = new System.Drawing.Image[ResourceLookup.GetFlag(43316)];
            remainingImages[ResourceLookup.GetFlag(43320)] = (System.Drawing.Image) StaticHolder33.Apply(resources, StringTable.GetString(33724));
            remainingImages[ResourceLookup.GetFlag(43324)] = (System.Drawing.Image) StaticHolder33.Apply(resources, StringTable.GetString(33775));
            remainingImages[ResourceLookup.GetFlag(43328)] = (System.Drawing.Image) StaticHolder33.Apply(resources, StringTable.GetString(33828));
            remainingImages[ResourceLookup.GetFlag(43332)] = (System.Drawing.Image) StaticHolder33.Apply(resources, StringTable.GetString(33881));
            remainingStrip.Images = remainingImages;
            this.remainingCyclesStrip.Mode = (ImageStrip.StripMode) ResourceLookup.GetFlag(43336);
            // 
            // actionButton
            // 
            this.actionButton.Option1 = ResourceLookup.GetFlag(43340) != 0;
            this.actionButton.Option3 = ResourceLookup.GetFlag(43344) != 0;
            StaticHolder47.Apply(this.actionButton, new System.Drawing.Point(ResourceLookup.GetFlag(43348), ResourceLookup.GetFlag(43352)));
            NameSetter.Apply(this.actionButton, StringTable.GetString(33934));
            this.actionButton.ItemsFocused = ResourceLookup.GetFlag(43356) != 0;
            this.actionButton.ItemsVisible = ResourceLookup.GetFlag(43360) != 0;
            this.actionButton.ItemsEnabled = ResourceLookup.GetFlag(43364) != 0;
            this.actionButton.Ready = ResourceLookup.GetFlag(43368) != 0;
            this.actionButton.Option2 = ResourceLookup.GetFlag(43372) != 0;
            SingletonHolder086.Apply(this.actionButton, new System.Drawing.Size(ResourceLookup.GetFlag(43376), ResourceLookup.GetFlag(43380)));
            SingletonHolder0782.Apply(this.actionButton, ResourceLookup.GetFlag(43384));
            this.actionButton.Option4 = ResourceLookup.GetFlag(43388) != 0;
            AutoScaleModeSetter.Invoke(this, (System.Windows.Forms.AutoScaleMode) ResourceLookup.GetFlag(43392));
            InstanceHolder003.Apply(this, WhiteColor.Invoke());
            InstanceHolder0412.Apply(InstanceHolder094.Invoke(this), this.pictureBox5);
            InstanceHolder0412.Apply(InstanceHolder094.Invoke(this), this.actionButton);
            InstanceHolder0412.Apply(InstanceHolder094.Invoke(this), this.remainingCyclesStrip);
            InstanceHolder0412.Apply(InstanceHolder094.Invoke(this), this.selectedCyclesStrip);
            InstanceHolder0412.Apply(InstanceHolder094.Invoke(this), this.standardCyclesStrip);
            InstanceHolder0412.Apply(InstanceHolder094.Invoke(this), this.label2);
            InstanceHolder0412.Apply(InstanceHolder094.Invoke(this), this.label1);
            InstanceHolder0412.Apply(InstanceHolder094.Invoke(this), this.pictureBox3);
            InstanceHolder0412.Apply(InstanceHolder094.Invoke(this), this.choiceList);
            InstanceHolder0412.Apply(InstanceHolder094.Invoke(this), this.pictureBox1);
            InstanceHolder0412.Apply(InstanceHolder094.Invoke(this), this.pictureBox2);
            InstanceHolder0412.Apply(InstanceHolder094.Invoke(this), this.serialNumberButton);
            InstanceHolder0412.Apply(InstanceHolder094.Invoke(this), this.deviceNameButton);
            InstanceHolder0412.Apply(InstanceHolder094.Invoke(this), this.nextPicture);
            InstanceHolder0412.Apply(InstanceHolder094.Invoke(this), this.pictureBox4);
            InstanceHolder1002.Apply(this, SingletonHolder1172.Invoke());
            NameSetter.Invoke(this, StringTable.GetString(33965));
            SingletonHolder086.Invoke(this, new System.Drawing.Size(ResourceLookup.GetFlag(43396), ResourceLookup.GetFlag(43400)));
            SingletonHolder1202.Apply(this.pictureBox1);
            SingletonHolder1202.Apply(this.pictureBox2);
            SingletonHolder1202.Apply(this.nextPicture);
            SingletonHolder1202.Apply(this.pictureBox3);
            SingletonHolder1202.Apply(this.pictureBox4);
            SingletonHolder1202.Apply(this.pictureBox5);
            LayoutResumer.Invoke(this, false);
		}

		/// <summary>
		/// Tracks, per item position, whether each test step is chosen and whether the operator may
		/// change it. Both arrays are sized from the item count when the group is built, so a later
		/// change to the item list is not picked up.
		/// </summary>
		internal sealed class ChoiceGroup
		{
			private ContainerPanel items;
			private bool[] changeable;
			private bool[] choices;
			private bool extendedMode;
			/// <summary>
			/// Set only inside the SetChoice propagation loop, so ChoiceList_ItemChecked can tell
			/// events pushed by the group apart from operator clicks.
			/// </summary>
			private bool updating;
			/// <summary>
			/// Read again on every Initialize call, while the primary sensor flag below is read
			/// only in the constructor.
			/// </summary>
			private bool secondarySensorPresent;
			private bool primarySensorPresent;

			public ChoiceGroup(ContainerPanel items, bool extendedMode)
			{
				// The primary sensor is read before Initialize because ComputeChangeable uses it
				// for selectable steps.
				primarySensorPresent = Hardware.PrimarySensor.Present;
				this.items = items;
				this.extendedMode = extendedMode;
				Initialize();
			}

			/// <summary>
			/// Raised once for each linked step whose flags SetChoice changes, with that step's
			/// array index.
			/// </summary>
			public event ChoiceGroup.ChoiceChangedHandler ChoiceChanged;

			public bool IsUpdating
			{
				get
				{
					return updating;
				}
			}

			/// <summary>
			/// The secondary sensor is read here, but the primary sensor is read only once in the
			/// constructor. Both readings feed the rules in ComputeChangeable and ComputeChoice.
			/// </summary>
			private void Initialize()
			{
				int count = ((ItemList) items).Count;
				changeable = new bool[count];
				choices = new bool[count];
				secondarySensorPresent = Hardware.SecondarySensor.Present;
				// Each step's two flags are worked out only from its own state, so no linked-step
				// rules apply at build time.
				for (int index = ResourceLookup.GetFlag(89084); index < count; index += ResourceLookup.GetFlag(89092))
				{
					TestStep step = ((ItemList) items).GetItem(index + ResourceLookup.GetFlag(89088)) as TestStep;
					changeable[index] = ComputeChangeable(step);
					choices[index] = ComputeChoice(step);
				}
			}

			/// <summary>
			/// Removes a configured offset from the item position and returns that step's
			/// changeable flag.
			/// </summary>
			public bool GetChoice(int position)
			{
				int index = position - ResourceLookup.GetFlag(89096);
				return changeable[index];
			}

			/// <summary>
			/// Removes a configured offset from the item position and returns that step's stored
			/// choice.
			/// </summary>
			public bool IsChangeable(int position)
			{
				int index = position - ResourceLookup.GetFlag(89100);
				return choices[index];
			}

			/// <summary>
			/// The item is fetched with the position as given, while the arrays are indexed after
			/// the offset is removed.
			/// </summary>
			public bool SetChoice(int position, bool choice)
			{
				TestStep step = ((ItemList) items).GetItem(position) as TestStep;
				int index = position - ResourceLookup.GetFlag(89104);
				choices[index] = choice;
				// Only selectable steps start propagation to linked steps. Any other step just
				// stores the new value.
				if (IsSelectable(step))
				{
					//Need to validate that the new change is permitted (only false if a change is illegal)
					updating = ResourceLookup.GetFlag(89108) != 0;
					for (int other = ResourceLookup.GetFlag(89112); other < choices.Length; other += ResourceLookup.GetFlag(89140))
					{
						// The step being set is skipped, so it never overrides its own new value.
						if (other != index)
						{
							bool raise = (byte)ResourceLookup.GetFlag(89116) != 0;
							step = ((ItemList) items).GetItem(other + ResourceLookup.GetFlag(89120)) as TestStep;
							if (step.IsLinked)
							{
								//add new checkbox status
								if (choice)
								{
									// Checking a selectable step sets every linked step that is
									// still changeable to configured choice and changeable values
									// and reports it; linked steps that are already locked are
									// left as they are.
									if (changeable[other])
									{
										choices[other] = ResourceLookup.GetFlag(89124) != 0;
										changeable[other] = ResourceLookup.GetFlag(89128) != 0;
										raise = (byte)ResourceLookup.GetFlag(89132) != 0;
									}
								}
								//Rollback checkbox with illegal change
								else
								{
									// Unchecking recomputes each linked step's rule. The event is
									// raised only if the result differs from the stored flag.
									bool canChange = ComputeChangeable(step);
									raise = (canChange == changeable[other] ? ResourceLookup.GetFlag(89136) : ResourceLookup.GetFlag(89132)) != 0;
									changeable[other] = canChange;
								}
								if (raise && ChoiceChanged != null)
								{
									ChoiceGroup.ChoiceChangedEventArgs args = new ChoiceGroup.ChoiceChangedEventArgs(other, choices[other], changeable[other]);
									ChoiceChangedInvoker.Apply(ChoiceChanged, this, args);
								}
							}
						}
					}
					// Cleared only after every linked step has been handled and its event raised.
					updating = ResourceLookup.GetFlag(89144) != 0;
				}
				// The caller gets back the stored value, so the list handler works from what was
				// stored, not what was clicked.
				return choices[index];
			}

			/// <summary>
			/// Stops at the first chosen step and returns the configured starting value when none
			/// is chosen or the array is empty.
			/// </summary>
			public bool HasChangeable()
			{
				bool found = ResourceLookup.GetFlag(89148) != 0;
				for (int index = ResourceLookup.GetFlag(89152); index < choices.Length; index += ResourceLookup.GetFlag(89160))
				{
					if (choices[index])
					{
						found = ResourceLookup.GetFlag(89156) != 0;
						break;
					}
				}
				return found;
			}

			/// <summary>
			/// Writes every stored choice to its item. OnConfirm calls this before saving
			/// parameters so the saved state includes the operator's choices.
			/// </summary>
			public void ApplyChangeable()
			{
				// Walks the current item count and writes each stored choice to the item at the
				// matching offset position.
				int index = ResourceLookup.GetFlag(89164);
				while (index < ((ItemList) items).Count)
				{
					SingletonHolder0512.Apply(((ItemList) items).GetItem(index + ResourceLookup.GetFlag(89168)), choices[index]);
					index += ResourceLookup.GetFlag(89172);
				}
			}

			/// <summary>
			/// The item is checked against EmissionsTest first, which gives a configured result on
			/// a match; otherwise the result of the same check against CalcBridge is returned.
			/// </summary>
			internal bool IsSelectable(StateSnapshot item)
			{
				if (!SingletonHolder1332.Invoke(InstanceHolder076.Apply(item), SingletonHolder0772.Invoke(typeof(EmissionsTest).TypeHandle)))
				{
					return SingletonHolder1332.Invoke(InstanceHolder076.Apply(item), SingletonHolder0772.Invoke(typeof(CalcBridge).TypeHandle));
				}
				return ResourceLookup.GetFlag(89176) != 0;
			}

			/// <summary>
			/// Uses the same check as IsSelectable, here against PageGrid; only ComputeChoice uses
			/// it.
			/// </summary>
			private bool IsPageGrid(StateSnapshot item)
			{
				return SingletonHolder1332.Invoke(InstanceHolder076.Apply(item), SingletonHolder0772.Invoke(typeof(PageGrid).TypeHandle));
			}

			/// <summary>
			/// A step is changeable only if all of these hold: not mandatory, secondary sensor
			/// present when needed, allowed at both the configured level and its group's level, and
			/// the confirmation rule met. Selectable steps also need extended mode plus either item
			/// changes being allowed or the primary sensor being present.
			/// </summary>
			private bool ComputeChangeable(TestStep step)
			{
				// The conditions are joined with &&, so later ones such as step.Group.Level are
				// read only when every earlier one passes.
				bool selectable = IsSelectable(step);
				bool allowed = SingletonHolder1152.Apply(step)
					&& (!selectable || (extendedMode && (AppState.Items.AllowChanges || primarySensorPresent)))
					&& !step.IsMandatory
					&& (!step.NeedsSecondarySensor || secondarySensorPresent)
					&& ChangeNotice.Contains(step.AllowedLevels, PressureRangeReader.Invoke().Level)
					&& ChangeNotice.Contains(step.AllowedLevels, step.Group.Level)
					&& (!step.RequiresConfirmation || (ConfirmState.Confirmed ? (TrialState2.Active ? 1 : 0) == ResourceLookup.GetFlag(89180) : ResourceLookup.GetFlag(89184) == 1));
				if (!allowed)
				{
					return ResourceLookup.GetFlag(89192) != 0;
				}
				// Steps with this code follow the extended-mode setting instead of the fixed
				// result below.
				if (InstanceHolder0712.Invoke(step.Code, StringTable.GetString(56462)))
				{
					return ProgramSettings.ExtendedMode;
				}
				return ResourceLookup.GetFlag(89188) != 0;
			}

			/// <summary>
			/// A step starts chosen only if it is not selectable, not hidden and not a page grid.
			/// It must also pass the same sensor, level and confirmation checks, and have a zero
			/// sample count unless it is mandatory.
			/// </summary>
			private bool ComputeChoice(TestStep step)
			{
				// Selectable steps never pass this check, so they always start with the configured
				// result for a failed check; the operator sets them through the list.
				bool allowed = SingletonHolder1152.Apply(step)
					&& (SampleCounter.Apply(step) == 0u || step.IsMandatory)
					&& !IsSelectable(step)
					&& (!step.NeedsSecondarySensor || secondarySensorPresent)
					&& !step.IsHidden
					&& ChangeNotice.Contains(step.AllowedLevels, PressureRangeReader.Invoke().Level)
					&& ChangeNotice.Contains(step.AllowedLevels, step.Group.Level)
					&& !IsPageGrid(step)
					&& (!step.RequiresConfirmation || (ConfirmState.Confirmed ? (TrialState2.Active ? 1 : 0) == ResourceLookup.GetFlag(89196) : ResourceLookup.GetFlag(89200) == 1));
				if (!allowed)
				{
					return ResourceLookup.GetFlag(89208) != 0;
				}
				if (InstanceHolder0712.Invoke(step.Code, StringTable.GetString(56462)))
				{
					return ProgramSettings.ExtendedMode;
				}
				return ResourceLookup.GetFlag(89204) != 0;
			}

			/// <summary>
			/// Holds the array index, choice and changeable flag as they were when the event was
			/// raised; later changes to the group do not alter it.
			/// </summary>
			public sealed class ChoiceChangedEventArgs : System.EventArgs
			{
				private readonly int listIndex;
				private readonly bool choice;
				private readonly bool changeable;

				public ChoiceChangedEventArgs(int listIndex, bool choice, bool changeable)
				{
					this.listIndex = listIndex;
					this.choice = choice;
					this.changeable = changeable;
				}

				public int ListIndex
				{
					get
					{
						return listIndex;
					}
				}

				public bool Choice
				{
					get
					{
						return choice;
					}
				}

				public bool Changeable
				{
					get
					{
						return changeable;
					}
				}
			}

			/// <summary>
			/// ChoiceGroup_ChoiceChanged is the handler for this delegate, attached in LoadValues.
			/// </summary>
			public delegate void ChoiceChangedHandler(object sender, ChoiceGroup.ChoiceChangedEventArgs e);
		}

    }
}
