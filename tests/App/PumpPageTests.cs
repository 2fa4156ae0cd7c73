using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using App;
using Xunit;

namespace Tests.App
{
    /// <summary>
    /// The calibration and pump page: the pump's messages are shipped, and its limit fields can be
    /// edited within their limits. The page itself, the pump, the data check, the calibration and
    /// the unit's record all reach ControlHost, whose construction reads a hidden value.
    /// </summary>
    [Collection("ui")]
    public class PumpPageTests
    {
        static void Press(TextBox box, Keys key) =>
            typeof(TextBox).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { new KeyEventArgs(key) });

        [Fact]
        public void PumpMessagesAreShippedAndThePumpStopsAtTheFirstHiddenValue()
        {
            Type resources = typeof(PumpController).Assembly.GetType("__CyviRel180.Resources");
            string[] names = { "S204", "S20", "S27", "S29", "S31", "S21", "S30", "S53", "S32", "S424", "TrVACMotorConfigINI" };
            foreach (string name in names)
            {
                Assert.False(string.IsNullOrEmpty((string)resources.GetProperty(name, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)), name);
            }
            Assert.Equal(names.Length, names.Select(n => resources.GetProperty(n, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).Distinct().Count());
            Exception stop = Assert.Throws<TypeInitializationException>(() => new PumpController());
            Assert.Contains("Hidden table not shipped", stop.ToString());
        }

        [Fact]
        public void EditingAFieldSetsItsValueWithinItsLimits()
        {
            var field = new FieldBox { AllowEdit = true, Limits = new ItemCache<double>(1, 5), Value = "2" };
            int changed = 0;
            field.DataChanged += (s, e) => changed++;
            field.PerformClick();
            var editor = Assert.IsType<TextBox>(Assert.Single(field.Controls.Cast<Control>()));
            Assert.Equal("2", editor.Text);
            editor.Text = "25";
            Press(editor, Keys.Enter);
            Assert.Equal(5.0, double.Parse(field.Value));
            Assert.Equal(1, changed);
            Assert.Empty(field.Controls);
        }

        [Fact]
        public void EscapeKeepsTheValueAndAReadOnlyFieldOpensNoEditor()
        {
            var field = new FieldBox { AllowEdit = true, Limits = new ItemCache<double>(1, 5), Value = "2" };
            field.PerformClick();
            var editor = (TextBox)field.Controls[0];
            editor.Text = "3";
            Press(editor, Keys.Escape);
            Assert.Equal("2", field.Value);
            Assert.Empty(field.Controls);

            field.AllowEdit = false;
            field.PerformClick();
            Assert.Empty(field.Controls);
        }
    }
}
