/*
 * Partial ControlHost methods that write values into the shared device object's slots, settings,
 * editor and column selection, then read each value back to report whether the write held. Every
 * method first checks device for null and returns a looked-up flag when it is missing. The
 * snapshot methods copy fields from an EditorSnapshot into device.Editor. TryAssignFrom copies
 * only Current, TryCopyAll copies all nine fields but only those that differ, and SyncFromWithFlag
 * writes them unconditionally, with Position optional. Results are built from
 * ResourceLookup.GetFlag values compared with zero, not from literal booleans.
 */
using System;
using HLocalise;
using ContiCode;

namespace App
{
    public sealed partial class ControlHost
    {
        /// <summary>
        /// Acts only when index equals one of two looked-up values. The slot is found by
        /// subtracting a looked-up offset from index. FirstValue is written, then read back with
        /// Label2.AreEqual. A match returns one flag. Every other path, including a null device or
        /// any other index, falls through to the final flag.
        /// </summary>
        private bool TrySetFirst(int index, Label2 value)
        {
            if (device != null)
            {
                if (index == ResourceLookup.GetFlag(12308) || index == ResourceLookup.GetFlag(12312))
                {
                    device.Slots[index - ResourceLookup.GetFlag(12316)].FirstValue = value;
                    // The read-back matters because the Slots property may not keep what was
                    // assigned. Equality after the write, not the assignment itself, decides the
                    // result.
                    if (Label2.AreEqual(device.Slots[index - ResourceLookup.GetFlag(12320)].FirstValue, value))
                    {
                        return ResourceLookup.GetFlag(12324) != 0;
                    }
                }
            }
            return ResourceLookup.GetFlag(12328) != 0;
        }

        private bool TrySetSecond(int index, Label2 value)
        {
            if (device != null)
            {
                // Same index rule and offset subtraction as TrySetFirst, but each part uses its
                // own looked-up value.
                if (index == ResourceLookup.GetFlag(12332) || index == ResourceLookup.GetFlag(12336))
                {
                    // A value missing from SecondOptions goes through Apply, with looked-up text
                    // and kind, before it is stored. The read-back below therefore compares
                    // against the value after Apply.
                    if (!device.Slots[index - ResourceLookup.GetFlag(12340)].SecondOptions.Contains(value))
                    {
                        value.Apply(ResourceLookup.GetText(12344), (Label2.TokenKind)ResourceLookup.GetFlag(12352));
                    }
                    device.Slots[index - ResourceLookup.GetFlag(12356)].SecondValue = value;
                    if (Label2.AreEqual(device.Slots[index - ResourceLookup.GetFlag(12360)].SecondValue, value))
                    {
                        return ResourceLookup.GetFlag(12364) != 0;
                    }
                }
            }
            return ResourceLookup.GetFlag(12368) != 0;
        }

        private bool TrySetThird(int index, Label2 value)
        {
            if (device != null)
            {
                if (index == ResourceLookup.GetFlag(12372) || index == ResourceLookup.GetFlag(12376))
                {
                    // Mirrors TrySetSecond, but checks ThirdOptions and writes ThirdValue.
                    if (!device.Slots[index - ResourceLookup.GetFlag(12380)].ThirdOptions.Contains(value))
                    {
                        value.Apply(ResourceLookup.GetText(12384), (Label2.TokenKind)ResourceLookup.GetFlag(12392));
                    }
                    device.Slots[index - ResourceLookup.GetFlag(12396)].ThirdValue = value;
                    if (Label2.AreEqual(device.Slots[index - ResourceLookup.GetFlag(12400)].ThirdValue, value))
                    {
                        return ResourceLookup.GetFlag(12404) != 0;
                    }
                }
            }
            return ResourceLookup.GetFlag(12408) != 0;
        }

        /// <summary>
        /// Writes an optional alignment, then a mode, then the same text into a range of slots.
        /// Each step is folded into result, so one failed read-back leaves later steps writing but
        /// not re-checking.
        /// </summary>
        private bool ApplyChange(TextValue text, ContentAlign alignment, bool applyAlignment)
        {
            bool result = ResourceLookup.GetFlag(12412) != 0;
            if (device != null)
            {
                // The default mode is used when no alignment is applied. Applying alignment
                // switches to a second looked-up mode.
                uint mode = (uint)ResourceLookup.GetFlag(12416);
                if (applyAlignment)
                {
                    mode = (uint)ResourceLookup.GetFlag(12420);
                    // The caller's alignment is combined with the singleton instance's value. If
                    // the combination matches one looked-up alignment, another looked-up alignment
                    // replaces it before the write.
                    ContentAlign combined = ContentAlign.Combine(SingletonHolder0332.GetInstance(), alignment);
                    if (ContentAlign.Matches(combined, new ContentAlign(ResourceLookup.GetText(12424), (ContentAlign.AlignKind)ResourceLookup.GetFlag(12432))))
                    {
                        combined = new ContentAlign(ResourceLookup.GetText(12436), (ContentAlign.AlignKind)ResourceLookup.GetFlag(12444));
                    }
                    device.Settings.Alignment = combined;
                    result = ContentAlign.AreEqual(device.Settings.Alignment, combined);
                }
                device.Settings.Mode = mode;
                // While result is still true, it becomes whether Mode read back as written. Once
                // it is false, it is set to a looked-up flag instead of being compared.
                result = ((!result) ? (ResourceLookup.GetFlag(12448) != 0) : (device.Settings.Mode == mode));
                // The start, end and step of the slot loop all come from looked-up values. Each
                // slot in that range gets the text.
                for (int slot = ResourceLookup.GetFlag(12452); slot < ResourceLookup.GetFlag(12468); slot += ResourceLookup.GetFlag(12464))
                {
                    device.Slots[slot].Text = text;
                    // The equality outcome, as 1 or 0, is compared to a looked-up flag. After an
                    // earlier failure, result takes the other looked-up flag instead.
                    result = ((!result) ? (ResourceLookup.GetFlag(12460) != 0) : ((TextValue.AreEqual(device.Slots[slot].Text, text) ? 1 : 0) == ResourceLookup.GetFlag(12456)));
                }
            }
            return result;
        }

        bool TrySetCurrent(ComparableValue value)
        {
            if (device != null)
            {
                // A value already equal to Current returns early without writing, so an unchanged
                // value gives a separate result from a successful change.
                if (ComparableValue.AreEqual(value, device.Editor.Current))
                {
                    return ResourceLookup.GetFlag(12472) != 0;
                }
                device.Editor.Current = value;
                // A write that did not stick falls through to the final flag, the same one used
                // for a null device.
                if (ComparableValue.AreEqual(device.Editor.Current, value))
                {
                    return ResourceLookup.GetFlag(12476) != 0;
                }
            }
            return ResourceLookup.GetFlag(12480) != 0;
        }

        /// <summary>
        /// Delegates to the editor when a device exists. Otherwise a looked-up flag is returned.
        /// </summary>
        public bool CanUndo()
        {
            if (device != null)
            {
                return device.Editor.CanUndo();
            }
            return ResourceLookup.GetFlag(12484) != 0;
        }

        public bool CanRedo()
        {
            if (device != null)
            {
                return device.Editor.CanRedo();
            }
            return ResourceLookup.GetFlag(12488) != 0;
        }

        /// <summary>
        /// Copies only Current from the snapshot, and returns a looked-up flag when the snapshot or
        /// device is null.
        /// </summary>
        public bool TryAssignFrom(EditorSnapshot snapshot)
        {
            if (snapshot != null && device != null)
            {
                _ = device.Editor.IsDirty;
                // Current is assigned only when it differs, so an equal value causes no setter
                // call. The return then checks equality either way.
                if (ComparableValue.Differ(device.Editor.Current, snapshot.Current))
                {
                    device.Editor.Current = snapshot.Current;
                }
                return ComparableValue.AreEqual(device.Editor.Current, snapshot.Current);
            }
            return ResourceLookup.GetFlag(12492) != 0;
        }

        /// <summary>
        /// Each of the nine fields is assigned only when its type's Differ reports a change, which
        /// avoids setter calls for unchanged fields. The fields are Start, Minimum, Maximum,
        /// Offset, Scale, Current, Kind, Size and Position.
        /// </summary>
        public bool TryCopyAll(EditorSnapshot snapshot)
        {
            if (snapshot != null && device != null)
            {
                bool dirty = device.Editor.IsDirty;
                if (Accumulator.Differ(device.Editor.Start, snapshot.Start))
                {
                    device.Editor.Start = snapshot.Start;
                }
                if (ComparableValue.Differ(device.Editor.Minimum, snapshot.Minimum))
                {
                    device.Editor.Minimum = snapshot.Minimum;
                }
                if (ComparableValue.Differ(device.Editor.Maximum, snapshot.Maximum))
                {
                    device.Editor.Maximum = snapshot.Maximum;
                }
                if (Accumulator.Differ(device.Editor.Offset, snapshot.Offset))
                {
                    device.Editor.Offset = snapshot.Offset;
                }
                if (Accumulator.Differ(device.Editor.Scale, snapshot.Scale))
                {
                    device.Editor.Scale = snapshot.Scale;
                }
                if (ComparableValue.Differ(device.Editor.Current, snapshot.Current))
                {
                    device.Editor.Current = snapshot.Current;
                }
                if (device.Editor.Kind != snapshot.Kind)
                {
                    device.Editor.Kind = snapshot.Kind;
                }
                if (Dimension.Differ(device.Editor.Size, snapshot.Size))
                {
                    device.Editor.Size = snapshot.Size;
                }
                if (Coordinate.Differ(device.Editor.Position, snapshot.Position))
                {
                    device.Editor.Position = snapshot.Position;
                }
                // All fields are re-read and checked. Position decides the result only when the
                // first eight all match. Any mismatch there returns the looked-up failure flag.
                if (Accumulator.AreEqual(device.Editor.Start, snapshot.Start) && ComparableValue.AreEqual(device.Editor.Minimum, snapshot.Minimum) && ComparableValue.AreEqual(device.Editor.Maximum, snapshot.Maximum) && Accumulator.AreEqual(device.Editor.Offset, snapshot.Offset) && Accumulator.AreEqual(device.Editor.Scale, snapshot.Scale) && ComparableValue.AreEqual(device.Editor.Current, snapshot.Current) && device.Editor.Kind == snapshot.Kind && Dimension.AreEqual(device.Editor.Size, snapshot.Size))
                {
                    return Coordinate.AreEqual(device.Editor.Position, snapshot.Position);
                }
                return ResourceLookup.GetFlag(12500) != 0;
            }
            return ResourceLookup.GetFlag(12496) != 0;
        }

        /// <summary>
        /// Writes every field without comparing first. Position is written only when
        /// includePosition is true.
        /// </summary>
        public bool SyncFromWithFlag(EditorSnapshot snapshot, bool includePosition)
        {
            if (snapshot != null && device != null)
            {
                device.Editor.Start = snapshot.Start;
                device.Editor.Minimum = snapshot.Minimum;
                device.Editor.Maximum = snapshot.Maximum;
                device.Editor.Offset = snapshot.Offset;
                device.Editor.Scale = snapshot.Scale;
                device.Editor.Current = snapshot.Current;
                device.Editor.Kind = snapshot.Kind;
                device.Editor.Size = snapshot.Size;
                // When includePosition is false, the editor keeps its own Position. The checks
                // below allow for that.
                if (includePosition)
                {
                    device.Editor.Position = snapshot.Position;
                }
                if (Accumulator.AreEqual(device.Editor.Start, snapshot.Start))
                {
                    if (ComparableValue.AreEqual(device.Editor.Minimum, snapshot.Minimum))
                    {
                        if (ComparableValue.AreEqual(device.Editor.Maximum, snapshot.Maximum))
                        {
                            if (Accumulator.AreEqual(device.Editor.Offset, snapshot.Offset))
                            {
                                if (Accumulator.AreEqual(device.Editor.Scale, snapshot.Scale))
                                {
                                    if (ComparableValue.AreEqual(device.Editor.Current, snapshot.Current))
                                    {
                                        if ((device.Editor.Kind == snapshot.Kind) && Dimension.AreEqual(device.Editor.Size, snapshot.Size))
                                        {
                                            // Reached only when all fields except Position match.
                                            // A Position that still differs yields
                                            // includePosition, as 1 or 0, compared with a
                                            // looked-up flag. The outcome then turns on whether
                                            // Position was meant to be copied.
                                            if (!Coordinate.AreEqual(device.Editor.Position, snapshot.Position))
                                            {
                                                return (includePosition ? 1 : 0) == ResourceLookup.GetFlag(12508);
                                            }
                                            return ResourceLookup.GetFlag(12512) != 0;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Any mismatch in the first eight fields ends here.
                return ResourceLookup.GetFlag(12516) != 0;
            }
            return ResourceLookup.GetFlag(12504) != 0;
        }

        /// <summary>
        /// Selects column in device.Columns. A column not in Available is first passed through
        /// Apply with looked-up text and binding mode.
        /// </summary>
        public bool AddItem(CacheKey column)
        {
            if (device != null)
            {
                // Result starts at one looked-up flag. It changes only if Selected reads back
                // equal to column after the assignment.
                bool result = ResourceLookup.GetFlag(12524) != 0;
                if (!device.Columns.Available.Contains(column))
                {
                    column.Apply(ResourceLookup.GetText(12528), (CacheKey.BindingMode)ResourceLookup.GetFlag(12536));
                }
                device.Columns.Selected = column;
                if (CacheKey.AreEqual(device.Columns.Selected, column))
                {
                    result = ResourceLookup.GetFlag(12540) != 0;
                }
                return result;
            }
            return ResourceLookup.GetFlag(12520) != 0;
        }
    }
}
