using System.Drawing;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// The soft keys of the main window: each page sets, through this class, the images, state and
    /// handler of the keys it uses. Key i is its button or the function key F1 + i.
    /// </summary>
    public static class StateManager
    {
        private static Button[] buttons = new Button[0];
        private static StepHandler[] handlers = new StepHandler[0];

        public enum State
        {
            Hidden,
            Disabled,
            Enabled,
            Highlighted,
            Blinking
        }

        public static void RegisterButtons(Button[] keys)
        {
            buttons = keys;
            handlers = new StepHandler[keys.Length];
            for (int i = 0; i < keys.Length; i++)
            {
                int index = i;
                keys[i].Click += (s, e) => handlers[index]?.Invoke();
            }
        }

        /// <summary>Takes every handler off and hides every key.</summary>
        public static void Clear()
        {
            for (int i = 0; i < buttons.Length; i++)
            {
                handlers[i] = null;
                SetState(i, State.Hidden);
            }
        }

        public static void Reset() => Clear();

        public static void ClearKeys() => Clear();

        public static void Release() => Clear();

        public static void Register(int index, Image[] images, State state, StepHandler handler)
        {
            handlers[index] = handler;
            if (buttons[index] is NavigationButton key)
            {
                key.Images = images;
            }
            SetState(index, state);
        }

        public static void RegisterKey(int index, Image[] images, State state, StepHandler handler) => Register(index, images, state, handler);

        public static void SetState(int index, State state)
        {
            Button button = buttons[index];
            button.Visible = state != State.Hidden;
            button.Enabled = state > State.Disabled;
            if (button is NavigationButton key)
            {
                key.Highlight = state == State.Highlighted;
                key.Blinking = state == State.Blinking;
            }
        }

        public static void SetKeyState(int index, State state) => SetState(index, state);

        /// <summary>A function key presses its soft key when that key is shown and enabled.</summary>
        public static void ProcessKey(KeyEventArgs e)
        {
            int index = e.KeyCode - Keys.F1;
            if (index >= 0 && index < buttons.Length && buttons[index].Visible && buttons[index].Enabled)
            {
                e.Handled = true;
                handlers[index]?.Invoke();
            }
        }
    }
}
