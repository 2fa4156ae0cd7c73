/*
 * Stores the value in the holder, sets its Status from whether the range includes it for newState,
 * and returns whether that status equals the looked-up success code.
 */
namespace App
{
    public static class StateHelper
    {
        public static bool TryUpdateState<T>(this T value, int newState, ValueHolder<T> transition, ItemCache<T> range)
        {
            transition.Value = value;
            ValueHolder<T> target = transition;
            Callback status = range.Includes(transition.Value, newState, ((int) ResourceLookup.GetFlag(0xf810)) != 0) ? ((Callback) ResourceLookup.GetFlag(0xf818)) : ((Callback) ResourceLookup.GetFlag(0xf814));
            target.Status = status;
            return ((int) transition.Status) == ResourceLookup.GetFlag(0xf81c);
        }
    }
}
