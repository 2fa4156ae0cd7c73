using System;
using System.Diagnostics;
using System.Windows.Forms;
using App;
using Xunit;

namespace Tests.App
{
    /// <summary>
    /// The main window's page switching keeps the new page's soft keys, and the periodic tasks'
    /// runner runs each task every interval of its own.
    /// </summary>
    [Collection("ui")]
    public class MainWindowTests
    {
        /// <summary>
        /// Like PreviewForm: each VisibleChanged registers its key when shown, then sets the state
        /// of its key whether shown or not.
        /// </summary>
        private sealed class KeyPage : BaseForm
        {
            public KeyPage(string key, int softKey)
            {
                Title = key;
                VisibleChanged += (sender, e) =>
                {
                    if (Visible)
                    {
                        StateManager.Clear();
                        StateManager.Register(softKey, null, StateManager.State.Enabled, null);
                    }
                    StateManager.SetState(softKey, StateManager.State.Enabled);
                };
            }
        }

        private static void Pump(int milliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
            }
        }

        [Fact]
        public void SwitchingPagesKeepsTheNewPagesSoftKeys()
        {
            string first = Guid.NewGuid().ToString(), second = Guid.NewGuid().ToString();
            Button[] keys = { new Button(), new Button() };
            using (Form form = new Form())
            {
                Panel body = new Panel();
                body.Controls.Add(new KeyPage(first, 0));
                body.Controls.Add(new KeyPage(second, 1));
                form.Controls.Add(body);
                form.Controls.AddRange(keys);
                StateManager.RegisterButtons(keys);
                ClientOptions.SetPages(body.Controls);
                form.Show();
                try
                {
                    Assert.True(ClientOptions.ShowTopic(first));
                    Assert.True(ClientOptions.ShowTopic(second));
                    Assert.False(keys[0].Visible);
                    Assert.True(keys[1].Visible);
                    ClientOptions.GoBack();
                    Assert.True(keys[0].Visible);
                    Assert.False(keys[1].Visible);
                }
                finally
                {
                    StateManager.RegisterButtons(new Button[0]);
                }
            }
        }

        [Fact]
        public void TrackerRunsEachTaskEveryIntervalUntilStopped()
        {
            int fast = 0, slow = 0;
            EventTracker tracker = new EventTracker();
            tracker.Add(new TrackedEvent(() => fast++, 40));
            tracker.Add(new TrackedEvent(() => slow++, 400));
            tracker.Start();
            Pump(1000);
            tracker.Stop();
            Assert.InRange(slow, 1, 3);
            Assert.True(fast > 3 * slow, fast + " runs against " + slow);
            int stopped = fast;
            Pump(200);
            Assert.Equal(stopped, fast);
        }

        [Fact]
        public void FailedTaskIsReportedAndRunsAgainAfterItsRetryDelay()
        {
            int runs = 0, reported = 0;
            EventTracker tracker = new EventTracker();
            TrackedEvent failing = new TrackedEvent(() => { runs++; throw new InvalidOperationException(); }, 600);
            tracker.Add(failing);
            failing.RetryDelay = 40;
            System.Threading.ThreadExceptionEventHandler handler = (sender, e) => reported++;
            Application.ThreadException += handler;
            try
            {
                tracker.Start();
                Pump(1000);
                tracker.Stop();
            }
            finally
            {
                Application.ThreadException -= handler;
            }
            Assert.True(runs > 3, runs + " runs");
            Assert.Equal(runs, reported);
        }
    }
}
