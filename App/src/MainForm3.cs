/*
 * Shows the outcome of a finished test run and lets the operator export, discard or continue. Each
 * time the form is shown, OnFormLoad copies the note and report fields into the PlugDataManager of
 * AppState.CurrentSocketManager, scans the test steps to set OverallResult, and then fills the
 * result text through BuildResultText and the warning through UpdateWarning. Export saves the
 * report under a job id and renders a PDF through a renderer shared by all instances, guarded by
 * ProcessSignal. The click handlers dereference mainForm, which is only set on load, so load must
 * run before any click.
 */
namespace App
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Result screen shown after a test run. It derives the overall result and one warning from the
	/// test steps, keeps the operator note in sync, and saves the job and renders its PDF on
	/// export.
	/// </summary>
	public sealed class MainForm3 : BaseForm2
	{
		/// <summary>
		/// Obtained in OnFormLoad, not in the constructor. It is null until the first load, and all
		/// three click handlers dereference it.
		/// </summary>
		private MainForm2 mainForm;

		/// <summary>
		/// Static, so one renderer is shared by every instance of this form. Its paths are set
		/// again on each export before rendering.
		/// </summary>
		private static CachedPdfRenderer pdfRenderer = CachedPdfRenderer.GetInstance();

		private IContainer components;

		/// <summary>
		/// Operator input. OnNoteTextChanged copies every edit into PlugDataManager.Note.
		/// OnFormLoad reads the box once more and then clears it, so each shown run starts with an
		/// empty box.
		/// </summary>
		private TextBox noteTextBox;

		private PictureBox logoPictureBox;

		private PictureBox colorPictureBox;

		private PictureBox headerPictureBox;

		private PictureBox resultPictureBox;

		private PictureBox iconPictureBox;

		private NavigationButton exportButton;

		private NavigationButton discardButton;

		private TextBox resultTextBox;

		private TextBox warningTextBox;

		private PictureBox warningPictureBox;

		private NavigationButton continueButton;

		public MainForm3()
		{
			// Must run first. InitializeComponent sets each button's Images to null, so the image
			// sets assigned below would be lost if moved above it.
			InitializeComponent();
			// The colour strip gets its background from a looked-up value cast to uint and turned
			// into an ArgbColor. Both result and warning pictures start with the placeholder
			// image.
			BackgroundImageSetter.Invoke(colorPictureBox, ArgbColor.FromValue((uint)ResourceLookup.GetFlag(28944)));
			InstanceHolder109.Invoke(resultPictureBox, StatusImages.Placeholder);
			BackgroundImageSetter.Invoke(headerPictureBox, SharedImages.Header);
			SingletonHolder126.Invoke(resultPictureBox, (PictureBoxSizeMode)ResourceLookup.GetFlag(28948));
			InstanceHolder109.Invoke(warningPictureBox, StatusImages.Placeholder);
			SingletonHolder126.Invoke(warningPictureBox, (PictureBoxSizeMode)ResourceLookup.GetFlag(28952));
			exportButton.Images = ExportKeys.Images;
			exportButton.Blinking = ResourceLookup.GetFlag(28956) != 0;
			discardButton.Images = DiscardKeys.Images;
			discardButton.Blinking = ResourceLookup.GetFlag(28960) != 0;
			continueButton.Images = CommandKeys.Images;
			continueButton.Blinking = ResourceLookup.GetFlag(28964) != 0;
			SingletonHolder0912.Call(this, ResourceLookup.GetFlag(28968) != 0);
			// Each time the view is shown (at a run's end), not once at its first load.
			InstanceHolder0802.Attach(this, OnFormLoad);
		}

		/// <summary>
		/// The PlugDataManager writes below run in a fixed order. The note is read before the box
		/// is cleared, status is set from the connection state, OverallResult is derived from the
		/// steps, and only then are the result and warning controls filled.
		/// </summary>
		private void OnFormLoad(object d, EventArgs e)
		{
			// Assigned before the visibility check, so mainForm is set even when the rest of the load
			// is skipped. The click handlers dereference it and rely on load having run.
			mainForm = (MainForm2)SingletonHolder1012.Invoke(SingletonHolder1012.Call(this));
			// When the form is not visible, only mainForm is refreshed. PlugDataManager and the
			// controls keep the values from the previous load.
			if (Visible)
			{
				ItemList itemList = AppState.CurrentSocketManager;
				itemList.Plan.IsRunning = ResourceLookup.GetFlag(28256) != 0;
				itemList.Caption = StringTable.GetString(19545);
				// Takes the note before the text box is cleared further down.
				AppState.CurrentSocketManager.PlugDataManager.Note = InstanceHolder062.Invoke(noteTextBox);
				AppState.CurrentSocketManager.PlugDataManager.ReportField1 = Holder0452.Call();
				AppState.CurrentSocketManager.PlugDataManager.ReportField2 = Holder0642.Call();
				AppState.CurrentSocketManager.PlugDataManager.ReportField3 = SingletonHolder0702.Call();
				AppState.CurrentSocketManager.PlugDataManager.ReportField4 = StaticHolder39.Call();
				AppState.CurrentSocketManager.PlugDataManager.ReportField5 = InstanceHolder106.Call();
				AppState.CurrentSocketManager.PlugDataManager.ReportField6 = InstanceHolder057.Call();
				AppState.CurrentSocketManager.PlugDataManager.ReportField7 = Holder0372.Call();
				AppState.CurrentSocketManager.PlugDataManager.ReportField8 = SingletonHolder0882.Call();
				AppState.CurrentSocketManager.PlugDataManager.ReportField9 = InstanceHolder1062.Call();
				ControlHost controlHost = ControlHost.GetInstance();
				// If GetInstance returns null, StatusText and StatusCode are left as they were
				// before this load.
				if (controlHost != null)
				{
					// Both branches write the same two fields with the same format string. They
					// differ only in the text index and the Callback lookup. StatusCode holds the
					// enum's ToString text, which is the member name when the value is defined,
					// not its number.
					if (controlHost.IsConnected)
					{
						AppState.CurrentSocketManager.PlugDataManager.StatusText = Converter2.Translate(StringTable.GetString(19648));
						SettingsStore settingsStore = AppState.CurrentSocketManager.PlugDataManager;
						string text = StringTable.GetString(4959);
						Callback callback = (Callback)ResourceLookup.GetFlag(28260);
						settingsStore.StatusCode = Formatter.Call(text, callback.ToString());
					}
					else
					{
						AppState.CurrentSocketManager.PlugDataManager.StatusText = Converter2.Translate(StringTable.GetString(19677));
						SettingsStore settingsStore2 = AppState.CurrentSocketManager.PlugDataManager;
						string text2 = StringTable.GetString(4959);
						Callback callback = (Callback)ResourceLookup.GetFlag(28264);
						settingsStore2.StatusCode = Formatter.Call(text2, callback.ToString());
					}
				}
				continueButton.Active = ResourceLookup.GetFlag(28268) != 0;
				continueButton.Shown = ResourceLookup.GetFlag(28272) != 0;
				InstanceHolder0832.Invoke(noteTextBox, "");
				// Start value for the overall result. Inside the loop each later match overwrites
				// it, so within one step the second check wins over the first.
				AppState.CurrentSocketManager.PlugDataManager.OverallResult = (Callback)ResourceLookup.GetFlag(28276);
				int num = ResourceLookup.GetFlag(28280);
				// Upper bound is Plan.LastStep and is inclusive. UpdateWarning and BuildResultText
				// iterate up to LastIndex instead.
				while (num <= AppState.CurrentSocketManager.Plan.LastStep)
				{
					// Items in this range are expected to be TestStep. The as-cast yields null
					// otherwise, and step.Result would then throw.
					TestStep step = AppState.CurrentSocketManager.GetItem(num) as TestStep;
					// Example: with steps A, then B, then C, where A's Result matches this lookup,
					// B has Result 0 and passes InstanceHolder119, and C matches neither,
					// OverallResult ends as the value from the B branch. C leaves it unchanged.
					if ((int)step.Result == ResourceLookup.GetFlag(28284))
					{
						AppState.CurrentSocketManager.PlugDataManager.OverallResult = (Callback)ResourceLookup.GetFlag(28288);
					}
					// Comparing an enum to the literal 0 compiles for any enum type, so no cast is
					// needed here, unlike the comparisons against lookup values.
					if (step.Result == 0 && InstanceHolder119.Invoke(step))
					{
						AppState.CurrentSocketManager.PlugDataManager.OverallResult = (Callback)ResourceLookup.GetFlag(28292);
					}
					// The name test accepts either of two string-table names through
					// InstanceHolder0712. Only such a step can end the loop early.
					if (InstanceHolder0712.Call(step.Name, StringTable.GetString(19718)) || InstanceHolder0712.Call(step.Name, StringTable.GetString(19753)))
					{
						if (step.Result != 0)
						{
							if (InstanceHolder119.Invoke(step))
							{
								// A step matching either name, with a nonzero result and passing
								// the check, makes its own result the overall one. Breaking here
								// stops later steps from overwriting it.
								AppState.CurrentSocketManager.PlugDataManager.OverallResult = step.Result;
								break;
							}
						}
					}
					num += ResourceLookup.GetFlag(28296);
				}
				// BuildResultText reads OverallResult, so it must run after the loop above.
				InstanceHolder0832.Invoke(resultTextBox, BuildResultText());
				// UpdateWarning writes only the warning controls and never reads OverallResult, so
				// its place relative to BuildResultText has no effect on the result.
				UpdateWarning();
				exportButton.Blinking = ResourceLookup.GetFlag(28300) != 0;
			}
		}

		/// <summary>
		/// Builds one job id, fills PlugDataManager with language, station, header, product, items
		/// and timestamp, saves the report, renders the PDF, and only then updates the report and
		/// navigation state.
		/// </summary>
		public void OnExportClick(object d, EventArgs e)
		{
			exportButton.Blinking = ResourceLookup.GetFlag(28304) != 0;
			Focuser.Invoke(headerPictureBox);
			// This joins two Holder0652 strings with separator 7933. Each is formatted from its
			// own InstanceHolder0612 call.
			string text = Holder1302.Call(Holder0652.Call(StringTable.GetString(19776), (object)InstanceHolder0612.Call()), StringTable.GetString(7933), Holder0652.Call(StringTable.GetString(19801), (object)InstanceHolder0612.Call()));
			// The array length and every index come from lookups. ArgumentList joins whatever the
			// slots hold, and any slot beyond the six written stays null.
			string[] parts = new string[ResourceLookup.GetFlag(28308)];
			parts[ResourceLookup.GetFlag(28312)] = InstanceHolder051.Call(Licensing.DataPath, AppState.CurrentLanguage);
			parts[ResourceLookup.GetFlag(28316)] = StringTable.GetString(7933);
			parts[ResourceLookup.GetFlag(28320)] = ProgramSettings.StationId;
			parts[ResourceLookup.GetFlag(28324)] = StringTable.GetString(7933);
			parts[ResourceLookup.GetFlag(28328)] = text;
			parts[ResourceLookup.GetFlag(28332)] = StringTable.GetString(19142);
			string text2 = ArgumentList.Call(parts);
			AppState.CurrentSocketManager.PlugDataManager.DetailedMode = ProgramSettings.DetailedMode;
			// The same id is stored as both the original and the current job id, and is also
			// passed to SaveReport and the renderer. All of them refer to one job.
			AppState.CurrentOriginalJobId = text2;
			AppState.CurrentJobId = text2;
			AppState.CurrentSocketManager.PlugDataManager.Language = AppState.CurrentLanguage;
			AppState.CurrentSocketManager.PlugDataManager.StationId = ProgramSettings.StationId;
			// HeaderLine1 is overwritten only when the key is found. Otherwise it keeps the value
			// from an earlier export.
			AppSettings2 setting = new StateStore().Read(StringTable.GetString(19822));
			if (setting.Found)
			{
				AppState.CurrentSocketManager.PlugDataManager.HeaderLine1 = setting.Value;
			}
			// A second StateStore serves the next four reads. Unlike the read above, these assign
			// Value without checking Found.
			StateStore stateStore = new StateStore();
			AppState.CurrentSocketManager.PlugDataManager.HeaderLine2 = stateStore.Read(StringTable.GetString(12531)).Value;
			AppState.CurrentSocketManager.PlugDataManager.HeaderLine3 = stateStore.Read(StringTable.GetString(12563)).Value;
			AppState.CurrentSocketManager.PlugDataManager.HeaderLine4 = stateStore.Read(StringTable.GetString(19839)).Value;
			AppState.CurrentSocketManager.PlugDataManager.HeaderLine5 = stateStore.Read(StringTable.GetString(8417)).Value;
			AppState.CurrentSocketManager.PlugDataManager.ProductName = ActiveSession.ProductName;
			AppState.CurrentSocketManager.PlugDataManager.ProductVersion = ActiveSession.Version;
			// Items and timestamp must be set before SaveReport so the saved report contains them.
			AppState.CurrentSocketManager.PlugDataManager.Items = new ItemBuilder().Build();
			AppState.CurrentSocketManager.PlugDataManager.Timestamp = ReportClock.Call();
			AppState.CurrentSocketManager.SaveReport(text2);
			pdfRenderer.DataPath = Licensing.DataPath;
			pdfRenderer.ProgramPath = Licensing.ProgramPath;
			// The render is bracketed by the waiter on ProcessSignal and the call that follows on
			// the same signal, since the renderer is shared. Keep the two paired.
			SignalWaiter.Invoke(CachedPdfRenderer.ProcessSignal, ResourceLookup.GetFlag(28336));
			try
			{
				// The output file name is derived from the same job id through Holder0812.
				pdfRenderer.RenderFile(Holder0812.Call(text2));
			}
			finally
			{
				Holder080.Invoke(CachedPdfRenderer.ProcessSignal);
			}
			// Reached only after rendering returns. If RenderFile throws, these states stay
			// unchanged.
			AppState.ReportCreated = ResourceLookup.GetFlag(28340) != 0;
			mainForm.NextEnabled = ResourceLookup.GetFlag(28344) != 0;
			exportButton.Active = ResourceLookup.GetFlag(28348) != 0;
		}

		private void OnNoteTextChanged(object d, EventArgs e)
		{
			// Runs on every edit, so an export always carries the latest note.
			AppState.CurrentSocketManager.PlugDataManager.Note = InstanceHolder062.Invoke(noteTextBox);
		}

		/// <summary>
		/// Shows a confirmation built with no callback. Its answer is read through StaticHolder10
		/// only after InstanceHolder011 and SingletonHolder0522 have been applied to the dialog.
		/// </summary>
		private void OnDiscardClick(object d, EventArgs e)
		{
			Focuser.Invoke(headerPictureBox);
			ConfirmDialog dialog = new ConfirmDialog(Converter2.Translate(StringTable.GetString(19856)), Converter2.Translate(StringTable.GetString(19885)), (ConfirmDialog.ConfirmCallback)null, (ConfirmDialog.DialogButtons)ResourceLookup.GetFlag(28352), (ConfirmDialog.Category)ResourceLookup.GetFlag(28356));
			InstanceHolder011.Invoke(dialog);
			SingletonHolder0522.Invoke(dialog);
			// State changes only for the matching dialog result. The discard button below is
			// updated whatever the answer.
			if ((int)StaticHolder10.Invoke(dialog) == ResourceLookup.GetFlag(28360))
			{
				AppState.ReportCreated = ResourceLookup.GetFlag(28364) != 0;
				mainForm.NextEnabled = ResourceLookup.GetFlag(28368) != 0;
			}
			// Applied to the dialog on both paths, after the answer has been read.
			InstanceHolder002.Invoke(dialog);
			discardButton.Active = ResourceLookup.GetFlag(28372) != 0;
		}

		/// <summary>
		/// Clears first so a warning from an earlier load does not persist. At most one warning is
		/// shown: the loop stops at the first step that fails the check.
		/// </summary>
		private void UpdateWarning()
		{
			InstanceHolder109.Invoke(warningPictureBox, null);
			InstanceHolder0832.Invoke(warningTextBox, string.Empty);
			int num = ResourceLookup.GetFlag(28376);
			while (num <= AppState.CurrentSocketManager.LastIndex)
			{
				if (!InstanceHolder119.Invoke(AppState.CurrentSocketManager.GetItem(num) as TestStep))
				{
					// This uses the same Holder093 picture that BuildResultText sets as its
					// starting image.
					InstanceHolder109.Invoke(warningPictureBox, Holder093.Call());
					InstanceHolder0832.Invoke(warningTextBox, Converter2.Translate(StringTable.GetString(19916)));
					break;
				}
				num += ResourceLookup.GetFlag(28380);
			}
		}

		/// <summary>
		/// Sets the result picture before scanning. Per-step early returns take precedence over the
		/// overall result. If the overall result matches neither value, it returns an empty string
		/// and keeps the picture set here.
		/// </summary>
		private string BuildResultText()
		{
			InstanceHolder109.Invoke(resultPictureBox, Holder093.Call());
			int num = ResourceLookup.GetFlag(28384);
			TestStep step;
			while (num <= AppState.CurrentSocketManager.LastIndex)
			{
				step = AppState.CurrentSocketManager.GetItem(num) as TestStep;
				// Example: with DetailedMode off, the first step that has a nonzero Classification
				// and Result 0 returns translated string 19955 on its own. The picture then stays
				// the Holder093 image, and OverallResult is never consulted.
				if ((int)step.Classification != 0)
				{
					if (ProgramSettings.DetailedMode)
					{
						if ((int)step.Classification == ResourceLookup.GetFlag(28388))
						{
							// The detailed texts all have the form "heading, separator 7762,
							// detail" and differ only in the detail string. The same applies to
							// both outcomes after the loop.
							return Holder1302.Call(Converter2.Translate(StringTable.GetString(19955)), StringTable.GetString(7762), Converter2.Translate(StringTable.GetString(19986)));
						}
						if ((int)step.Classification == ResourceLookup.GetFlag(28392))
						{
							return Holder1302.Call(Converter2.Translate(StringTable.GetString(19955)), StringTable.GetString(7762), Converter2.Translate(StringTable.GetString(20037)));
						}
					}
					else if (step.Result == 0)
					{
						return Converter2.Translate(StringTable.GetString(19955));
					}
				}
				// Evaluated for every step, including those with classification 0.
				if (ProgramSettings.DetailedMode && ProgramSettings.ShowWarnings && (int)step.Result == ResourceLookup.GetFlag(28396))
				{
					return Holder1302.Call(Converter2.Translate(StringTable.GetString(19955)), StringTable.GetString(7762), Converter2.Translate(StringTable.GetString(20064)));
				}
				num += ResourceLookup.GetFlag(28400);
			}
			// This point is reached only when no step returned early. OverallResult then chooses
			// both the picture and the text, under heading 20107 instead of 19955.
			if ((int)AppState.CurrentSocketManager.PlugDataManager.OverallResult == ResourceLookup.GetFlag(28404))
			{
				InstanceHolder109.Invoke(resultPictureBox, StatusImages.ResultImage1);
				return Holder1302.Call(Converter2.Translate(StringTable.GetString(20107)), StringTable.GetString(7762), Converter2.Translate(StringTable.GetString(20134)));
			}
			if ((int)AppState.CurrentSocketManager.PlugDataManager.OverallResult == ResourceLookup.GetFlag(28408))
			{
				InstanceHolder109.Invoke(resultPictureBox, StatusImages.ResultImage2);
				return Holder1302.Call(Converter2.Translate(StringTable.GetString(20107)), StringTable.GetString(7762), Converter2.Translate(StringTable.GetString(20149)));
			}
			return string.Empty;
		}

		private void OnContinueClick(object d, EventArgs e)
		{
			// Changes only NextEnabled. ReportCreated and the other buttons are left as they are.
			mainForm.NextEnabled = ResourceLookup.GetFlag(28412) != 0;
		}

		/// <summary>
		/// The call to Holder0172 runs whatever the value of disposing and whether or not
		/// components is set.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				ComponentDisposer.Invoke(this.components);
			}
			Holder0172.Call(this, disposing);
		}

		/// <summary>
		/// Creates and lays out the controls and wires the four handlers: note text changes,
		/// discard, export and continue. Each picture box passed to InitBeginner near the start is
		/// passed again to SingletonHolder1202 near the end, so a new picture box needs both calls.
		/// Button Images are set to null here, which is why the constructor assigns them after this
		/// method returns.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = InstanceHolder124.Call(SingletonHolder0772.Call(typeof(MainForm3).TypeHandle));
			this.noteTextBox = InstanceHolder0602.Call();
			this.logoPictureBox = Holder0512.Call();
			this.colorPictureBox = Holder0512.Call();
			this.headerPictureBox = Holder0512.Call();
			this.resultPictureBox = Holder0512.Call();
			this.iconPictureBox = Holder0512.Call();
			this.resultTextBox = InstanceHolder0602.Call();
			this.discardButton = new NavigationButton();
			this.exportButton = new NavigationButton();
			this.warningTextBox = InstanceHolder0602.Call();
			this.warningPictureBox = Holder0512.Call();
			this.continueButton = new NavigationButton();
			InitBeginner.Invoke(this.logoPictureBox);
			InitBeginner.Invoke(this.colorPictureBox);
			InitBeginner.Invoke(this.headerPictureBox);
			InitBeginner.Invoke(this.resultPictureBox);
			InitBeginner.Invoke(this.iconPictureBox);
			InitBeginner.Invoke(this.warningPictureBox);
			InstanceHolder1202.Call(this);
			InstanceHolder003.Invoke(this.noteTextBox, WhiteColor.Call());
			BorderStyleSetter.Invoke(this.noteTextBox, (BorderStyle)ResourceLookup.GetFlag(28416));
			Holder119.Invoke(this.noteTextBox, FontFactory.Call(StringTable.GetString(2197), ResourceLookup.GetSingle(28420), (FontStyle)ResourceLookup.GetFlag(28424), (GraphicsUnit)ResourceLookup.GetFlag(28428), (byte)ResourceLookup.GetFlag(28432)));
			StaticHolder47.Invoke(this.noteTextBox, new Point(ResourceLookup.GetFlag(28436), ResourceLookup.GetFlag(28440)));
			SingletonHolder0922.Invoke(this.noteTextBox, new Padding(ResourceLookup.GetFlag(28444)));
			SingletonHolder106.Invoke(this.noteTextBox, new Size(ResourceLookup.GetFlag(28448), ResourceLookup.GetFlag(28452)));
			NameSetter.Invoke(this.noteTextBox, StringTable.GetString(20164));
			SingletonHolder086.Invoke(this.noteTextBox, new Size(ResourceLookup.GetFlag(28456), ResourceLookup.GetFlag(28460)));
			SingletonHolder0782.Invoke(this.noteTextBox, ResourceLookup.GetFlag(28464));
			SingletonHolder016.Invoke(this.noteTextBox, ResourceLookup.GetFlag(28468) != 0);
			InstanceHolder1342.Invoke(this.noteTextBox, OnNoteTextChanged);
			BackgroundImageSetter.Invoke(this.logoPictureBox, (Image)StaticHolder33.Invoke(componentResourceManager, StringTable.GetString(20185)));
			BackgroundLayout.Invoke(this.logoPictureBox, (ImageLayout)ResourceLookup.GetFlag(28472));
			StaticHolder47.Invoke(this.logoPictureBox, new Point(ResourceLookup.GetFlag(28476), ResourceLookup.GetFlag(28480)));
			NameSetter.Invoke(this.logoPictureBox, StringTable.GetString(20238));
			SingletonHolder086.Invoke(this.logoPictureBox, new Size(ResourceLookup.GetFlag(28484), ResourceLookup.GetFlag(28488)));
			InstanceHolder034.Invoke(this.logoPictureBox, ResourceLookup.GetFlag(28492));
			InstanceHolder1412.Invoke(this.logoPictureBox, ResourceLookup.GetFlag(28496) != 0);
			BackgroundLayout.Invoke(this.colorPictureBox, (ImageLayout)ResourceLookup.GetFlag(28500));
			StaticHolder47.Invoke(this.colorPictureBox, new Point(ResourceLookup.GetFlag(28504), ResourceLookup.GetFlag(28508)));
			NameSetter.Invoke(this.colorPictureBox, StringTable.GetString(20259));
			SingletonHolder086.Invoke(this.colorPictureBox, new Size(ResourceLookup.GetFlag(28512), ResourceLookup.GetFlag(28516)));
			InstanceHolder034.Invoke(this.colorPictureBox, ResourceLookup.GetFlag(28520));
			InstanceHolder1412.Invoke(this.colorPictureBox, ResourceLookup.GetFlag(28524) != 0);
			BackgroundImageSetter.Invoke(this.headerPictureBox, (Image)StaticHolder33.Invoke(componentResourceManager, StringTable.GetString(20288)));
			BackgroundLayout.Invoke(this.headerPictureBox, (ImageLayout)ResourceLookup.GetFlag(28528));
			StaticHolder47.Invoke(this.headerPictureBox, new Point(ResourceLookup.GetFlag(28532), ResourceLookup.GetFlag(28536)));
			NameSetter.Invoke(this.headerPictureBox, StringTable.GetString(20343));
			SingletonHolder086.Invoke(this.headerPictureBox, new Size(ResourceLookup.GetFlag(28540), ResourceLookup.GetFlag(28544)));
			InstanceHolder034.Invoke(this.headerPictureBox, ResourceLookup.GetFlag(28548));
			InstanceHolder1412.Invoke(this.headerPictureBox, ResourceLookup.GetFlag(28552) != 0);
			BackgroundLayout.Invoke(this.resultPictureBox, (ImageLayout)ResourceLookup.GetFlag(28556));
			StaticHolder47.Invoke(this.resultPictureBox, new Point(ResourceLookup.GetFlag(28560), ResourceLookup.GetFlag(28564)));
			NameSetter.Invoke(this.resultPictureBox, StringTable.GetString(20366));
			SingletonHolder086.Invoke(this.resultPictureBox, new Size(ResourceLookup.GetFlag(28568), ResourceLookup.GetFlag(28572)));
			InstanceHolder034.Invoke(this.resultPictureBox, ResourceLookup.GetFlag(28576));
			InstanceHolder1412.Invoke(this.resultPictureBox, ResourceLookup.GetFlag(28580) != 0);
			BackgroundImageSetter.Invoke(this.iconPictureBox, (Image)StaticHolder33.Invoke(componentResourceManager, StringTable.GetString(20393)));
			BackgroundLayout.Invoke(this.iconPictureBox, (ImageLayout)ResourceLookup.GetFlag(28584));
			StaticHolder47.Invoke(this.iconPictureBox, new Point(ResourceLookup.GetFlag(28588), ResourceLookup.GetFlag(28592)));
			NameSetter.Invoke(this.iconPictureBox, StringTable.GetString(20448));
			SingletonHolder086.Invoke(this.iconPictureBox, new Size(ResourceLookup.GetFlag(28596), ResourceLookup.GetFlag(28600)));
			InstanceHolder034.Invoke(this.iconPictureBox, ResourceLookup.GetFlag(28604));
			InstanceHolder1412.Invoke(this.iconPictureBox, ResourceLookup.GetFlag(28608) != 0);
			InstanceHolder003.Invoke(this.resultTextBox, WhiteColor.Call());
			BorderStyleSetter.Invoke(this.resultTextBox, (BorderStyle)ResourceLookup.GetFlag(28612));
			Holder119.Invoke(this.resultTextBox, FontFactory.Call(StringTable.GetString(2197), ResourceLookup.GetSingle(28616), (FontStyle)ResourceLookup.GetFlag(28620), (GraphicsUnit)ResourceLookup.GetFlag(28624), (byte)ResourceLookup.GetFlag(28628)));
			StaticHolder47.Invoke(this.resultTextBox, new Point(ResourceLookup.GetFlag(28632), ResourceLookup.GetFlag(28636)));
			SingletonHolder0922.Invoke(this.resultTextBox, new Padding(ResourceLookup.GetFlag(28640)));
			SingletonHolder106.Invoke(this.resultTextBox, new Size(ResourceLookup.GetFlag(28644), ResourceLookup.GetFlag(28648)));
			NameSetter.Invoke(this.resultTextBox, StringTable.GetString(20471));
			ReadOnlySetter.Invoke(this.resultTextBox, ResourceLookup.GetFlag(28652) != 0);
			SingletonHolder086.Invoke(this.resultTextBox, new Size(ResourceLookup.GetFlag(28656), ResourceLookup.GetFlag(28660)));
			SingletonHolder0782.Invoke(this.resultTextBox, ResourceLookup.GetFlag(28664));
			SingletonHolder016.Invoke(this.resultTextBox, ResourceLookup.GetFlag(28668) != 0);
			this.discardButton.Shown = ResourceLookup.GetFlag(28672) != 0;
			this.discardButton.Flat = ResourceLookup.GetFlag(28676) != 0;
			BackgroundLayout.Invoke(this.discardButton, (ImageLayout)ResourceLookup.GetFlag(28680));
			this.discardButton.Checked = ResourceLookup.GetFlag(28684) != 0;
			this.discardButton.Blinking = ResourceLookup.GetFlag(28688) != 0;
			this.discardButton.ImagesLayout = (ImageLayout)ResourceLookup.GetFlag(28692);
			this.discardButton.Images = null;
			StaticHolder47.Invoke(this.discardButton, new Point(ResourceLookup.GetFlag(28696), ResourceLookup.GetFlag(28700)));
			NameSetter.Invoke(this.discardButton, StringTable.GetString(20488));
			this.discardButton.Active = ResourceLookup.GetFlag(28704) != 0;
			SingletonHolder086.Invoke(this.discardButton, new Size(ResourceLookup.GetFlag(28708), ResourceLookup.GetFlag(28712)));
			SingletonHolder0782.Invoke(this.discardButton, ResourceLookup.GetFlag(28716));
			this.discardButton.UseAnimation = ResourceLookup.GetFlag(28720) != 0;
			InstanceHolder1372.Invoke(this.discardButton, OnDiscardClick);
			this.exportButton.Shown = ResourceLookup.GetFlag(28724) != 0;
			this.exportButton.Flat = ResourceLookup.GetFlag(28728) != 0;
			BackgroundLayout.Invoke(this.exportButton, (ImageLayout)ResourceLookup.GetFlag(28732));
			this.exportButton.Checked = ResourceLookup.GetFlag(28736) != 0;
			this.exportButton.Blinking = ResourceLookup.GetFlag(28740) != 0;
			this.exportButton.ImagesLayout = (ImageLayout)ResourceLookup.GetFlag(28744);
			this.exportButton.Images = null;
			StaticHolder47.Invoke(this.exportButton, new Point(ResourceLookup.GetFlag(28748), ResourceLookup.GetFlag(28752)));
			NameSetter.Invoke(this.exportButton, StringTable.GetString(19305));
			this.exportButton.Active = ResourceLookup.GetFlag(28756) != 0;
			SingletonHolder086.Invoke(this.exportButton, new Size(ResourceLookup.GetFlag(28760), ResourceLookup.GetFlag(28764)));
			SingletonHolder0782.Invoke(this.exportButton, ResourceLookup.GetFlag(28768));
			this.exportButton.UseAnimation = ResourceLookup.GetFlag(28772) != 0;
			InstanceHolder1372.Invoke(this.exportButton, OnExportClick);
			InstanceHolder003.Invoke(this.warningTextBox, WhiteColor.Call());
			BorderStyleSetter.Invoke(this.warningTextBox, (BorderStyle)ResourceLookup.GetFlag(28776));
			Holder119.Invoke(this.warningTextBox, FontFactory.Call(StringTable.GetString(2197), ResourceLookup.GetSingle(28780), (FontStyle)ResourceLookup.GetFlag(28784), (GraphicsUnit)ResourceLookup.GetFlag(28788), (byte)ResourceLookup.GetFlag(28792)));
			StaticHolder47.Invoke(this.warningTextBox, new Point(ResourceLookup.GetFlag(28796), ResourceLookup.GetFlag(28800)));
			SingletonHolder0922.Invoke(this.warningTextBox, new Padding(ResourceLookup.GetFlag(28804)));
			SingletonHolder106.Invoke(this.warningTextBox, new Size(ResourceLookup.GetFlag(28808), ResourceLookup.GetFlag(28812)));
			NameSetter.Invoke(this.warningTextBox, StringTable.GetString(20501));
			ReadOnlySetter.Invoke(this.warningTextBox, ResourceLookup.GetFlag(28816) != 0);
			SingletonHolder086.Invoke(this.warningTextBox, new Size(ResourceLookup.GetFlag(28820), ResourceLookup.GetFlag(28824)));
			SingletonHolder0782.Invoke(this.warningTextBox, ResourceLookup.GetFlag(28828));
			SingletonHolder016.Invoke(this.warningTextBox, ResourceLookup.GetFlag(28832) != 0);
			BackgroundLayout.Invoke(this.warningPictureBox, (ImageLayout)ResourceLookup.GetFlag(28836));
			StaticHolder47.Invoke(this.warningPictureBox, new Point(ResourceLookup.GetFlag(28840), ResourceLookup.GetFlag(28844)));
			NameSetter.Invoke(this.warningPictureBox, StringTable.GetString(20522));
			SingletonHolder086.Invoke(this.warningPictureBox, new Size(ResourceLookup.GetFlag(28848), ResourceLookup.GetFlag(28852)));
			InstanceHolder034.Invoke(this.warningPictureBox, ResourceLookup.GetFlag(28856));
			InstanceHolder1412.Invoke(this.warningPictureBox, ResourceLookup.GetFlag(28860) != 0);
			this.continueButton.Shown = ResourceLookup.GetFlag(28864) != 0;
			this.continueButton.Flat = ResourceLookup.GetFlag(28868) != 0;
			BackgroundLayout.Invoke(this.continueButton, (ImageLayout)ResourceLookup.GetFlag(28872));
			this.continueButton.Checked = ResourceLookup.GetFlag(28876) != 0;
			this.continueButton.Blinking = ResourceLookup.GetFlag(28880) != 0;
			this.continueButton.ImagesLayout = (ImageLayout)ResourceLookup.GetFlag(28884);
			this.continueButton.Images = null;
			StaticHolder47.Invoke(this.continueButton, new Point(ResourceLookup.GetFlag(28888), ResourceLookup.GetFlag(28892)));
			NameSetter.Invoke(this.continueButton, StringTable.GetString(20539));
			this.continueButton.Active = ResourceLookup.GetFlag(28896) != 0;
			SingletonHolder086.Invoke(this.continueButton, new Size(ResourceLookup.GetFlag(28900), ResourceLookup.GetFlag(28904)));
			SingletonHolder0782.Invoke(this.continueButton, ResourceLookup.GetFlag(28908));
			this.continueButton.UseAnimation = ResourceLookup.GetFlag(28912) != 0;
			InstanceHolder1372.Invoke(this.continueButton, OnContinueClick);
			AutoScaleModeSetter.Call(this, (AutoScaleMode)ResourceLookup.GetFlag(28916));
			InstanceHolder003.Invoke(this, WhiteColor.Call());
			BackgroundImageSetter.Invoke(this, SingletonHolder058.Call());
			BackgroundLayout.Invoke(this, (ImageLayout)ResourceLookup.GetFlag(28920));
			InstanceHolder0412.Invoke(InstanceHolder094.Call(this), this.continueButton);
			InstanceHolder0412.Invoke(InstanceHolder094.Call(this), this.warningTextBox);
			InstanceHolder0412.Invoke(InstanceHolder094.Call(this), this.warningPictureBox);
			InstanceHolder0412.Invoke(InstanceHolder094.Call(this), this.resultTextBox);
			InstanceHolder0412.Invoke(InstanceHolder094.Call(this), this.discardButton);
			InstanceHolder0412.Invoke(InstanceHolder094.Call(this), this.exportButton);
			InstanceHolder0412.Invoke(InstanceHolder094.Call(this), this.iconPictureBox);
			InstanceHolder0412.Invoke(InstanceHolder094.Call(this), this.resultPictureBox);
			InstanceHolder0412.Invoke(InstanceHolder094.Call(this), this.headerPictureBox);
			InstanceHolder0412.Invoke(InstanceHolder094.Call(this), this.colorPictureBox);
			InstanceHolder0412.Invoke(InstanceHolder094.Call(this), this.noteTextBox);
			InstanceHolder0412.Invoke(InstanceHolder094.Call(this), this.logoPictureBox);
			InstanceHolder073.Invoke(this, ResourceLookup.GetFlag(28924) != 0);
			SingletonHolder0922.Call(this, new Padding(ResourceLookup.GetFlag(28928)));
			NameSetter.Call(this, StringTable.GetString(20548));
			SingletonHolder086.Call(this, new Size(ResourceLookup.GetFlag(28932), ResourceLookup.GetFlag(28936)));
			SingletonHolder1202.Invoke(this.logoPictureBox);
			SingletonHolder1202.Invoke(this.colorPictureBox);
			SingletonHolder1202.Invoke(this.headerPictureBox);
			SingletonHolder1202.Invoke(this.resultPictureBox);
			SingletonHolder1202.Invoke(this.iconPictureBox);
			SingletonHolder1202.Invoke(this.warningPictureBox);
			LayoutResumer.Call(this, ResourceLookup.GetFlag(28940) != 0);
			InstanceHolder0142.Call(this);
		}
	}
}
