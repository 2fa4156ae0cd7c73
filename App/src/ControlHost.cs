using System.Linq;

namespace App
{
    public sealed partial class ControlHost
    {
        private bool CheckConfiguration()
        {
            if (Licensing.IsLicensed())
            {
                // The mode is assigned first and then read back, so the comparison below sees
                // whatever value the licence object actually holds after the assignment.
                this.device.License.Mode = (CalibrationRecord.LicenseData.LicenseMode)ResourceLookup.GetFlag(11756);
                // Both sides are compared as int, so this matches on the numeric value of the mode
                // rather than on a named enum member. Verify runs only in the one mode that
                // matches.
                if ((int)this.device.License.Mode == (int)ResourceLookup.GetFlag(11760))
                {
                    return this.device.License.Verify(InstanceHolder069.GetValue(), LicenseKeyHolder.GetValue());
                }
                return ResourceLookup.GetFlag(11764) != 0;
            }
            else
            {
                this.device.License.Mode = (CalibrationRecord.LicenseData.LicenseMode)ResourceLookup.GetFlag(11768);
                // Any mode other than None ends the check here, before settings are loaded or any
                // stamp is written.
                if (this.device.License.Mode != CalibrationRecord.LicenseData.LicenseMode.None)
                {
                    return ResourceLookup.GetFlag(11772) != 0;
                }
                bool settingsLoaded = FlowSettings.LoadSettings();
                // Each stamp, anchor and counter below is written, then compared against a fresh
                // read from its holder. The first mismatch returns at once, so later fields keep
                // their previous values. Keep this order if fields are added.
                this.device.License.PrimaryStamp = PrimaryStampHolder.GetValue();
                if (Label2.AreDifferent(this.device.License.PrimaryStamp, PrimaryStampHolder.GetValue()))
                {
                    return ResourceLookup.GetFlag(11776) != 0;
                }
                this.device.License.SecondaryStamp = SingletonHolder065.GetValue();
                if (Label2.AreDifferent(this.device.License.SecondaryStamp, SingletonHolder065.GetValue()))
                {
                    return ResourceLookup.GetFlag(11780) != 0;
                }
                this.device.License.TertiaryStamp = TertiaryStampHolder.GetValue();
                if (Label2.AreDifferent(this.device.License.TertiaryStamp, TertiaryStampHolder.GetValue()))
                {
                    return ResourceLookup.GetFlag(11784) != 0;
                }
                this.device.License.PrimaryAnchor = PrimaryAnchorHolder.GetValue();
                if (Anchor.AreDifferent(this.device.License.PrimaryAnchor, PrimaryAnchorHolder.GetValue()))
                {
                    return ResourceLookup.GetFlag(11788) != 0;
                }
                this.device.License.SecondaryAnchor = SecondaryAnchorHolder.GetValue();
                if (Anchor.AreDifferent(this.device.License.SecondaryAnchor, SecondaryAnchorHolder.GetValue()))
                {
                    return ResourceLookup.GetFlag(11792) != 0;
                }
                this.device.License.UsageCounter = Holder1382.GetValue();
                if (Accumulator.AreDifferent(this.device.License.UsageCounter, Holder1382.GetValue()))
                {
                    return ResourceLookup.GetFlag(11796) != 0;
                }
                return ResourceLookup.GetFlag(11800) != 0;
            }
        }
        private bool CheckConfigurationDefault()
        {
            EditorSnapshot snapshot = new EditorSnapshot();
            // A new, empty snapshot is passed in each time, so the result depends only on what
            // TryCopyAll copies into it.
            return this.TryCopyAll(snapshot);
        }
        public bool IsReady3()
        {
            if (Bounds.GetValue().Matches(InstanceHolder085.GetValue()))
            {
                // The trial state is turned into 0 or 1 before the comparison, so the looked-up
                // value must be 0 or 1 for this to ever hold.
                return (TrialState2.IsActive ? 1 : 0) == ResourceLookup.GetFlag(11928);
            }
            return ResourceLookup.GetFlag(11932) != 0;
        }
        public bool IsFullyReady
        {
            get
            {
                // The checks run in order and stop at the first false one, so IsReady1 to IsReady3
                // never run once an earlier check fails.
                if (this.CheckConfiguration())
                {
                    if (this.CheckConfigurationDefault())
                    {
                        if (this.IsReady2())
                        {
                            return this.IsReady3();
                        }
                    }
                }
                return ResourceLookup.GetFlag(11936) != 0;
            }
        }
        private bool IsPairSupported(int first, int second)
        {
            // A missing device never reaches the array indexing below.
            if (this.device == null)
            {
                return ResourceLookup.GetFlag(11940) != 0;
            }
            bool supported = ResourceLookup.GetFlag(11944) != 0;
            // Array sizes and indices are both looked up. An index at or past the size throws
            // IndexOutOfRangeException. Any element left unassigned stays 0, so Contains would
            // then also accept 0.
            int[] firstCodes = new int[ResourceLookup.GetFlag(11948)];
            firstCodes[ResourceLookup.GetFlag(11952)] = ResourceLookup.GetFlag(11956);
            firstCodes[ResourceLookup.GetFlag(11960)] = ResourceLookup.GetFlag(11964);
            int[] secondCodes = new int[ResourceLookup.GetFlag(11968)];
            secondCodes[ResourceLookup.GetFlag(11972)] = ResourceLookup.GetFlag(11976);
            secondCodes[ResourceLookup.GetFlag(11980)] = ResourceLookup.GetFlag(11984);
            if (firstCodes.Contains(first))
            {
                if (secondCodes.Contains(second))
                {
                    // Both numbers are converted through InstanceHolder031 before they are handed
                    // to the device.
                    uint[] codes = new uint[ResourceLookup.GetFlag(11988)];
                    codes[ResourceLookup.GetFlag(11992)] = InstanceHolder031.GetValue(first);
                    codes[ResourceLookup.GetFlag(11996)] = InstanceHolder031.GetValue(second);
                    this.device.Pairing.Codes = codes;
                    // This compares array references, not contents. It holds only when the Codes
                    // getter returns the same array instance that was just assigned.
                    if (this.device.Pairing.Codes == codes)
                    {
                        supported = ResourceLookup.GetFlag(12000) != 0;
                    }
                }
            }
            return supported;
        }
        private bool SetSlotValue(int value, int slot)
        {
            if (this.device != null)
            {
                // Only these two slot numbers are accepted. Any other number falls through to the
                // default result instead of indexing Slots out of range.
                if (slot == ResourceLookup.GetFlag(12004) || slot == ResourceLookup.GetFlag(12008))
                {
                    // The slot number is shifted by a looked-up offset to get the Slots index. Two
                    // accepted numbers one apart map to two adjacent entries.
                    this.device.Slots[slot - ResourceLookup.GetFlag(12012)].Value = (uint)value;
                    // The value is read back after writing, so a device that rejects or changes
                    // the value gives the fallback result. The cast back to int makes an assigned
                    // negative value compare equal again.
                    if ((int)this.device.Slots[slot - ResourceLookup.GetFlag(12016)].Value == value)
                    {
                        return ResourceLookup.GetFlag(12020) != 0;
                    }
                }
            }
            return ResourceLookup.GetFlag(12024) != 0;
        }
        private bool SetSlotFlag(int slot, bool value)
        {
            if (this.device != null)
            {
                if (slot == ResourceLookup.GetFlag(12028) || slot == ResourceLookup.GetFlag(12032))
                {
                    this.device.Slots[slot - ResourceLookup.GetFlag(12036)].Flag = value;
                    // Unlike the other setters, this returns the read-back comparison directly
                    // instead of a looked-up result.
                    return this.device.Slots[slot - ResourceLookup.GetFlag(12040)].Flag == value;
                }
            }
            return ResourceLookup.GetFlag(12044) != 0;
        }
        private bool SetSlotMode(int slot, DecimalBinding value)
        {
            if (this.device != null)
            {
                if (slot == ResourceLookup.GetFlag(12048) || slot == ResourceLookup.GetFlag(12052))
                {
                    // Same write-then-read-back rule as SetSlotValue, with DecimalBinding.AreEqual
                    // deciding whether the value took.
                    this.device.Slots[slot - ResourceLookup.GetFlag(12056)].Mode = value;
                    if (DecimalBinding.AreEqual(this.device.Slots[slot - ResourceLookup.GetFlag(12060)].Mode, value))
                    {
                        return ResourceLookup.GetFlag(12064) != 0;
                    }
                }
            }
            return ResourceLookup.GetFlag(12068) != 0;
        }
        public bool SetSlotLevel(int slot, CacheKey value)
        {
            if (this.device != null)
            {
                if (slot == ResourceLookup.GetFlag(12072) || slot == ResourceLookup.GetFlag(12076))
                {
                    // CacheKey.AreEqual decides whether the written level took. A mismatch falls
                    // through to the default result.
                    this.device.Slots[slot - ResourceLookup.GetFlag(12080)].Level = value;
                    if (CacheKey.AreEqual(this.device.Slots[slot - ResourceLookup.GetFlag(12084)].Level, value))
                    {
                        return ResourceLookup.GetFlag(12088) != 0;
                    }
                }
            }
            return ResourceLookup.GetFlag(12092) != 0;
        }
        private bool SetSlotKind(int slot, Label2 value)
        {
            if (this.device != null)
            {
                if (slot == ResourceLookup.GetFlag(12096) || slot == ResourceLookup.GetFlag(12100))
                {
                    this.device.Slots[slot - ResourceLookup.GetFlag(12104)].Kind = value;
                    if (Label2.AreEqual(this.device.Slots[slot - ResourceLookup.GetFlag(12108)].Kind, value))
                    {
                        return ResourceLookup.GetFlag(12112) != 0;
                    }
                }
            }
            return ResourceLookup.GetFlag(12116) != 0;
        }
        private bool SetSlotPolarity(int slot, Label2 value)
        {
            if (this.device != null)
            {
                if (slot == ResourceLookup.GetFlag(12120) || slot == ResourceLookup.GetFlag(12124))
                {
                    this.device.Slots[slot - ResourceLookup.GetFlag(12128)].Polarity = value;
                    if (Label2.AreEqual(this.device.Slots[slot - ResourceLookup.GetFlag(12132)].Polarity, value))
                    {
                        return ResourceLookup.GetFlag(12136) != 0;
                    }
                }
            }
            return ResourceLookup.GetFlag(12140) != 0;
        }
        private bool SetSlotSource(int slot, Label2 value)
        {
            if (this.device != null)
            {
                if (slot == ResourceLookup.GetFlag(12144) || slot == ResourceLookup.GetFlag(12148))
                {
                    this.device.Slots[slot - ResourceLookup.GetFlag(12152)].Source = value;
                    if (Label2.AreEqual(this.device.Slots[slot - ResourceLookup.GetFlag(12156)].Source, value))
                    {
                        return ResourceLookup.GetFlag(12160) != 0;
                    }
                }
            }
            return ResourceLookup.GetFlag(12164) != 0;
        }
        private bool SetSlotEnabled(int slot, bool value)
        {
            if (this.device != null)
            {
                if (slot == ResourceLookup.GetFlag(12168) || slot == ResourceLookup.GetFlag(12172))
                {
                    this.device.Slots[slot - ResourceLookup.GetFlag(12176)].Enabled = value;
                    // As in SetSlotFlag, the comparison itself is the result.
                    return this.device.Slots[slot - ResourceLookup.GetFlag(12180)].Enabled == value;
                }
            }
            return ResourceLookup.GetFlag(12184) != 0;
        }
        public bool SetSlotPull(int slot, DecimalBinding value)
        {
            if (this.device != null)
            {
                if (slot == ResourceLookup.GetFlag(12188) || slot == ResourceLookup.GetFlag(12192))
                {
                    this.device.Slots[slot - ResourceLookup.GetFlag(12196)].Pull = value;
                    if (DecimalBinding.AreEqual(this.device.Slots[slot - ResourceLookup.GetFlag(12200)].Pull, value))
                    {
                        return ResourceLookup.GetFlag(12204) != 0;
                    }
                }
            }
            return ResourceLookup.GetFlag(12208) != 0;
        }
        public bool SetSlotThreshold(int slot, CacheKey value)
        {
            if (this.device != null)
            {
                if (slot == ResourceLookup.GetFlag(12212) || slot == ResourceLookup.GetFlag(12216))
                {
                    this.device.Slots[slot - ResourceLookup.GetFlag(12220)].Threshold = value;
                    if (CacheKey.AreEqual(this.device.Slots[slot - ResourceLookup.GetFlag(12224)].Threshold, value))
                    {
                        return ResourceLookup.GetFlag(12228) != 0;
                    }
                }
            }
            return ResourceLookup.GetFlag(12232) != 0;
        }
        private bool SetSlotDebounce(int slot, CacheKey value)
        {
            if (this.device != null)
            {
                if (slot == ResourceLookup.GetFlag(12236) || slot == ResourceLookup.GetFlag(12240))
                {
                    this.device.Slots[slot - ResourceLookup.GetFlag(12244)].Debounce = value;
                    if (CacheKey.AreEqual(this.device.Slots[slot - ResourceLookup.GetFlag(12248)].Debounce, value))
                    {
                        return ResourceLookup.GetFlag(12252) != 0;
                    }
                }
            }
            return ResourceLookup.GetFlag(12256) != 0;
        }
        private bool SetSlotTiming(int slot, CacheKey value)
        {
            if (this.device != null)
            {
                if (slot == ResourceLookup.GetFlag(12260) || slot == ResourceLookup.GetFlag(12264))
                {
                    this.device.Slots[slot - ResourceLookup.GetFlag(12268)].Timing = value;
                    if (CacheKey.AreEqual(this.device.Slots[slot - ResourceLookup.GetFlag(12272)].Timing, value))
                    {
                        return ResourceLookup.GetFlag(12276) != 0;
                    }
                }
            }
            return ResourceLookup.GetFlag(12280) != 0;
        }
        private bool SetSlotOffset(int slot, Label2 value)
        {
            if (this.device != null)
            {
                if (slot == ResourceLookup.GetFlag(12284) || slot == ResourceLookup.GetFlag(12288))
                {
                    this.device.Slots[slot - ResourceLookup.GetFlag(12292)].Offset = value;
                    if (Label2.AreEqual(this.device.Slots[slot - ResourceLookup.GetFlag(12296)].Offset, value))
                    {
                        return ResourceLookup.GetFlag(12300) != 0;
                    }
                }
            }
            return ResourceLookup.GetFlag(12304) != 0;
        }
    }
}
