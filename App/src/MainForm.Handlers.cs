using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace App
{
	public sealed partial class MainForm : Form, IMainView
	{
		private void HandleKeyDown(object d, KeyEventArgs e)
		{
			// Every key reaches StateManager first, before any of the checks below can skip the
			// rest of the handling.
			StateManager.ProcessKey(e);
			if (!Holder0602.Invoke(e))
			{
				ClientOptions.Current().HandleKeyDown(e);
			}
			// Checked again rather than reusing the first result, so whatever the options handler
			// did with e is seen before the shortcut branch.
			if (!Holder0602.Invoke(e))
			{
				if ((int)KeyCodeReader.Invoke(e) == ResourceLookup.GetFlag(59428))
				{
					if (ControlKeyCheck.Invoke(e) && !Holder1092.Invoke(e))
					{
						if (!Holder0632.Invoke(e))
						{
							// Reached only when the key code matches and all three modifier and
							// state checks pass.
							SuppressKeyPressSetter.Invoke(e, ResourceLookup.GetFlag(59432) != 0);
						}
					}
				}
			}
		}

		private void HandleFormLoad(object d, EventArgs e)
		{
			CheckHoverZone();
			UpdateClock();
			bool f = Scheduler.Instance.TryStart();
			ClientOptions.Current().Start();
			StartupGuard.ReportLaunchError();
			RefreshStatus();
		}

		private void HandleSettingsChanged(object d, EventArgs e)
		{
			InstanceHolder0162.Invoke(retryTimer);
			DisplayState.Mode = Licensing.DisplayMode;
			DisplayState.Level = Licensing.DisplayLevel;
			DisplayState.Apply();
		}

		private void InitializeButtons()
		{
			// Length and slot indexes all come from ResourceLookup. Each index must be below the
			// length and distinct, or a slot is overwritten or IndexOutOfRangeException is thrown.
			Button[] d = new Button[ResourceLookup.GetFlag(59436)];
			d[ResourceLookup.GetFlag(59440)] = printButton;
			d[ResourceLookup.GetFlag(59444)] = backButton;
			d[ResourceLookup.GetFlag(59448)] = nextButton;
			d[ResourceLookup.GetFlag(59452)] = resetButton;
			d[ResourceLookup.GetFlag(59456)] = closeButton;
			d[ResourceLookup.GetFlag(59460)] = saveButton;
			d[ResourceLookup.GetFlag(59464)] = aboutButton;
			d[ResourceLookup.GetFlag(59468)] = helpButton;
			d[ResourceLookup.GetFlag(59472)] = exitButton;
			d[ResourceLookup.GetFlag(59476)] = optionsButton;
			// The array is registered only after every slot is filled.
			StateManager.RegisterButtons(d);
		}

		private void WirePageHandlers()
		{
			// Pages are added to bodyPanel's collection in this fixed order, and progress rises
			// after each one. The periodic imageRenderer.Refresh calls repaint while loading goes
			// on.
			InstanceHolder0412.Invoke(InstanceHolder094.Invoke(bodyPanel), new QuestionForm());
			progress += ResourceLookup.GetFlag(59480);
			InstanceHolder0412.Invoke(InstanceHolder094.Invoke(bodyPanel), new Page02());
			progress += ResourceLookup.GetFlag(59484);
			InstanceHolder0412.Invoke(InstanceHolder094.Invoke(bodyPanel), new Page03());
			progress += ResourceLookup.GetFlag(59488);
			imageRenderer.Refresh();
			InstanceHolder0412.Invoke(InstanceHolder094.Invoke(bodyPanel), new MainForm6());
			progress += ResourceLookup.GetFlag(59492);
			InstanceHolder0412.Invoke(InstanceHolder094.Invoke(bodyPanel), new Page05());
			progress += ResourceLookup.GetFlag(59496);
			InstanceHolder0412.Invoke(InstanceHolder094.Invoke(bodyPanel), new MainForm2());
			progress += ResourceLookup.GetFlag(59500);
			imageRenderer.Refresh();
			InstanceHolder0412.Invoke(InstanceHolder094.Invoke(bodyPanel), new Page07());
			progress += ResourceLookup.GetFlag(59504);
			InstanceHolder0412.Invoke(InstanceHolder094.Invoke(bodyPanel), new Page08());
			progress += ResourceLookup.GetFlag(59508);
			imageRenderer.Refresh();
			InstanceHolder0412.Invoke(InstanceHolder094.Invoke(bodyPanel), new CallbackHolder());
			progress += ResourceLookup.GetFlag(59512);
			InstanceHolder0412.Invoke(InstanceHolder094.Invoke(bodyPanel), new PreviewForm());
			progress += ResourceLookup.GetFlag(59516);
			InstanceHolder0412.Invoke(InstanceHolder094.Invoke(bodyPanel), new MainForm4());
			progress += ResourceLookup.GetFlag(59520);
			imageRenderer.Refresh();
			InstanceHolder0412.Invoke(InstanceHolder094.Invoke(bodyPanel), new Page12());
			progress += ResourceLookup.GetFlag(59524);
			InstanceHolder0412.Invoke(InstanceHolder094.Invoke(bodyPanel), new Page13());
			progress += ResourceLookup.GetFlag(59528);
			imageRenderer.Refresh();
			InstanceHolder0412.Invoke(InstanceHolder094.Invoke(bodyPanel), new Page14());
			progress += ResourceLookup.GetFlag(59532);
			InstanceHolder0412.Invoke(InstanceHolder094.Invoke(bodyPanel), new Page15());
			progress += ResourceLookup.GetFlag(59536);
			imageRenderer.Refresh();
			InstanceHolder0412.Invoke(InstanceHolder094.Invoke(bodyPanel), new Page16());
			progress += ResourceLookup.GetFlag(59540);
			InstanceHolder0412.Invoke(InstanceHolder094.Invoke(bodyPanel), new Page17());
			progress += ResourceLookup.GetFlag(59544);
			imageRenderer.Refresh();
			InstanceHolder0412.Invoke(InstanceHolder094.Invoke(bodyPanel), new Page18());
			progress += ResourceLookup.GetFlag(59548);
			InstanceHolder0412.Invoke(InstanceHolder094.Invoke(bodyPanel), new Page19());
			progress += ResourceLookup.GetFlag(59552);
			imageRenderer.Refresh();
			InstanceHolder0412.Invoke(InstanceHolder094.Invoke(bodyPanel), new Page20());
			progress += ResourceLookup.GetFlag(59556);
			InstanceHolder0412.Invoke(InstanceHolder094.Invoke(bodyPanel), new Page21());
			progress += ResourceLookup.GetFlag(59560);
			imageRenderer.Refresh();
			InstanceHolder0412.Invoke(InstanceHolder094.Invoke(bodyPanel), new Page22());
			progress += ResourceLookup.GetFlag(59564);
			InstanceHolder0412.Invoke(InstanceHolder094.Invoke(bodyPanel), new PlayerForm());
			progress += ResourceLookup.GetFlag(59568);
			imageRenderer.Refresh();
			// The status label and page collection go to ClientOptions only after every page has
			// been added.
			ClientOptions.StatusLabel = statusLabel;
			ClientOptions.SetPages(InstanceHolder094.Invoke(bodyPanel));
		}

		private void DoNothing()
		{
		}

		private void ShowStatusMessage()
		{
			// A registered licence returns early, so exactly one of the two messages is shown.
			if (Licensing.IsRegistered)
			{
				bool f = ClientOptions.ShowMessage(StringTable.GetString(35628));
				return;
			}
			bool h = ClientOptions.ShowMessage(StringTable.GetString(7634));
		}

		private void LayoutControls()
		{
			SingletonHolder0622.Invoke(titleLabel, logoBox);
			InstanceHolder003.Invoke(titleLabel, TransparentColor.Get());
			SingletonHolder0622.Invoke(versionLabel, logoBox);
			InstanceHolder003.Invoke(versionLabel, TransparentColor.Get());
			SingletonHolder0622.Invoke(captionLabel, logoBox);
			InstanceHolder0832.Invoke(captionLabel, InstanceHolder0502.Invoke(sessionState));
			InstanceHolder003.Invoke(captionLabel, TransparentColor.Get());
			// The label's point is read before it is moved under logoBox, then re-expressed
			// relative to logoBox. Doing this after the move would measure from the wrong parent.
			Point d = ScreenPointHolder.Get(this, InstanceHolder086.Invoke(footerLabel));
			d = ClientPointHolder.Invoke(logoBox, d);
			SingletonHolder0622.Invoke(footerLabel, logoBox);
			StaticHolder47.Invoke(footerLabel, d);
			InstanceHolder003.Invoke(footerLabel, TransparentColor.Get());
			// The same capture, convert, reparent and place order is used for each control moved
			// onto previewBox.
			Point e = ScreenPointHolder.Get(this, InstanceHolder086.Invoke(hintLabel));
			e = ClientPointHolder.Invoke(previewBox, e);
			SingletonHolder0622.Invoke(hintLabel, previewBox);
			StaticHolder47.Invoke(hintLabel, e);
			InstanceHolder003.Invoke(hintLabel, TransparentColor.Get());
			e = ScreenPointHolder.Get(this, InstanceHolder086.Invoke(messageLabel));
			e = ClientPointHolder.Invoke(previewBox, e);
			SingletonHolder0622.Invoke(messageLabel, previewBox);
			StaticHolder47.Invoke(messageLabel, e);
			InstanceHolder003.Invoke(messageLabel, TransparentColor.Get());
			e = ScreenPointHolder.Get(this, InstanceHolder086.Invoke(iconBox));
			e = ClientPointHolder.Invoke(previewBox, e);
			SingletonHolder0622.Invoke(iconBox, previewBox);
			StaticHolder47.Invoke(iconBox, e);
			InstanceHolder003.Invoke(iconBox, TransparentColor.Get());
			ShowLogo(SelectStatusImage());
		}

		private void CheckHoverZone()
		{
			Point d = ClientPointHolder.Get(this, CursorPositionHolder.Get());
			// Both bounds are exclusive; the panel is shown only when the coordinate lies strictly
			// between them and the panel is hidden.
			if (StaticHolder53.Get(ref d) > ResourceLookup.GetFlag(59572))
			{
				if (StaticHolder53.Get(ref d) < ResourceLookup.GetFlag(59576))
				{
					if (BaseForm.IsHidden())
					{
						BaseForm.ShowPanel();
					}
				}
			}
		}

		private void UpdateClock()
		{
			Label f = hintLabel;
			DateTime d = InstanceHolder0612.Get();
			string h = DateFormatter.Get(ref d);
			string i = StringTable.GetString(337);
			d = InstanceHolder0612.Get();
			InstanceHolder0832.Invoke(f, Holder1302.Get(h, i, InstanceHolder117.Get(ref d)));
			Label k = messageLabel;
			uint e = CounterSource.Count;
			InstanceHolder0832.Invoke(k, SingletonHolder146.Get(ref e));
			// The preview background colour depends on the licence edition.
			if ((int)Licensing.Edition == ResourceLookup.GetFlag(59580))
			{
				BackgroundImageSetter.Invoke(previewBox, InstanceHolder0642.Get());
			}
			else
			{
				BackgroundImageSetter.Invoke(previewBox, Holder096.Get());
			}
			if (isPaused)
			{
				// While paused, licenseFlags is counted down by one step per call. The subtraction
				// runs only while the value is above the threshold.
				if (licenseFlags > (uint)ResourceLookup.GetFlag(59584))
				{
					licenseFlags -= (uint)ResourceLookup.GetFlag(59588);
					return;
				}
				// Once the countdown is at or below the threshold, the pause ends and the message
				// label and logo are refreshed.
				isPaused = ResourceLookup.GetFlag(59592) != 0;
				InstanceHolder1002.Invoke(messageLabel, WhiteColor.Get());
				ShowLogo(SelectStatusImage());
			}
		}
	}
}
