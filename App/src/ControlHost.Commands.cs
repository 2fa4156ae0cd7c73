/*
 * Sends commands to the device held in the device field and reports each outcome as a boolean.
 * Most methods follow one pattern: return a looked-up result when device is null, otherwise write
 * a setting, read it back, and return the ResourceLookup.GetFlag value chosen for the branch
 * taken. Process chains ApplyChange, the TrySetSecond/TrySetFirst stages, CommitFlag and
 * ApplyNotice, and stops at the first step that fails. CommitFlag resets primaryQueue and
 * secondaryQueue and clears entries, so Process and DrainQueue both reset that shared state when
 * they reach it.
 */
namespace App
{
    public sealed partial class ControlHost
    {
        /// <summary>
        /// Fills in showDialog and the alignment from ResourceLookup, then delegates to the full
        /// overload, so both entry points share one sequence.
        /// </summary>
        public bool Process(TextValue text, ChangeNotice notice, Label2[] previous, Label2 current)
        {
            return Process(text, ResourceLookup.GetFlag(13320) != 0, new ContentAlign(ResourceLookup.GetValue(13324), (ContentAlign.AlignKind)ResourceLookup.GetFlag(13332)), notice, previous, current);
        }

        /// <summary>
        /// Each failing step returns its own looked-up result at once, so later steps, including
        /// CommitFlag and ApplyNotice, are skipped once an earlier write is rejected.
        /// </summary>
        public bool Process(TextValue text, bool showDialog, ContentAlign align, ChangeNotice notice, Label2[] previous, Label2 current)
        {
            if (device == null)
            {
                return ResourceLookup.GetFlag(13348) != 0;
            }

            bool apply;
            // With showDialog and ConfirmState.IsConfirmed both true, apply is true only when
            // TrialState2.IsActive, taken as 0 or 1, equals the looked-up flag. For example, an
            // active state (1) against a flag of 1 gives true. Otherwise a fixed looked-up flag
            // decides.
            if (showDialog && ConfirmState.IsConfirmed)
            {
                apply = (TrialState2.IsActive ? 1 : 0) == ResourceLookup.GetFlag(13352);
            }
            else
            {
                apply = ResourceLookup.GetFlag(13356) != 0;
            }
            // ApplyChange runs on every path that has a device, before any stage write, and its
            // result is not checked.
            ApplyChange(text, align, apply);

            // The index into previous comes from ResourceLookup, so previous must be long enough
            // for it and for the index used in the second stage, or indexing throws
            // IndexOutOfRangeException.
            if (!TrySetSecond(ResourceLookup.GetFlag(13360), previous[ResourceLookup.GetFlag(13364)]))
            {
                return ResourceLookup.GetFlag(13368) != 0;
            }
            // The extra stage writes a first slot with current, a second slot with another element
            // of previous, and a first slot with a Label2 built from lookups, in that order.
            if (AppState.HasSecondStage)
            {
                if (!TrySetFirst(ResourceLookup.GetFlag(13372), current))
                {
                    return ResourceLookup.GetFlag(13376) != 0;
                }
                if (!TrySetSecond(ResourceLookup.GetFlag(13380), previous[ResourceLookup.GetFlag(13384)]))
                {
                    return ResourceLookup.GetFlag(13388) != 0;
                }
                if (!TrySetFirst(ResourceLookup.GetFlag(13392), new Label2(ResourceLookup.GetValue(13396), (Label2.TokenKind)ResourceLookup.GetFlag(13404))))
                {
                    return ResourceLookup.GetFlag(13408) != 0;
                }
            }
            // The value passed to CommitFlag is looked up, not taken from the caller.
            if (!CommitFlag(ResourceLookup.GetFlag(13412) != 0))
            {
                return ResourceLookup.GetFlag(13416) != 0;
            }
            if (!ApplyNotice(notice))
            {
                return ResourceLookup.GetFlag(13420) != 0;
            }
            return ResourceLookup.GetFlag(13424) != 0;
        }

        /// <summary>
        /// The read-back result is captured before the resets, and both queues and entries are
        /// reset even when the read-back does not match.
        /// </summary>
        public bool CommitFlag(bool flag)
        {
            if (device == null)
            {
                return ResourceLookup.GetFlag(13428) != 0;
            }
            device.Settings.Flag = flag;
            bool result = device.Settings.Flag == flag;
            primaryQueue.Reset();
            secondaryQueue.Reset();
            ((CacheView<Dimension>)entries).Clear();
            return result;
        }

        /// <summary>
        /// SetLimit, SetMarker, SetCapacity and SetScale share one shape: write, read back, and
        /// choose the mismatch or match result from ResourceLookup.
        /// </summary>
        public bool SetLimit(uint limit)
        {
            if (device == null)
            {
                return ResourceLookup.GetFlag(13432) != 0;
            }
            device.Settings.Limit = limit;
            if (device.Settings.Limit != limit)
            {
                return ResourceLookup.GetFlag(13436) != 0;
            }
            return ResourceLookup.GetFlag(13440) != 0;
        }

        /// <summary>
        /// The branches are tested in the opposite order to the setters above (match first), and
        /// equality goes through ChangeNotice.AreEqual rather than ==.
        /// </summary>
        public bool SetAnchor(ChangeNotice anchor)
        {
            if (device == null)
            {
                return ResourceLookup.GetFlag(13444) != 0;
            }
            device.Primary.Anchor = anchor;
            if (ChangeNotice.AreEqual(device.Primary.Anchor, anchor))
            {
                return ResourceLookup.GetFlag(13448) != 0;
            }
            return ResourceLookup.GetFlag(13452) != 0;
        }

        /// <summary>
        /// Returns one of three looked-up results: no device, id not in device.Settings, or id
        /// present.
        /// </summary>
        public bool HasEntry(uint id)
        {
            if (device == null)
            {
                return ResourceLookup.GetFlag(13456) != 0;
            }
            if (!device.Settings.Contains(id))
            {
                return ResourceLookup.GetFlag(13460) != 0;
            }
            return ResourceLookup.GetFlag(13464) != 0;
        }

        public bool SetMarker(uint marker)
        {
            if (device == null)
            {
                return ResourceLookup.GetFlag(13468) != 0;
            }
            device.Settings.Marker = marker;
            if (device.Settings.Marker != marker)
            {
                return ResourceLookup.GetFlag(13472) != 0;
            }
            return ResourceLookup.GetFlag(13476) != 0;
        }

        public bool SetCapacity(uint capacity)
        {
            if (device == null)
            {
                return ResourceLookup.GetFlag(13480) != 0;
            }
            device.Settings.Capacity = capacity;
            if (device.Settings.Capacity != capacity)
            {
                return ResourceLookup.GetFlag(13484) != 0;
            }
            return ResourceLookup.GetFlag(13488) != 0;
        }

        public bool SetScale(double scale)
        {
            if (device == null)
            {
                return ResourceLookup.GetFlag(13492) != 0;
            }
            device.Scaling.Scale = scale;
            // The doubles are compared exactly, so a setter that rounds or clamps the scale takes
            // the mismatch branch.
            if (device.Scaling.Scale != scale)
            {
                return ResourceLookup.GetFlag(13496) != 0;
            }
            return ResourceLookup.GetFlag(13500) != 0;
        }

        /// <summary>
        /// Runs a fixed command sequence until device.Primary.State stops matching a looked-up
        /// notice or the counter runs out. The results of the calls inside the loop are ignored,
        /// and the same looked-up result is returned on break or normal exit.
        /// </summary>
        public bool DrainQueue()
        {
            if (device == null)
            {
                return ResourceLookup.GetFlag(13504) != 0;
            }
            int remaining = ResourceLookup.GetFlag(13508);
            int previous;
            do
            {
                ApplyNotice(new ChangeNotice(ResourceLookup.GetValue(13512), (ChangeNotice.ChangeKind)ResourceLookup.GetFlag(13520)));
                InstanceHolder075.Execute(ResourceLookup.GetFlag(13524));
                ApplyChange(new TextValue(ResourceLookup.GetValue(13528), (TextValue.ModeKind)ResourceLookup.GetFlag(13536)), new ContentAlign(ResourceLookup.GetValue(13540), (ContentAlign.AlignKind)ResourceLookup.GetFlag(13548)), ResourceLookup.GetFlag(13552) != 0);
                TrySetSecond(ResourceLookup.GetFlag(13556), new Label2(ResourceLookup.GetValue(13560), (Label2.TokenKind)ResourceLookup.GetFlag(13568)));
                TrySetSecond(ResourceLookup.GetFlag(13572), new Label2(ResourceLookup.GetValue(13576), (Label2.TokenKind)ResourceLookup.GetFlag(13584)));
                TrySetFirst(ResourceLookup.GetFlag(13588), new Label2(ResourceLookup.GetValue(13592), (Label2.TokenKind)ResourceLookup.GetFlag(13600)));
                CommitFlag(ResourceLookup.GetFlag(13604) != 0);
                if (!ChangeNotice.AreEqual(device.Primary.State, new ChangeNotice(ResourceLookup.GetValue(13608), (ChangeNotice.ChangeKind)ResourceLookup.GetFlag(13616))))
                {
                    break;
                }
                previous = remaining;
                // The loop test uses the value before the decrement. With a start of 3, a step of
                // 1 and a bound of 0, previous takes 3, 2, 1 and 0, so the body runs four times.
                remaining = previous - ResourceLookup.GetFlag(13620);
            } while (previous > ResourceLookup.GetFlag(13624));
            return ResourceLookup.GetFlag(13628) != 0;
        }

        /// <summary>
        /// Monitoring and Hold are write-only; with no device, the assignment is dropped without
        /// any signal.
        /// </summary>
        public bool Monitoring
        {
            set
            {
                if (device != null)
                {
                    device.Options.MonitorOn = value;
                }
            }
        }

        public bool Hold
        {
            set
            {
                if (device != null)
                {
                    device.Options.Hold = value;
                }
            }
        }

        /// <summary>
        /// With no device, a Handle built from lookups is returned instead of null.
        /// </summary>
        public Handle CurrentHandle
        {
            get
            {
                if (device != null)
                {
                    return device.Link.Handle;
                }
                return new Handle(ResourceLookup.GetValue(13632), (Handle.HandleKind)ResourceLookup.GetFlag(13640));
            }
        }

        /// <summary>
        /// Compares the link handle with a looked-up reference handle through Handle.Matches.
        /// </summary>
        public bool IsHandleIdle
        {
            get
            {
                if (device != null)
                {
                    return Handle.Matches(device.Link.Handle, new Handle(ResourceLookup.GetValue(13644), (Handle.HandleKind)ResourceLookup.GetFlag(13652)));
                }
                return ResourceLookup.GetFlag(13656) != 0;
            }
        }

        public bool SetReady(bool ready)
        {
            return device.Primary.SetReady(ready);
        }

        public bool IsReady2()
        {
            return device.Primary.IsReady2();
        }

        public ContentAlign Alignment
        {
            get
            {
                return device.Primary.Alignment;
            }
        }

        /// <summary>
        /// Each of SetAlpha through SetZeta differs only in the two looked-up uint keys it passes
        /// to SetParameter alongside value.
        /// </summary>
        public bool SetAlpha(double value)
        {
            return SetParameter((uint)ResourceLookup.GetFlag(13660), (uint)ResourceLookup.GetFlag(13664), value);
        }

        public bool SetBeta(double value)
        {
            return SetParameter((uint)ResourceLookup.GetFlag(13668), (uint)ResourceLookup.GetFlag(13672), value);
        }

        public bool SetGamma(double value)
        {
            return SetParameter((uint)ResourceLookup.GetFlag(13676), (uint)ResourceLookup.GetFlag(13680), value);
        }

        public bool SetDelta(double value)
        {
            return SetParameter((uint)ResourceLookup.GetFlag(13684), (uint)ResourceLookup.GetFlag(13688), value);
        }

        public bool SetEpsilon(double value)
        {
            return SetParameter((uint)ResourceLookup.GetFlag(13692), (uint)ResourceLookup.GetFlag(13696), value);
        }

        public bool SetZeta(double value)
        {
            return SetParameter((uint)ResourceLookup.GetFlag(13700), (uint)ResourceLookup.GetFlag(13704), value);
        }

        /// <summary>
        /// Uses non-short-circuit &amp; so IsValid, IsStable and IsFaulted are all evaluated on
        /// every call. IsFaulted counts as 0 or 1 and must equal the looked-up flag.
        /// </summary>
        public bool CheckAllReady()
        {
            bool ready = device.Options.IsValid();
            ready = device.Monitor.IsStable() & ready;
            ready = (device.Monitor.IsFaulted ? 1 : 0) == ResourceLookup.GetFlag(13712) & ready;
            return ready;
        }

        /// <summary>
        /// The label key is read from StringTable, and the lookup goes through device.Labels.
        /// </summary>
        public string GetLabel()
        {
            return device.Labels.GetLabel(StringTable.GetString(13381));
        }

        /// <summary>
        /// The result comes from Aux readiness only when Primary and Secondary are both ready.
        /// Otherwise it falls back to a looked-up flag.
        /// </summary>
        public bool IsOperational()
        {
            if (device == null)
            {
                return ResourceLookup.GetFlag(13716) != 0;
            }
            if (device.Primary.IsReady() && device.Secondary.IsReady())
            {
                return device.Aux.IsAuxReady();
            }
            return ResourceLookup.GetFlag(13720) != 0;
        }

        /// <summary>
        /// SetMode and SetPending use the same write-and-read-back check on device.Modes.
        /// </summary>
        public bool SetMode(CacheKey key)
        {
            device.Modes.Key = key;
            if (CacheKey.AreEqual(device.Modes.Key, key))
            {
                return ResourceLookup.GetFlag(13724) != 0;
            }
            return ResourceLookup.GetFlag(13728) != 0;
        }

        public bool SetPending(bool pending)
        {
            device.Modes.Pending = pending;
            if (device.Modes.Pending != pending)
            {
                return ResourceLookup.GetFlag(13732) != 0;
            }
            return ResourceLookup.GetFlag(13736) != 0;
        }

        public bool SetDefaultTimeout(bool fixedTimeout)
        {
            // With fixedTimeout the timeout is a looked-up constant. Otherwise it is whatever
            // SingletonHolder057.Execute returns, and it is checked after writing like the other
            // setters.
            uint timeout = fixedTimeout ? (uint)ResourceLookup.GetFlag(13740) : SingletonHolder057.Execute();
            device.Primary.Timeout = timeout;
            if (device.Primary.Timeout != timeout)
            {
                return ResourceLookup.GetFlag(13744) != 0;
            }
            return ResourceLookup.GetFlag(13748) != 0;
        }

        /// <summary>
        /// IsPrimaryReady, IsSecondaryReady and IsAuxReady each return a looked-up result with no
        /// device and otherwise forward to the matching component.
        /// </summary>
        public bool IsPrimaryReady()
        {
            if (device == null)
            {
                return ResourceLookup.GetFlag(13752) != 0;
            }
            return device.Primary.IsReady();
        }

        public bool IsSecondaryReady()
        {
            if (device == null)
            {
                return ResourceLookup.GetFlag(13756) != 0;
            }
            return device.Secondary.IsReady();
        }

        public bool IsAuxReady()
        {
            if (device == null)
            {
                return ResourceLookup.GetFlag(13760) != 0;
            }
            return device.Aux.IsAuxReady();
        }

        /// <summary>
        /// Target and Value are both assigned before Apply, so Apply runs with the pair given here.
        /// The secondary and aux variants follow the same order, and aux finishes with Commit.
        /// </summary>
        public bool ConfigurePrimary(ChangeNotice target, double value)
        {
            device.Primary.Target = target;
            device.Primary.Value = value;
            return device.Primary.Apply();
        }

        public bool ConfigureSecondary(Frame target, double value)
        {
            device.Secondary.Target = target;
            device.Secondary.Value = value;
            return device.Secondary.Apply();
        }

        public bool ConfigureAux(ChangeNotice range, double gain)
        {
            device.Aux.Range = range;
            device.Aux.Gain = gain;
            return device.Aux.Commit();
        }
    }
}
