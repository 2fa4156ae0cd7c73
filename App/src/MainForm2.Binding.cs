using System;
using System.Windows.Forms;

#pragma warning disable 1591

namespace App
{
	public sealed partial class MainForm2 : BaseForm
	{
		private void ApplySettings()
		{
			StateManager.SetState(ResourceLookup.GetFlag(64180), (StateManager.State)ResourceLookup.GetFlag(64184));
			// The search box is registered and the filter flag set only when the binder items
			// accept this key.
			if (InstanceHolder1192.Call(this.binder.Items, StringTable.GetString(19520)))
			{
				this.isFiltered = (ResourceLookup.GetFlag(64188) != 0);
				this.binder.Register(StringTable.GetString(19520), this.searchBox);
			}
			this.UpdateControls();
		}

		private void ValidateSearchInput()
		{
			StateManager.SetState(ResourceLookup.GetFlag(64192), (StateManager.State)ResourceLookup.GetFlag(64196));
			if (!BoolEquality.Call(AppState.IsActive))
			{
				ClientOptions.ShowPrompt(StringTable.GetString(32233));
				return;
			}
			ClientOptions.ShowPrompt(StringTable.GetString(32777));
		}

		private void InitializeSearch()
		{
			AppState.IsEnabled = ResourceLookup.GetFlag(64200) != 0;
			ClientOptions.ShowPrompt(StringTable.GetString(25183));
		}

		private bool IsCurrentItemPage()
		{
			return (CounterSource.Count < StaticHolder11.Invoke(AppState.Items.GetItem(AppState.CurrentContext.CurrentIndex) as IStepIdentity) ? 1 : 0) == ResourceLookup.GetFlag(64204);
		}

		private bool HasMoreItems()
		{
			return (CounterSource.Count < AppState.Items.GetLimit() ? 1 : 0) == ResourceLookup.GetFlag(64208);
		}

		private uint GetItemKind(int d)
		{
			return StaticHolder11.Invoke(AppState.Items.GetItem(d) as IStepIdentity);
		}

		private bool HasHighKind(int d)
		{
			return (uint)(int)((StateSnapshot)(AppState.Items.GetItem(d) as IStepIdentity)).Status > (uint)ResourceLookup.GetFlag(64212);
		}

		private bool IsSupportedPage(TestStep d)
		{
			if (SingletonHolder1332.Call(InstanceHolder076.Invoke(d), SingletonHolder0772.Call(typeof(EmissionsTest).TypeHandle)) || SingletonHolder1332.Call(InstanceHolder076.Invoke(d), SingletonHolder0772.Call(typeof(CalcBridge).TypeHandle)))
			{
				if ((int)d.Status != ResourceLookup.GetFlag(64216))
				{
					return (this.isLocked ? 1 : 0) == ResourceLookup.GetFlag(64220);
				}
				return ResourceLookup.GetFlag(64224) != 0;
			}
			return ResourceLookup.GetFlag(64228) != 0;
		}

		private bool CanSelectItem()
		{
			bool flag = ResourceLookup.GetFlag(64232) != 0;
			// A restricted licence without the check done stops selection before any counter is
			// consulted.
			if (Licensing.IsRestricted && !this.isChecked)
			{
				return ResourceLookup.GetFlag(64236) != 0;
			}
			flag = AppState.Items.DefaultSelectable;
			// The default can be overridden only when the items require a check and the counter
			// source is available.
			if (AppState.Items.RequiresCheck && CounterSource.IsAvailable)
			{
				flag = CounterSource.Check(AppState.FirstValue, AppState.SecondValue);
			}
			return flag;
		}

		private void BindPage(TestStep d)
		{
			// Both handlers are detached while the controls are filled, so the selections set here
			// do not raise HandleValueChanged. Detaching first also keeps a handler from being
			// attached twice across repeated calls.
			this.selectionSource.ValueChanged -= new EventHandler(this.HandleValueChanged);
			this.choices.SelectionChanged -= new EventHandler(this.HandleValueChanged);
			if (d.HasChoices)
			{
				InstanceHolder011.Invoke(this.choices);
				InstanceHolder0582.Invoke(this.selectionSource);
				// Every option that matches the formatted mode value sets SelectedIndex, so the
				// last match wins.
				for (int i = ResourceLookup.GetFlag(64240); i < this.choices.Options.Length; i += ResourceLookup.GetFlag(64248))
				{
					string test = this.choices.Options[i];
					double num = this.document.ModeValue.Format((TextValue.ModeKind)ResourceLookup.GetFlag(64244));
					if (PatternMatcher.Invoke(test, Holder1392.Call(ref num)))
					{
						this.choices.SelectedIndex = i;
					}
				}
			}
			else
			{
				// Without choices, the choice list gives way to the selection source, which shows
				// the formatted mode value as text.
				InstanceHolder011.Invoke(this.selectionSource);
				InstanceHolder0582.Invoke(this.choices);
				this.selectionSource.DisplayText = this.document.ModeValue.Format((TextValue.ModeKind)ResourceLookup.GetFlag(64252));
			}
			this.selectionSource.ValueChanged += new EventHandler(this.HandleValueChanged);
			this.choices.SelectionChanged += new EventHandler(this.HandleValueChanged);
		}

		private string FormatSize(string d)
		{
			ColorScheme colorScheme = new ColorScheme(d);
			double num = colorScheme.Value;
			return Holder1302.Call(Holder1392.Call(ref num), StringTable.GetString(337), Converter2.Convert(colorScheme.Unit));
		}

		private void RefreshBindings()
		{
			// An empty plan has no step to show.
			if (this.document == null)
			{
				return;
			}
			// Showing the step's values writes none of them back into a step: the fields' handlers
			// are detached while they are filled, as BindPage does with its own.
			FieldBox[] fields = { this.startDateBox, this.endDateBox, this.codeBox, this.previewBinding, this.amountBox, this.imageBinding };
			foreach (FieldBox field in fields)
			{
				field.ValueChanged -= new EventHandler(this.HandleValueChanged);
			}
			this.startDateBox.DisplayText = this.document.ChangeValue.Format((ChangeNotice.ChangeKind)ResourceLookup.GetFlag(64256));
			this.endDateBox.DisplayText = this.document.DurationValue.Format((Label2.TokenKind)ResourceLookup.GetFlag(64260));
			if (AppState.ShowDetails)
			{
				this.codeBox.DisplayText = this.document.LeftValue.Format((Label2.TokenKind)ResourceLookup.GetFlag(64264));
				this.previewBinding.DisplayText = this.document.RightValue.Format((Label2.TokenKind)ResourceLookup.GetFlag(64268));
			}
			this.amountBox.DisplayText = this.document.AmountValue.Format((Label2.TokenKind)ResourceLookup.GetFlag(64272));
			// The axis value is shown only when the document's file path matches the current path.
			// Otherwise the file's size text is shown instead.
			if (PatternMatcher.Invoke(SingletonHolder027.Invoke(this.document.FilePath), SingletonHolder027.Invoke(this.currentPath)))
			{
				this.imageBinding.Tooltip = this.document.AxisValue.Reference.ToString();
				this.imageBinding.Mode = ContentMode.Default;
				this.imageBinding.DisplayText = this.document.AxisValue.Format((ComparableValue.DateStyle)ResourceLookup.GetFlag(64276));
			}
			else
			{
				this.imageBinding.Value = this.FormatSize(this.document.FilePath);
				this.imageBinding.Mode = FallbackMode.Default;
			}
			// The options and the step list are refreshed last, after the value boxes.
			this.BindPage(this.document);
			foreach (FieldBox field in fields)
			{
				field.ValueChanged += new EventHandler(this.HandleValueChanged);
			}
			this.RebuildItemList();
		}

		private void ApplyPagerMode()
		{
			// Raw amount text and file path are written back only while the context is running.
			if (AppState.CurrentContext.IsRunning)
			{
				this.amountBox.Value = this.document.AmountText;
				this.imageBinding.Value = this.document.FilePath;
			}
		}

		private void UpdateLastVersion()
		{
			// The start date is reformatted only when the document version changes. The version is
			// stored afterwards, so an unchanged version does nothing.
			if (this.document.Version != this.lastVersion)
			{
				this.startDateBox.DisplayText = this.document.ChangeValue.Format((ChangeNotice.ChangeKind)ResourceLookup.GetFlag(64280));
				this.lastVersion = this.document.Version;
			}
		}

		private void RebuildItemList()
		{
			Holder130.Invoke(this.itemList, ResourceLookup.GetFlag(64564) != 0);
			for (int i = ResourceLookup.GetFlag(64568); i < AppState.Items.Count; i += ResourceLookup.GetFlag(64600))
			{
				// List row i maps to item i plus a looked-up offset. ReloadPageItems and
				// OnSelectionChanged shift by an offset too, and all three must agree or rows and
				// items go out of step.
				StateSnapshot item = AppState.Items.GetItem(i + ResourceLookup.GetFlag(64572));
				if (VisibilityRule.Invoke(item))
				{
					// While the test runs, the current row gets a fixed marker in place of its own
					// status.
					if (i + ResourceLookup.GetFlag(64576) == AppState.CurrentContext.CurrentIndex)
					{
						if (AppState.CurrentContext.IsRunning)
						{
							this.SetItemState(i, (Callback)ResourceLookup.GetFlag(64580), ResourceLookup.GetFlag(64584) != 0);
						}
						else
						{
							this.SetItemState(i, item.Status, ResourceLookup.GetFlag(64588) != 0);
						}
					}
					else
					{
						this.SetItemState(i, item.Status, ResourceLookup.GetFlag(64592) != 0);
					}
				}
				else
				{
					// Rows that fail the visibility rule get a separate row state and no icon.
					this.itemList.SetRowState(i, (ColumnView.RowState)ResourceLookup.GetFlag(64596));
				}
			}
			Holder130.Invoke(this.itemList, ResourceLookup.GetFlag(64604) != 0);
		}

		private void SetItemState(int d, Callback e, bool f)
		{
			// Only the row flagged as current is marked and selected. All other rows get the plain
			// state.
			if (f)
			{
				this.itemList.SetRowState(d, (ColumnView.RowState)ResourceLookup.GetFlag(64608));
				this.itemList.SelectedIndex = d;
			}
			else
			{
				this.itemList.SetRowState(d, (ColumnView.RowState)ResourceLookup.GetFlag(64612));
			}
			// The icon depends only on the status. Two statuses have their own icons, and every
			// other status falls back to a default.
			if ((int)e == ResourceLookup.GetFlag(64616))
			{
				this.itemList.SetRowIcon(d, (Callback)ResourceLookup.GetFlag(64628));
			}
			else if ((int)e == ResourceLookup.GetFlag(64620))
			{
				this.itemList.SetRowIcon(d, (Callback)ResourceLookup.GetFlag(64624));
			}
			else
			{
				this.itemList.SetRowIcon(d, (Callback)ResourceLookup.GetFlag(64632));
			}
		}

		private void StyleButton(Button d)
		{
			Holder107.Invoke(d, (FlatStyle)ResourceLookup.GetFlag(64636));
			BorderSizeSetter.Invoke(Holder0332.Invoke(d), ResourceLookup.GetFlag(64640));
			BorderColorSetter.Invoke(Holder0332.Invoke(d), InstanceHolder009.Call(ResourceLookup.GetFlag(64644), ResourceLookup.GetFlag(64648), ResourceLookup.GetFlag(64652), ResourceLookup.GetFlag(64656)));
		}

		private void ReloadPageItems()
		{
			this.itemList.Clear();
			for (int i = ResourceLookup.GetFlag(64660); i < AppState.Items.Count; i += ResourceLookup.GetFlag(64668))
			{
				TestStep step = AppState.Items.GetItem(i + ResourceLookup.GetFlag(64664)) as TestStep;
				this.itemList.AddRow(step.Name);
			}
		}

		private void OnSelectionChanged(object d, EventArgs e)
		{
			// The choice is passed on only while the context is neither busy nor running. The
			// controls are updated in either case.
			if (!AppState.CurrentContext.IsBusy && !AppState.CurrentContext.IsRunning)
			{
				AppState.CurrentContext.SelectIndex(this.itemList.SelectedIndex + ResourceLookup.GetFlag(64672));
			}
			this.UpdateControls();
		}

		private void OnFormLoad(object d, EventArgs e)
		{
			// The step list is rebuilt, and the page's own soft keys set, each time the page is shown.
			if (Visible)
			{
				StateManager.Clear();
				StateManager.Register(0, BackKey.Value, StateManager.State.Enabled, new StepHandler(ClientOptions.GoBack));
				StateManager.Register(1, CommandKeys.Images, StateManager.State.Enabled, new StepHandler(this.ApplySettings));
				StateManager.Register(2, CommandKeys.Images, StateManager.State.Enabled, new StepHandler(this.ValidateSearchInput));
				StateManager.Register(3, CommandKeys.Images, StateManager.State.Enabled, new StepHandler(this.InitializeSearch));
				StateManager.Register(4, CommandKeys.Images, StateManager.State.Enabled, new StepHandler(this.ResetState));
				this.ReloadPageItems();
				this.UpdateControls();
			}
		}

		/// <summary>
		/// Shows the selected step's panel (its pane name, as registered) in the content panel,
		/// bound to the step; with no step or no such panel none is shown.
		/// </summary>
		private void UpdateControls()
		{
			this.binder.ShowView(this.document?.DataPane, this.document);
		}

		/// <summary>
		/// At a run's end the result view comes up; being shown, it works out its summary afresh.
		/// </summary>
		private void ShowResult(object sender)
		{
			this.binder.ShowView(this.subForm.Name, this.document);
		}

		/// <summary>
		/// Refreshes the current view when it is one of the content panel's views.
		/// </summary>
		private void RefreshDisplay()
		{
			(InstanceHolder094.Get(this.contentPanel)[this.binder.CurrentKey] as BaseForm2)?.RefreshLayout();
		}
	}
}
