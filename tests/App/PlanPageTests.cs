using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using App;
using Xunit;

namespace Tests.App
{
    /// <summary>
    /// The plan page's view host shows one view at a time, its controls take what its designer
    /// and a first run give them, and the plan keeps its header and records in its file, failing
    /// on file faults.
    /// </summary>
    [Collection("ui")]
    public class PlanPageTests
    {
        [Fact]
        public void ViewHostShowsOnlyTheViewAskedForInFrontAndNeverAPlaceholder()
        {
            using (var host = new Panel())
            {
                var pane = new BindProbe { Name = "pane" };
                var other = new Panel { Name = "other" };
                host.Controls.AddRange(new Control[] { new HeaderPanel(), pane, new MainForm5(), other, new ChartView() });
                var binder = new ControlWrapper(host);
                binder.Attach();
                Assert.Empty(host.Controls.Cast<Control>().Where(view => view.Visible));

                // The view gets its item while it is still hidden.
                binder.ShowView("pane", "item");
                Assert.Equal("item", pane.Item);
                Assert.False(pane.VisibleWhenBound);
                Assert.Equal(new Control[] { pane }, host.Controls.Cast<Control>().Where(view => view.Visible));
                Assert.Same(pane, host.Controls[0]);
                Assert.Equal("pane", binder.CurrentKey);

                binder.ShowView("other", null);
                Assert.Equal(new Control[] { other }, host.Controls.Cast<Control>().Where(view => view.Visible));

                // A nameless placeholder is no view: neither the empty key nor a key without a
                // view shows one.
                binder.ShowView("", null);
                Assert.Empty(host.Controls.Cast<Control>().Where(view => view.Visible));
                binder.ShowView("home", null);
                Assert.Empty(host.Controls.Cast<Control>().Where(view => view.Visible));
                Assert.Equal("home", binder.CurrentView);
            }
        }

        private sealed class BindProbe : BaseForm2
        {
            public object Item;
            public bool VisibleWhenBound;

            public override void BindDataSource(object d)
            {
                Item = d;
                VisibleWhenBound = Visible;
            }
        }

        [Fact]
        public void ChoiceBarTakesTheTransparentBackColourThePlanPageGivesIt()
        {
            using (var choices = new ButtonBar())
            {
                choices.BackColor = Color.Transparent;
                Assert.Equal(Color.Transparent, choices.BackColor);
            }
        }

        /// <summary>
        /// A run confirmed before the plan page was shown marks rows the page has not built yet:
        /// they are left alone, and a built row takes its state and icon.
        /// </summary>
        [Fact]
        public void StepListLeavesRowsItHasNotBuiltAlone()
        {
            using (var container = new Container())
            {
                var list = new ColumnView(container);
                list.SetRowState(0, ColumnView.RowState.Current);
                list.SetRowIcon(0, (Callback)2);
                Assert.Empty(list.Items);

                list.AddRow("step");
                list.SetRowState(0, ColumnView.RowState.Current);
                list.SetRowIcon(0, (Callback)2);
                Assert.Equal(SystemColors.Highlight, list.Items[0].BackColor);
                Assert.Equal(2, list.Items[0].ImageIndex);
            }
        }

        [Fact]
        public void PlanSavesToAndLoadsFromItsFile()
        {
            string file = Path.Combine(Tests.Library.TempDir.Make(), "plan.xml");
            var registry = new RegistryTable();
            var plan = new Widget(file, registry, 3) { Title = "Plan", Caption = "Injector A", Layout = new ConversionContext { SectionName = "S1", Revision = 7 } };
            Assert.True(plan.Save());

            var open = new Widget(file, registry, 0) { Title = "Plan", Layout = new ConversionContext() };
            Assert.True(open.Load());
            Assert.Equal("Injector A", open.Caption);
            Assert.Equal("3", open.Variant);
            Assert.Equal(7u, ((ConversionContext)open.Layout).Revision);
            Assert.False(open.IsNew);
            Assert.False(new Widget(file, registry, 0) { Title = "Report" }.Load());
        }

        [Fact]
        public void FileFaultsFailTheSaveAndTheLoad()
        {
            string dir = Tests.Library.TempDir.Make();
            string notXml = Path.Combine(dir, "notes.txt");
            File.WriteAllText(notXml, "not a plan");
            var registry = new RegistryTable();
            Assert.False(new Widget(Path.Combine(dir, "missing.xml"), registry, 0).Load());
            Assert.False(new Widget(notXml, registry, 0).Load());
            Assert.False(new Widget(Path.Combine(dir, "gone", "plan.xml"), registry, 0) { Title = "Plan" }.Save());
            Assert.False(new Widget(null, registry, 0) { Title = "Plan" }.Save());
        }
    }
}
