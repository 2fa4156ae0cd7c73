/*
 * Keeps the main form's status display and related dialogs in step with application state: it
 * recolors a set of labels from the current session state, sets the status button's text and color
 * from the connection and pending-pages flags, and derives control states from the current item
 * and the bridge context. Label recoloring reads and updates the shared lastSessionState field,
 * and the pages-dialog callback writes settings.PagesPending, which UpdateStatusLabel later reads.
 * The two confirm dialogs are built with a close callback, so their reload or acceptance work runs
 * only when the dialog returns the matching result. Other members show help topics, save options,
 * choose a preview image, resolve a file name from stored entries with fallbacks, and dispose
 * components.
 */
using System.ComponentModel;
using System.Data;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using System.IO.Ports;

namespace App
{
    public sealed partial class MainForm6 : BaseForm
    {
        private void UpdateLabelColors()
        {
            // The state is compared with the value from the previous call, so the labels are only
            // repainted when the session state has changed.
            DataAvailability.SessionState state = emptyViewState.GetState();
            if (state == lastSessionState)
            {
                return;
            }

            // labelTitle is active only for state 0, and each following label is active only when
            // the state equals its own looked-up flag, so at most one label in this group whose
            // flag matches is shown in ActiveColor.
            InstanceHolder1002.Invoke(
                labelTitle, (int)state == 0 ? ActiveColor : InactiveColor);
            InstanceHolder1002.Invoke(labelLoadPages, (int)state == ResourceLookup.GetFlag(52248) ? ActiveColor : InactiveColor);
            InstanceHolder1002.Invoke(labelCache, (int)state == ResourceLookup.GetFlag(52252) ? ActiveColor : InactiveColor);
            InstanceHolder1002.Invoke(captionOne, (int)state == ResourceLookup.GetFlag(52256) ? ActiveColor : InactiveColor);
            InstanceHolder1002.Invoke(captionThree, (int)state == ResourceLookup.GetFlag(52260) ? ActiveColor : InactiveColor);
            InstanceHolder1002.Invoke(labelExpiry, (int)state == ResourceLookup.GetFlag(52264) ? ActiveColor : InactiveColor);
            InstanceHolder1002.Invoke(labelPreview, (int)state == ResourceLookup.GetFlag(52268) ? ActiveColor : InactiveColor);
            InstanceHolder1002.Invoke(labelFormat, (int)state == ResourceLookup.GetFlag(52272) ? ActiveColor : InactiveColor);
            InstanceHolder1002.Invoke(captionTwo, (int)state == ResourceLookup.GetFlag(52276) ? ActiveColor : InactiveColor);
            // captionFour is always set to InactiveColor, whatever the state.
            InstanceHolder1002.Invoke(captionFour, InactiveColor);
            // This is stored only after every Invoke has returned, so if one of them throws, the
            // next call sees a changed state and repaints again.
            lastSessionState = state;
        }

        /// <summary>
        /// Both branches of the first check set text and color on the same button, and the
        /// pending-pages block runs afterwards and overrides them. For example, if IsConnected and
        /// PagesPending are both true, the last text applied is string 19648 followed by string
        /// 44851, and the last color is ActiveColor.
        /// </summary>
        private void UpdateStatusLabel()
        {
            if (settings.IsConnected)
            {
                InstanceHolder0832.Invoke(
                    buttonLabelH, Converter2.Translate(StringTable.GetString(19648)));
                InstanceHolder1002.Invoke(
                    buttonLabelH, InactiveColor);
            }
            else
            {
                InstanceHolder0832.Invoke(
                    buttonLabelH, Converter2.Translate(StringTable.GetString(19677)));
                InstanceHolder1002.Invoke(
                    buttonLabelH, ActiveColor);
            }

            if (settings.PagesPending)
            {
                InstanceHolder0832.Invoke(
                    buttonLabelH, Converter2.Translate(StringTable.GetString(44851)));
                InstanceHolder1002.Invoke(
                    buttonLabelH, ActiveColor);
            }
        }

        private void CheckAndReport()
        {
            // Service mode shows a help topic; otherwise the client options are reset instead.
            if (AppState.IsServiceMode)
            {
                bool shown =
                    ClientOptions.ShowTopic(
                        StringTable.GetString(30941));
            }
            else
            {
                ClientOptions.Reset();
            }
        }

        private void ShowInfo()
        {
            bool shown =
                ClientOptions.ShowTopic(
                    StringTable.GetString(20879));
        }

        private void NotifyDefault()
        {
            bool shown =
                ClientOptions.ShowTopic(
                    StringTable.GetString(42904));
        }

        private void RefreshCache()
        {
            CacheService.Refresh();
        }

        private void NotifyStartup()
        {
            bool shown =
                ClientOptions.ShowTopic(
                    StringTable.GetString(30205));
        }

        /// <summary>
        /// The body is empty, so calling this has no effect.
        /// </summary>
        private void OnEmptyEvent()
        {
        }

        private void NotifyIfChanged()
        {
            // Both operands are cast to object, so this is a reference comparison: Save runs
            // whenever GetCurrent returns a different instance from LastSaved, even if their
            // contents are equal.
            if ((object)ClientOptions.GetCurrent() !=
                (object)ClientOptions.LastSaved)
            {
                ClientOptions.Save();
            }
        }

        private void ShowDiagnostics()
        {
            bool shown =
                ClientOptions.ShowTopic(
                    StringTable.GetString(32177));
        }

        private void ShowPagesDialog()
        {
            // The second constructor argument is null and OnPagesDialogClosed is the close
            // callback; the buttons and category come from looked-up flags.
            ConfirmDialog dialog =
                new ConfirmDialog(
                    Converter2.Translate(
                        StringTable.GetString(44878)),
                    null, OnPagesDialogClosed,
                    (ConfirmDialog.DialogButtons)
                        ResourceLookup.GetFlag(52280),
                    (ConfirmDialog.Category)
                        ResourceLookup.GetFlag(52284));
            SingletonHolder1382.Invoke(
                dialog);
            InstanceHolder011.Invoke(
                dialog);
        }

        private void OnPagesDialogClosed(ConfirmDialog dialog,
            DialogResult result)
        {
            // Only the result matching this flag triggers the reload; any other result leaves the
            // view state, pages and PagesPending unchanged.
            if (result ==
                (DialogResult) ResourceLookup.GetFlag(52288))
            {
                try
                {
                    bool reloaded =
                        emptyViewState.Reload();
                    // Pages is cleared before Load runs, so Load starts from an empty collection.
                    configSource.Pages.Clear();
                    bool loaded = configSource.Load();

                    // Any exception from Reload, Clear or Load is swallowed and skips this
                    // assignment, so PagesPending keeps its previous value.
                    settings.PagesPending =
                        ResourceLookup.GetFlag(52292) !=
                        0;
                }
                catch
                {
                }
            }
        }

        private void ShowSecondaryDialog()
        {
            ConfirmDialog dialog =
                new ConfirmDialog(
                    Converter2.Translate(
                        StringTable.GetString(30958)),
                    null, OnSecondaryDialogClosed,
                    (ConfirmDialog.DialogButtons)
                        ResourceLookup.GetFlag(52296),
                    (ConfirmDialog.Category)
                        ResourceLookup.GetFlag(52300));
            SingletonHolder1382.Invoke(
                dialog);
            InstanceHolder011.Invoke(
                dialog);
        }

        private void OnSecondaryDialogClosed(ConfirmDialog dialog,
            DialogResult result)
        {
            if (result ==
                (DialogResult) ResourceLookup.GetFlag(52304))
            {
                try
                {
                    // If this assignment throws, Save is skipped and the exception is swallowed.
                    TrialTracker.GetInstance().IsAccepted =
                        ResourceLookup.GetFlag(52308) !=
                        0;
                    Preferences.Instance.Save();
                }
                catch
                {
                }
            }
        }

        private void SaveChanges()
        {
            ClientOptions.Save();
        }

        private void UpdateButtonStates()
        {
            // The || operators short-circuit, so when CurrentItem is null, Bridge is not read for
            // this check. Each access casts Bridge to Context, which throws InvalidCastException
            // if Bridge holds another type.
            if (settings.CurrentItem ==
                null ||
                ((Context)
                        AppState
                            .Bridge).IsBusy ||
                ((Context)
                        AppState
                            .Bridge).IsLocked)
            {
                StateManager.SetState(
                    ResourceLookup.GetFlag(52312),
                    (StateManager.State)
                        ResourceLookup.GetFlag(52316));
            }
            else
            {
                StateManager.SetState(
                    ResourceLookup.GetFlag(52320),
                    (StateManager.State)
                        ResourceLookup.GetFlag(52324));
            }

            // This check ignores CurrentItem. For example, with an item selected, IsBusy false and
            // IsLocked true, the first check takes the 52312 branch, this block sets state 52328
            // and then returns before the final SetState.
            if (((Context)
                        AppState
                            .Bridge).IsBusy ||
                ((Context)
                        AppState
                            .Bridge).IsLocked)
            {
                StateManager.SetState(
                    ResourceLookup.GetFlag(52328),
                    (StateManager.State)
                        ResourceLookup.GetFlag(52332));
                return;
            }

            StateManager.SetState(
                ResourceLookup.GetFlag(52336),
                (StateManager.State)
                    ResourceLookup.GetFlag(52340));
        }

        
        private void ApplyPreviewMode(PictureBox pictureBox, int mode)
        {
            // A null pictureBox is ignored entirely, including the size-mode and final calls.
            if (pictureBox != null)
            {
                // Mode 0 and any mode other than 1 or 2 both clear the image, so a mode of 5
                // behaves the same as 0.
                switch (mode)
                {
                        case 0:
                            InstanceHolder109.Invoke(
                                pictureBox, null);
                            break;
                        case 1:
                            InstanceHolder109.Invoke(
                                pictureBox, PreviewImages.Image1);
                            break;
                        case 2:
                            InstanceHolder109.Invoke(
                                pictureBox, PreviewImages.Image2);
                            break;
                        default:
                            InstanceHolder109.Invoke(
                                pictureBox, null);
                            break;
                }

                // The size mode and the final call run after every branch of the switch.
                SingletonHolder126.Invoke(
                    pictureBox, (PictureBoxSizeMode)
                        ResourceLookup.GetFlag(52344));
                SingletonHolder0482.Invoke(pictureBox);
            }
        }

        private string ResolveFileName()
        {
            // This default is returned when none of the stored entries exists.
            string fileName =
                StringTable.GetString(12501);
            AppSettings2 entry;
            StateStore reader =
                new StateStore();
            entry = reader.Read(
                StringTable.GetString(12563));
            if (Licensing.IsActivated)
            {
                // When activated, the first read's result is discarded and replaced by this entry.
                entry = reader.Read(
                    StringTable.GetString(19822));
            }

            if (entry.Exists)
            {
                fileName = entry.Value;
            }
            else
            {
                // This entry is the fallback. For example, if the program is activated, entry
                // 19822 is missing and entry 44909 exists, the method returns the value of entry
                // 44909.
                entry = reader.Read(
                    StringTable.GetString(44909));
                if (entry.Exists)
                {
                    fileName = entry.Value;
                }
            }

            return fileName;
        }

        private void HandleKeyPress(object sender,
            KeyPressEventArgs e)
        {
            // Passes the key event and a boolean derived from a looked-up flag, which is true when
            // the flag is nonzero.
            InstanceHolder010.Invoke(
                e,
                ResourceLookup.GetFlag(52348) !=
                0);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                // Components are disposed only on an explicit dispose, and only when the container
                // exists.
                ComponentDisposer.Invoke(components);
            }
            // This call runs whether disposing is true or false.
            InstanceHolder0902.
                Invoke(this, disposing);
        }
    }
}
