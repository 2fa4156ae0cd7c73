using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using App;
using Xunit;

namespace Tests.App
{
    /// <summary>
    /// The host raises the events the steps wait for from what the unit reports on each read. The
    /// host's constructor reads the hidden service settings, so the host is made without it and
    /// each read is the one the scheduler tick ends with (UpdateDisplay).
    /// </summary>
    public class HostEventTests
    {
        private readonly ControlHost host = (ControlHost)FormatterServices.GetUninitializedObject(typeof(ControlHost));
        private readonly ControlHost.Unit unit = new ControlHost.Unit();
        private int resets, completions, validations, changes;

        public HostEventTests()
        {
            typeof(ControlHost).GetField("device", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(host, unit);
            unit.Port.Open("bench", 1);
            host.ResetRequested += () => resets++;
            host.Completed += () => completions++;
            host.Validated += () => validations++;
            host.StateChanged += () => changes++;
        }

        private void Read() => typeof(ControlHost).GetMethod("UpdateDisplay", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(host, null);

        [Fact]
        public void EachPeriodOfARunCompletesAndIsValidatedWhileMonitored()
        {
            host.TryStart(new Label2(300, Label2.TokenKind.Milliseconds));
            Read();
            Assert.Equal(new[] { 1, 0, 0 }, new[] { resets, completions, validations });
            Thread.Sleep(350);
            Read();
            Assert.Equal(new[] { 2, 1, 0 }, new[] { resets, completions, validations });
            host.Begin();
            Thread.Sleep(300);
            Read();
            Read();
            Assert.Equal(new[] { 4, 2, 1 }, new[] { resets, completions, validations });
            Assert.True(host.IsRunning);
        }

        [Fact]
        public void WithoutAutoResetTheRunCompletesOnce()
        {
            host.TryStart(new Label2(50, Label2.TokenKind.Milliseconds));
            host.AutoReset = false;
            Thread.Sleep(120);
            Read();
            Thread.Sleep(60);
            Read();
            Assert.Equal(1, completions);
            Assert.False(host.IsRunning);
        }

        [Fact]
        public void ClosingEndsTheRunAndKeepsTheUnitOpen()
        {
            host.TryStart(new Label2(50, Label2.TokenKind.Milliseconds));
            Assert.True(host.Close());
            Thread.Sleep(80);
            Read();
            Assert.Equal(0, completions);
            Assert.True(host.IsConnected);
        }

        [Fact]
        public void AStopRequestOrFaultChangesTheStateOnce()
        {
            Read();
            unit.Modes.Pending = true;
            Read();
            unit.Monitor.IsFaulted = true;
            Read();
            Assert.Equal(1, changes);
            unit.Modes.Pending = unit.Monitor.IsFaulted = false;
            Read();
            unit.Monitor.IsFaulted = true;
            Read();
            Assert.Equal(2, changes);
        }
    }
}
