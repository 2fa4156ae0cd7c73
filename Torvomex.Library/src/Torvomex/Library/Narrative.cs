using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Torvomex.Library
{
    /// <summary>
    /// User feedback class to allow UI messaging with no dependancies
    /// </summary>
    public class Narrative
    {
        /// <summary>
        /// Memory to store prior messages
        /// </summary>
        private struct MsgBlk
        {
            /// <summary>
            /// Message text
            /// </summary>
            public string MsgText;
            /// <summary>
            /// Callback function
            /// </summary>
            public ClearFn OnClear;
        }
        /// <summary>
        /// Memory to store message post-actions
        /// </summary>
        private static Stack<MsgBlk> m_MsgSet;

        /// <summary>
        /// Overwrite the default UI Control Messenger
        /// </summary>
        /// <param name="box">Label with user Interface text</param>
        public static void NotifyUI(Label box)
        {
            m_MsgSet = new Stack<MsgBlk>();
            m_MsgBox = box;
            m_ClearBtn = null;
            m_MsgBox.Text = @"";
            m_DoCallback = null;
            m_MsgBox.TextChanged += new EventHandler(m_MsgBox_TextChanged);
        }
        /// <summary>
        /// Overwrite the default UI Control Messenger, to include a Clear Button
        /// </summary>
        /// <param name="box">Label with user Interface text</param>
        /// <param name="clrbtn">Button to clear the message text</param>
        public static void NotifyUI(Label box, Button clrbtn)
        {
            m_MsgSet = new Stack<MsgBlk>();
            m_MsgBox = box;
            m_ClearBtn = clrbtn;
            m_MsgBox.Text = @"";
            m_DoCallback = null;

            // Dereferenced before the null check that follows, so clrbtn must not be null. Each
            // call adds new handlers, so calling this twice with the same controls makes them fire
            // twice.
            m_ClearBtn.Enabled = false;
            if (m_MsgBox != null)
            {
                m_MsgBox.TextChanged += new EventHandler(m_MsgBox_TextChanged);
            }
            if (m_ClearBtn != null)
            {
                m_ClearBtn.Click += new EventHandler(m_ClearBtn_Click);
            }
        }

        private delegate void AddMessageDelegate(string msg);
        private delegate void AddMessageFnDelegate(string msg, ClearFn Fn);
        public delegate void ClearFn();
        private delegate void MessageDelegate(string msg);
        private delegate void MessageFnDelegate(string msg, ClearFn Fn);

        /// <summary>
        /// Display a user message
        /// </summary>
        /// <param name="msg">User Message</param>
        public static void Message(string msg)
        {
            // An empty message clears the current one instead of displaying it.
            if (msg.Length > 0)
            {
                if (m_MsgBox != null)
                {
                    if (m_MsgBox.InvokeRequired)
                    {
                        // Called from a worker thread, this re-posts itself to the label's UI
                        // thread asynchronously and returns before the text is set.
                        m_MsgBox.BeginInvoke(new MessageDelegate(Message), new object[] { msg });
                    }
                    else
                    {
                        m_MsgBox.Text = msg;
                        // Replacing the message drops any pending action from the message it
                        // replaces, without running it.
                        m_DoCallback = null;
                    }
                }
            }
            else
            {
                Clear();
            }
        }
        /// <summary>
        /// Display a user message & then run a Post Action
        /// </summary>
        /// <param name="msg">User Message</param>
        /// <param name="Fn">Post Action</param>
        public static void Message(string msg, ClearFn Fn)
        {
            if (msg.Length > 0)
            {
                if (m_MsgBox != null)
                {
                    if (m_MsgBox.InvokeRequired)
                    {
                        m_MsgBox.BeginInvoke(new MessageFnDelegate(Message), new object[] { msg, Fn });
                    }
                    else
                    {
                        m_MsgBox.Text = msg;
                        m_DoCallback = Fn;
                    }
                }
            }
            else
            {
                Clear();
            }
        }
        /// <summary>
        /// Append a message to the current view
        /// </summary>
        /// <param name="msg">User message to append</param>
        public static void AddMessage(string msg)
        {
            if (msg.Length > 0)
            {
                if (m_MsgBox != null)
                {
                    if (m_MsgBox.InvokeRequired)
                    {
                        if (m_MsgBox == null) return;
                        m_MsgBox.BeginInvoke(new AddMessageDelegate(AddMessage), new object[] { msg });
                    }
                    else
                    {
                        if (m_MsgBox.Text.Length > 0)
                        {
                            MsgBlk temp = new MsgBlk();
                            temp.MsgText = m_MsgBox.Text;
                            temp.OnClear = m_DoCallback;
                            m_MsgSet.Push(temp);
                        }
                        m_MsgBox.Text = msg;
                        m_DoCallback = null;
                    }
                }
            }
            else
            {
                Clear();
            }
        }
        /// <summary>
        /// Append a message, and run a Post Action
        /// </summary>
        /// <param name="msg">User message to append</param>
        /// <param name="Fn">Post action</param>
        public static void AddMessage(string msg, ClearFn Fn)
        {
            if (msg.Length > 0)
            {
                if (m_MsgBox != null)
                {
                    if (m_MsgBox.InvokeRequired)
                    {
                        if (m_MsgBox == null) return;
                        m_MsgBox.BeginInvoke(new AddMessageFnDelegate(AddMessage), new object[] { msg, Fn });
                    }
                    else
                    {
                        if (m_MsgBox.Text.Length > 0)
                        {
                            MsgBlk temp = new MsgBlk();
                            temp.MsgText = m_MsgBox.Text;
                            temp.OnClear = m_DoCallback;
                            m_MsgSet.Push(temp);
                        }
                        m_MsgBox.Text = msg;
                        m_DoCallback = Fn;
                    }
                }
            }
            else
            {
                Clear();
            }
        }
        /// <summary>
        /// Clear the Message text
        /// </summary>
        public static void Clear()
        {
            if (m_MsgBox != null)
            {
                if (m_MsgBox.InvokeRequired)
                {
                    m_MsgBox.BeginInvoke(new ClearFn(Clear));
                    return;
                }
                m_MsgBox.Text = "";
            }
        }
        /// <summary>
        /// Clear the message text & all memory
        /// </summary>
        public static void ClearAll()
        {
            if (m_MsgBox != null)
            {
                // Callback and stack are emptied before the text is cleared, so the TextChanged
                // handler finds nothing to run or pop.
                m_DoCallback = null;
                m_MsgSet.Clear();
                m_MsgBox.Text = "";
            }
        }

        private static void m_ClearBtn_Click(object sender, EventArgs e)
        {
            m_MsgBox.Text = "";
        }

        /// <summary>
        /// This handler runs again when it restores a popped message, but that text is non-empty,
        /// so only the button state is updated.
        /// </summary>
        private static void m_MsgBox_TextChanged(object sender, EventArgs e)
        {
            if (m_MsgBox.Text.Length == 0)
            {
                if (m_DoCallback != null)
                {
                    // The action runs before the previous message is restored. If the action
                    // itself changes the message, the pop still overwrites that change.
                    m_DoCallback();
                    m_DoCallback = null;
                }
                if (m_MsgSet.Count > 0)
                {
                    MsgBlk temp = m_MsgSet.Pop();
                    m_MsgBox.Text = temp.MsgText;
                    m_DoCallback = temp.OnClear;
                }
            }
            if (m_ClearBtn != null)
            {
                m_ClearBtn.Enabled = (m_MsgBox.Text.Length > 0);
            }
        }

        private static Label m_MsgBox;
        private static Button m_ClearBtn;
        private static ClearFn m_DoCallback;
    }
}
