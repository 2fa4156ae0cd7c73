namespace App
{
    public sealed partial class ControlHost
    {
        /// <summary>
        /// Unlike the properties below, this reads the device without a null check, so a unit must
        /// be connected.
        /// </summary>
        public ItemCache<DecimalBinding> History {
            get {
                return device.Channel.History;
            }
        }

        public string Name {
            get {
                if (device != null) {
                    return device.Info.Name;
                }
                return string.Empty;
            }
        }

        public string Version {
            get {
                if (device != null) {
                    return device.Info.Version;
                }
                return string.Empty;
            }
        }

        public double Factor {
            get {
                if (device != null) {
                    return device.Info.Factor;
                }
                // With no unit connected, a stored default factor is returned.
                return ResourceLookup.GetNumber(12984);
            }
        }

        private void SyncFromSource() {
            if (device != null) {
                autoSync = device.Options.AutoSync;
                Preferences.Default.DeviceOpen = device.Port.IsOpen;
                if (autoSync && device.Port.IsOpen) {
                    ConfirmState.Text = DisplayText;
                }
                portAddress = device.Port.Address;
                bool flag = ApplyPortSettings();
                LoadChannels();
                LoadLimits();
                primaryRange = GetPrimaryRange();
                secondaryRange = GetSecondaryRange();
                UpdateDisplay();
                inputValue = device.Input.Value;
                selection = device.Channel.Selection;
                sensorReading = device.Sensor.Reading;
                timerInterval = device.Timer.Interval;
                primaryLimit = device.PrimaryLimit.Value;
                secondaryLimit = device.SecondaryLimit.Value;
                RefreshLinks(device.Channel.Selection);
                // Each background task starts only if it was created, and the secondary and
                // tertiary tasks also need their unit options.
                if (refreshTask != null) {
                    Holder041.Invoke(refreshTask);
                }
                if (secondaryTask != null && device.Options.HasSecondary) {
                    StaticHolder25.Invoke(secondaryTask);
                }
                if (tertiaryTask != null && device.Options.HasTertiary) {
                    TimerStarter.Invoke(tertiaryTask);
                }
                if ((monitorTask != null) && !CheckOption(ResourceLookup.GetFlag(12948) != 0)) {
                    InstanceHolder079.Invoke(monitorTask);
                }
                // runTime may be reset here, and the increment below is added on every sync.
                if (CacheKey.GreaterOrEqual(secondaryLimit, LimitHolder.Call().Current) || !CheckOption(ResourceLookup.GetFlag(12952) != 0)) {
                    runTime = ResourceLookup.GetNumber(12956);
                }
                double num = runTime;
                this.runTime = num + ResourceLookup.GetNumber(12964);
                _ = InstanceHolder0772.Call().Current.ToUnits((Label2.TokenKind) ResourceLookup.GetFlag(12972)) * ResourceLookup.GetNumber(12976);
            }
        }

        private void RefreshLinks(ChoiceItem d) {
            // Nothing is written while either limit equals its fixed reference choice.
            if (ChoiceItem.AreEqual(lowerChoice, new ChoiceItem(ResourceLookup.GetNumber(13256), (ChoiceItem.Kind) ResourceLookup.GetFlag(13264))) || ChoiceItem.AreEqual(upperChoice, new ChoiceItem(ResourceLookup.GetNumber(13268), (ChoiceItem.Kind) ResourceLookup.GetFlag(13276)))) {
                return;
            }
            if (linksEnabled) {
                // A selection at or below the lower limit, or at or above the upper one, triggers
                // a register write; with equal limits both writes can happen.
                if (ChoiceItem.LessOrEqual(d, lowerChoice)) {
                    bool flag = device.Port.Write((uint) ResourceLookup.GetFlag(13280), (uint) ResourceLookup.GetFlag(13284));
                }
                if (ChoiceItem.GreaterOrEqual(d, upperChoice)) {
                    bool flag2 = device.Port.Write((uint) ResourceLookup.GetFlag(13288), (uint) ResourceLookup.GetFlag(13292));
                }
            }
        }

        /// <summary>
        /// This resets linksEnabled and the manual flag as a side effect. In non-manual mode the
        /// result comes from a register read after the write.
        /// </summary>
        public bool IsReady() {
            linksEnabled = ResourceLookup.GetFlag(13228) != 0;
            device.Channel.IsManual = ResourceLookup.GetFlag(13232) != 0;
            bool flag = device.Port.Write((uint) ResourceLookup.GetFlag(13236), (uint) ResourceLookup.GetFlag(13240));
            if (!device.Channel.IsManual) {
                return ((int) device.Port.Registers[ResourceLookup.GetFlag(13244)]) == ResourceLookup.GetFlag(13248);
            }
            return ResourceLookup.GetFlag(13252) != 0;
        }

        /// <summary>
        /// Returns early without the band check when the setpoint differs: the new setpoint is
        /// written, options are reloaded and a fixed flag is returned.
        /// </summary>
        public bool TryAttach(DecimalBinding d) {
            CalibrationRecord cb = ActiveSession.Record;
            if (cb != null) {
                cb.Options.Reload();
                if (DecimalBinding.NotEqual(cb.Channel.Setpoint, d)) {
                    cb.Channel.Setpoint = d;
                    cb.Options.Reload();
                    return ResourceLookup.GetFlag(13188) != 0;
                }
                // Inside the band means Actual is at least the converted setpoint times the lower
                // factor and at most it times the upper factor. Only then does the lock state
                // decide the result.
                if (DecimalBinding.GreaterOrEqual(cb.Channel.Actual, DecimalBinding.Multiply(cb.Channel.Convert(d), ResourceLookup.GetNumber(13192)))) {
                    if (DecimalBinding.LessOrEqual(cb.Channel.Actual, DecimalBinding.Multiply(cb.Channel.Convert(d), ResourceLookup.GetNumber(13200)))) {
                        return (cb.Options.IsLocked ? 1 : 0) == ResourceLookup.GetFlag(13208);
                    }
                }
                return ResourceLookup.GetFlag(13212) != 0;
            }
            return ResourceLookup.GetFlag(13216) != 0;
        }

        /// <summary>
        /// The limits and link flag are stored before the device check, so they are kept even when
        /// no unit is connected.
        /// </summary>
        public bool SetTarget(bool d, ChoiceItem e, ChoiceItem f, ChoiceItem g) {
            lowerChoice = f;
            upperChoice = g;
            linksEnabled = d;
            if (device != null) {
                device.Channel.Target = e;
                device.Channel.IsManual = linksEnabled;
                // Reads back the manual flag and target to confirm the unit took them.
                if (device.Channel.IsManual == d) {
                    return ChoiceItem.AreEqual(device.Channel.Target, e);
                }
                return ResourceLookup.GetFlag(13220) != 0;
            }
            return ResourceLookup.GetFlag(13224) != 0;
        }

        /// <summary>
        /// Applies stored settings to the unit one step at a time and stops at the first step that
        /// fails, so settings after a failed step are left as they were. A null argument falls back
        /// to the active application's settings.
        /// </summary>
        public bool TryDeserialize(AppSettings d) {
            if ((device == null) || (AppState.Active == null)) {
                return ResourceLookup.GetFlag(12992) != 0;
            }
            if (d == null) {
                d = AppState.Active.Settings;
            }
            // The notice cache is rebuilt only when the settings Id changes, but it is cleared on
            // every call, so no notices survive a reload.
            if (((long) (ulong) d.Id) != cacheId) {
                cacheId = InstanceHolder084.Call(d.Id);
                noticeCache = new Cache<ChangeNotice>(cacheId);
            }
            ((CacheView<ChangeNotice>) noticeCache).Clear();
            device.Channel.IsBusy = ResourceLookup.GetFlag(12996) != 0;
            if (device.Channel.IsBusy) {
                return ResourceLookup.GetFlag(13000) != 0;
            }
            // The setpoint is written and then read back, and a mismatch aborts before any slot is
            // touched.
            device.Channel.Setpoint = d.Setpoint;
            if (DecimalBinding.NotEqual(device.Channel.Setpoint, d.Setpoint)) {
                return ResourceLookup.GetFlag(13004) != 0;
            }
            device.Channel.Profile = d.Profile;
            // Only one of the two slot sets is written, depending on the extended mode. The second
            // channel's debounce, timing and offset are written only when that channel exists.
            if (!AppState.IsExtended) {
                if (!SetSlotFlag(ResourceLookup.GetFlag(13008), d.Enabled)) {
                    return ResourceLookup.GetFlag(13012) != 0;
                }
                if (!SetSlotKind(ResourceLookup.GetFlag(13016), d.Kind)) {
                    return ResourceLookup.GetFlag(13020) != 0;
                }
                if (!SetSlotMode(ResourceLookup.GetFlag(13024), d.Mode)) {
                    return ResourceLookup.GetFlag(13028) != 0;
                }
                if (!SetSlotLevel(ResourceLookup.GetFlag(13032), d.Level)) {
                    return ResourceLookup.GetFlag(13036) != 0;
                }
                // This writes the same Kind value again to a second slot.
                if (!SetSlotKind(ResourceLookup.GetFlag(13040), d.Kind)) {
                    return ResourceLookup.GetFlag(13044) != 0;
                }
                if (!SetSlotPolarity(ResourceLookup.GetFlag(13048), d.Polarity)) {
                    return ResourceLookup.GetFlag(13052) != 0;
                }
                if (!SetSlotSource(ResourceLookup.GetFlag(13056), d.Source)) {
                    return ResourceLookup.GetFlag(13060) != 0;
                }
                if (!SetSlotEnabled(ResourceLookup.GetFlag(13064), d.IsActive)) {
                    return ResourceLookup.GetFlag(13068) != 0;
                }
                if (!SetSlotPull(ResourceLookup.GetFlag(13072), d.Pull)) {
                    return ResourceLookup.GetFlag(13076) != 0;
                }
                if (!SetSlotThreshold(ResourceLookup.GetFlag(13080), d.Threshold)) {
                    return ResourceLookup.GetFlag(13084) != 0;
                }
            } else {
                if (!SetSlotFlag(ResourceLookup.GetFlag(13088), ResourceLookup.GetFlag(13092) != 0)) {
                    return ResourceLookup.GetFlag(13096) != 0;
                }
                if (!SetSlotDebounce(ResourceLookup.GetFlag(13100), d.Debounce)) {
                    return ResourceLookup.GetFlag(13104) != 0;
                }
                if (!SetSlotTiming(ResourceLookup.GetFlag(13108), d.Timing)) {
                    return ResourceLookup.GetFlag(13112) != 0;
                }
                if (!SetSlotOffset(ResourceLookup.GetFlag(13116), d.Offset)) {
                    return ResourceLookup.GetFlag(13120) != 0;
                }
                if (AppState.HasSecondChannel) {
                    if (!SetSlotDebounce(ResourceLookup.GetFlag(13124), d.SecondDebounce)) {
                        return ResourceLookup.GetFlag(13128) != 0;
                    }
                    if (!SetSlotTiming(ResourceLookup.GetFlag(13132), d.SecondTiming)) {
                        return ResourceLookup.GetFlag(13136) != 0;
                    }
                    if (!SetSlotOffset(ResourceLookup.GetFlag(13140), d.SecondOffset)) {
                        return ResourceLookup.GetFlag(13144) != 0;
                    }
                }
            }
            // Error and status codes are set and then read back from the channel; a non-zero error
            // or an unexpected status ends the load before the pair check.
            device.Channel.ErrorCode = (uint) ResourceLookup.GetFlag(13148);
            if (device.Channel.ErrorCode != 0) {
                return ResourceLookup.GetFlag(13152) != 0;
            }
            device.Channel.StatusCode = (uint) ResourceLookup.GetFlag(13156);
            if (((int) device.Channel.StatusCode) != ResourceLookup.GetFlag(13160)) {
                return ResourceLookup.GetFlag(13164) != 0;
            }
            int b = ResourceLookup.GetFlag(13168);
            int num2 = InstanceHolder0712.Call(SingletonHolder027.Invoke(AppState.Active.Header.Code), StringTable.GetString(13364)) ? ResourceLookup.GetFlag(13176) : ResourceLookup.GetFlag(13172);
            if (!IsPairSupported(b, num2)) {
                return ResourceLookup.GetFlag(13180) != 0;
            }
            return ResourceLookup.GetFlag(13184) != 0;
        }

        /// <summary>
        /// Places h and a fixed label into the new array at their set positions and passes
        /// everything else through to Process unchanged.
        /// </summary>
        public bool Evaluate(TextValue d, bool e, ContentAlign f, ChangeNotice g, Label2 h, Label2 i) {
            Label2[] jArray1 = new Label2[ResourceLookup.GetFlag(13296)];
            jArray1[ResourceLookup.GetFlag(13300)] = h;
            jArray1[ResourceLookup.GetFlag(13304)] = new Label2(ResourceLookup.GetNumber(13308), (Label2.TokenKind) ResourceLookup.GetFlag(13316));
            return this.Process(d, e, f, g, jArray1, i);
        }
    }
}
