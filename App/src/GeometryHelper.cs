/*
 * Extension methods that push display state onto controls and value holders: a transition status,
 * the alignment of image tiles and text lists, a button style, and bounds derived from a ratio.
 * Most of the values they apply or compare against come from ResourceLookup, so what each branch
 * produces depends on those lookups rather than on literals in the code. A last helper passes a
 * non-empty string and two looked-up characters to a separator routine.
 */
namespace App
{
    using System.Windows.Forms;

    public static class GeometryHelper
    {
        /// <summary>
        /// Only updates a status that is already nonzero; a zero status is left at zero. Success
        /// picks one of two looked-up status values.
        /// </summary>
        public static void SetViewState<T>(this ValueHolder<T> transition, bool Success)
        {
            if (transition.Status != 0)
            {
                transition.Status = (Callback) (Success ? ResourceLookup.GetFlag(0xf718) : ResourceLookup.GetFlag(0xf714));
            }
        }

        /// <summary>
        /// Gives three outcomes: visible and enabled, visible and disabled, or hidden, where
        /// Enabled is ignored.
        /// </summary>
        public static void ConfigureAlignment(this ImageTile disp, bool Enabled, bool Visible)
        {
            if (Visible)
            {
                ImageTile tile = disp;
                ImageTile.ImageAlignment flag = Enabled ? ((ImageTile.ImageAlignment) ResourceLookup.GetFlag(0xf744)) : ((ImageTile.ImageAlignment) ResourceLookup.GetFlag(0xf740));
                tile.Alignment = flag;
            }
            else
            {
                disp.Alignment = (ImageTile.ImageAlignment) ResourceLookup.GetFlag(0xf748);
            }
        }

        /// <summary>
        /// Uses the same three-way choice as the ImageTile overload, with its own set of looked-up
        /// alignments.
        /// </summary>
        public static void ConfigureAlignment(this TextList disp, bool Enabled, bool Visible)
        {
            if (Visible)
            {
                TextList list = disp;
                TextList.TextAlignment flag = Enabled ? ((TextList.TextAlignment) ResourceLookup.GetFlag(0xf750)) : ((TextList.TextAlignment) ResourceLookup.GetFlag(0xf74c));
                list.Alignment = flag;
            }
            else
            {
                disp.Alignment = (TextList.TextAlignment) ResourceLookup.GetFlag(0xf754);
            }
        }

        /// <summary>
        /// The three checks are independent ifs, not else branches, so a later match overwrites an
        /// earlier style. For example, with the form locked and Status equal to the second
        /// looked-up value, the button ends with the second style and not the first.
        /// </summary>
        public static void ApplyControlStyle<T, T1>(this ImageButton updatedObj, ValueHolder<T1> test) where T: ImageButton
        {
            if ((test.Status == 0) || MainForm2.IsLocked)
            {
                updatedObj.Style = (ImageButton.ButtonStyle) ResourceLookup.GetFlag(0xf758);
            }
            if (((int) test.Status) == ResourceLookup.GetFlag(0xf75c))
            {
                updatedObj.Style = (ImageButton.ButtonStyle) ResourceLookup.GetFlag(0xf760);
            }
            if (((int) test.Status) == ResourceLookup.GetFlag(0xf764))
            {
                updatedObj.Style = (ImageButton.ButtonStyle) ResourceLookup.GetFlag(0xf768);
            }
        }

        /// <summary>
        /// The transformed ratio is compared with ==, so only an exact match takes the fixed-bounds
        /// branch and returns the default anchor. Otherwise the anchor is rebuilt from that ratio
        /// and its measured offset narrows the range, which is then scaled by Value. For example,
        /// with Value 2 and offset 0.1, the bounds become 2×(lower + 0.1) and 2×(upper − 0.1).
        /// </summary>
        public static Anchor ComputeBounds<T>(this ImageSource sender_obj) where T: ImageSource
        {
            Anchor anchor = new Anchor(ResourceLookup.GetDouble(0xf790), (Anchor.AnnotationKind) ResourceLookup.GetFlag(0xf798));
            if (SingletonHolder055.Invoke(sender_obj.Ratio) == ResourceLookup.GetDouble(0xf79c))
            {
                ItemCache<double> bounds = new ItemCache<double>(ResourceLookup.GetDouble(0xf7a4), ResourceLookup.GetDouble(0xf7ac));
                sender_obj.Bounds = bounds;
                return anchor;
            }
            Anchor scaled = new Anchor(SingletonHolder055.Invoke(sender_obj.Ratio), (Anchor.AnnotationKind) ResourceLookup.GetFlag(0xf7b4));
            anchor = scaled;
            double offset = anchor.Measure((Anchor.AnnotationKind) ResourceLookup.GetFlag(0xf7b8));
            double scale = sender_obj.Value;
            sender_obj.Bounds = new ItemCache<double>(scale * (ResourceLookup.GetDouble(0xf7bc) + offset), scale * (ResourceLookup.GetDouble(0xf7c4) - offset));
            return anchor;
        }

        /// <summary>
        /// Uses the same computation as the ImageSource overload, but reads a separate set of
        /// lookup entries for its defaults and limits.
        /// </summary>
        public static Anchor ComputeBounds<T>(this ImageSurface sender_obj) where T: ImageSurface
        {
            Anchor anchor = new Anchor(ResourceLookup.GetDouble(0xf7cc), (Anchor.AnnotationKind) ResourceLookup.GetFlag(0xf7d4));
            if (SingletonHolder055.Invoke(sender_obj.Ratio) == ResourceLookup.GetDouble(0xf7d8))
            {
                ItemCache<double> bounds = new ItemCache<double>(ResourceLookup.GetDouble(0xf7e0), ResourceLookup.GetDouble(0xf7e8));
                sender_obj.Bounds = bounds;
                return anchor;
            }
            Anchor scaled = new Anchor(SingletonHolder055.Invoke(sender_obj.Ratio), (Anchor.AnnotationKind) ResourceLookup.GetFlag(0xf7f0));
            anchor = scaled;
            double offset = anchor.Measure((Anchor.AnnotationKind) ResourceLookup.GetFlag(0xf7f4));
            double scale = sender_obj.Value;
            sender_obj.Bounds = new ItemCache<double>(scale * (ResourceLookup.GetDouble(0xf7f8) + offset), scale * (ResourceLookup.GetDouble(0xf800) - offset));
            return anchor;
        }

        /// <summary>
        /// Returns a null or zero-length string unchanged, so callers get back exactly what they
        /// passed in.
        /// </summary>
        public static string NormalizeSeparators(this string pExt)
        {
            if ((pExt != null) && (TextLength.Call(pExt) != 0))
            {
                return SingletonHolder1292.Call(pExt, (char) ResourceLookup.GetFlag(0xf808), (char) ResourceLookup.GetFlag(0xf80c));
            }
            return pExt;
        }
    }
}
