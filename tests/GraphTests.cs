/*
 * Exercises the editor's frequency-response charts. It covers picking and dragging a filter's
 * point, the graph-side editor panel, switching between log and linear charts, zoom, and axis
 * editing. SetUp builds an editor with one EQ at 1000 Hz, +6 gain and 300 bandwidth, applies it,
 * and refreshes the log chart so its points and layout exist. Mouse input is made by mapping a
 * frequency/gain pair to pixels with the chart's own GetPointByValue. The protected Control
 * handlers are then invoked through reflection, so no real cursor or window focus is needed.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;
using Syncfusion.Windows.Forms.Chart;

namespace BiQuad.Tests
{
    /// <summary>
    /// Windows Forms controls and the chart need a single-threaded apartment.
    /// </summary>
    [TestFixture, Apartment(ApartmentState.STA)]
    public class GraphTests
    {
        private ModalDialogs dialogs;
        private BiQuadSCSMainForm editor;
        /// <summary>
        /// chartControl1 is the log-frequency chart that every mouse and menu helper below acts on.
        /// </summary>
        private ChartControl log;

        [SetUp]
        public void OpenEditorWithAnEq()
        {
            dialogs = new ModalDialogs();
            editor = Program.CreateEditor(new StringWriter());
            editor.Show();
            Application.DoEvents();
            Find<ComboBox>("filterType0").SelectedItem = "EQ";
            Find<TextBox>("fcText0").Text = "1000";
            Find<TextBox>("gainText0").Text = "6";
            Find<TextBox>("bwText0").Text = "300";
            Find<Button>("btnBiQuadApply").PerformClick();
            log = Find<ChartControl>("chartControl1");
            // Refresh lays out the chart area. GetPointByValue needs that layout to turn values
            // into pixels.
            log.Refresh();
        }

        [TearDown]
        public void CloseEditor()
        {
            editor.Dispose();
            dialogs.Dispose();
        }

        private T Find<T>(string name) where T : Control
        {
            return (T)editor.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Finds the protected handler whose single parameter has exactly the runtime type of e,
        /// such as OnMouseDown(MouseEventArgs). A wrong name or type gives null, and the Invoke
        /// then throws NullReferenceException.
        /// </summary>
        private static void Raise(Control control, string handler, EventArgs e)
        {
            typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null)
                .Invoke(control, new object[] { e });
        }

        /// <summary>
        /// Sends a single left click with zero wheel delta at the pixel where the given frequency
        /// and gain fall on the log chart.
        /// </summary>
        private void Mouse(string handler, double frequency, double gain)
        {
            Point at = log.ChartArea.GetPointByValue(new ChartPoint(frequency, gain));
            Raise(log, handler, new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0));
        }

        /// <summary>
        /// Indexes the log chart's context menu. Index 0 edits the X axis, 1 the Y axis, 3 toggles
        /// log scale and 4 toggles zoom.
        /// </summary>
        private MenuItem GraphMenu(int item)
        {
            return log.ContextMenu.MenuItems[item];
        }

        [Test]
        public void PickingAPointFillsTheGraphEditorAndDraggingMovesIt()
        {
            // A press on the EQ's own point selects it. It copies the row into the graph editor,
            // shows the one-based filter number "1" for row 0, and turns the marker yellow.
            Mouse("OnMouseDown", 1000, 6);
            Assert.AreEqual("EQ", Find<ComboBox>("cboGraphFilterType").SelectedItem);
            Assert.AreEqual("1000", Find<TextBox>("txtGraphFrequency").Text);
            Assert.AreEqual("6", Find<TextBox>("txtGraphGain").Text);
            Assert.AreEqual("300", Find<TextBox>("txtGraphBW").Text);
            Assert.AreEqual("1", Find<Label>("lblGraphFilterNo").Text);
            Assert.AreEqual(Color.Yellow, log.CustomPoints[0].Symbol.Color);

            Mouse("OnMouseMove", 2000, 3);
            Mouse("OnMouseUp", 2000, 3);
            // The tolerances of 100 Hz and 0.3 gain allow for rounding from pixels back to values.
            // The marker and the row text must still agree exactly.
            Assert.AreEqual(2000, double.Parse(Find<TextBox>("fcText0").Text), 100);
            Assert.AreEqual(3, double.Parse(Find<TextBox>("gainText0").Text), 0.3);
            Assert.AreEqual(log.CustomPoints[0].XValue, double.Parse(Find<TextBox>("fcText0").Text));
        }

        [Test]
        public void PickingAnotherPointKeepsAnEarlierRowsRefusedValue()
        {
            // Row 1 adds a second EQ at 5000 Hz and -6, so there are two points to pick.
            Find<ComboBox>("filterType1").SelectedItem = "EQ";
            Find<TextBox>("fcText1").Text = "5000";
            Find<TextBox>("gainText1").Text = "-6";
            Find<TextBox>("bwText1").Text = "300";
            Find<Button>("btnBiQuadApply").PerformClick();
            Mouse("OnMouseDown", 1000, 6);
            Mouse("OnMouseUp", 1000, 6);
            // 30000 Hz is set on row 0 and validated. The Apply below reports filter 1 as invalid,
            // which shows that picking row 1's point did not overwrite row 0's refused value.
            Find<TextBox>("fcText0").Text = "30000";
            editor.ValidateChildren(ValidationConstraints.Enabled);

            Mouse("OnMouseDown", 5000, -6);
            Mouse("OnMouseUp", 5000, -6);
            Assert.AreEqual("2", Find<Label>("lblGraphFilterNo").Text);
            Find<Button>("btnBiQuadApply").PerformClick();
            CollectionAssert.Contains(dialogs.Messages, "Filter Parameter Error: Invalid Parameters in the filter :1");
        }

        [Test]
        public void GraphApplyWritesTheGraphEditorIntoTheRow()
        {
            Mouse("OnMouseDown", 1000, 6);
            Mouse("OnMouseUp", 1000, 6);
            Find<TextBox>("txtGraphFrequency").Text = "2000";
            Find<TextBox>("txtGraphGain").Text = "-3";
            Find<Button>("btnFrequencyResponseApply").PerformClick();
            Assert.AreEqual("2000", Find<TextBox>("fcText0").Text);
            Assert.AreEqual("-3", Find<TextBox>("gainText0").Text);
            // The smallest Y value on the response series is the depth of the dip. For a -3
            // setting it must land between -3 and -2.5.
            double dip = Enumerable.Range(0, log.Series[0].Points.Count).Min(i => log.Series[0].Points[i].YValues[0]);
            Assert.That(dip, Is.InRange(-3.0, -2.5));

            // The graph view refuses a change to AllPass. It shows a message and the combo falls
            // back to EQ.
            Find<ComboBox>("cboGraphFilterType").SelectedItem = "AllPass";
            StringAssert.StartsWith("Filter Creation Tool Message: Filter can not be changed to AllPass in graph view.", dialogs.Messages.Single());
            Assert.AreEqual("EQ", Find<ComboBox>("cboGraphFilterType").SelectedItem);
        }

        [Test]
        public void LogScaleSwitchesBetweenTheFrequencyCharts()
        {
            ChartControl linear = Find<ChartControl>("chartControl3");
            // The log-scale item hides one frequency chart and shows the other. A second click
            // swaps them back.
            GraphMenu(3).PerformClick();
            Assert.IsFalse(log.Visible);
            Assert.IsTrue(linear.Visible);
            GraphMenu(3).PerformClick();
            Assert.IsTrue(log.Visible);
            Assert.IsFalse(linear.Visible);
        }

        [Test]
        public void ZoomTurnsOnDragsAndKeys()
        {
            // The zoom item switches X zooming on for all three charts together.
            GraphMenu(4).PerformClick();
            Assert.IsTrue(new[] { "chartControl1", "chartControl2", "chartControl3" }.All(c => Find<ChartControl>(c).EnableXZooming));
            log.Refresh();
            Application.DoEvents();

            // The X axis is in log10 units. Dragging from 100 Hz to 10000 Hz gives a visible range
            // of log10(100) = 2 to log10(10000) = 4. The top of the drag at +10 sets the Y
            // maximum.
            Mouse("OnMouseDown", 100, 10);
            Mouse("OnMouseMove", 10000, -10);
            Mouse("OnMouseUp", 10000, -10);
            Assert.AreEqual(2, log.PrimaryXAxis.VisibleRange.Min, 0.05);
            Assert.AreEqual(4, log.PrimaryXAxis.VisibleRange.Max, 0.05);
            Assert.AreEqual(10, log.PrimaryYAxis.VisibleRange.Max, 0.5);

            // After two Subtract presses, ZoomIn holds Keys.Exsel and the Y axis is back at its
            // full-range interval.
            Raise(log, "OnKeyDown", new KeyEventArgs(Keys.Subtract));
            Raise(log, "OnKeyDown", new KeyEventArgs(Keys.Subtract));
            log.Refresh();
            Application.DoEvents();
            Assert.AreEqual(Keys.Exsel, log.ZoomIn);
            Assert.AreEqual(log.PrimaryYAxis.Range.Interval, log.PrimaryYAxis.VisibleRange.Interval);
            double span = log.PrimaryXAxis.VisibleRange.Max - log.PrimaryXAxis.VisibleRange.Min;
            // One Add press halves the visible X span.
            Raise(log, "OnKeyDown", new KeyEventArgs(Keys.Add));
            Assert.AreEqual(Keys.Add, log.ZoomIn);
            Assert.AreEqual(span / 2, log.PrimaryXAxis.VisibleRange.Max - log.PrimaryXAxis.VisibleRange.Min, 1e-9);

            // A second click on the zoom item turns X zooming off on all three charts.
            GraphMenu(4).PerformClick();
            Assert.IsFalse(new[] { "chartControl1", "chartControl2", "chartControl3" }.Any(c => Find<ChartControl>(c).EnableXZooming));
        }

        [Test]
        public void AxisEditSetsTheFrequencyAxisInHz()
        {
            // Frequencies are typed in Hz but stored on the axis as log10. For example, 20 becomes
            // about 1.301 and 20000 about 4.301.
            GraphMenu(0).PerformClick();
            AxisEditForm axis = Application.OpenForms.OfType<AxisEditForm>().Single();
            axis.Controls.Find("txtMin", false)[0].Text = "20";
            axis.Controls.Find("txtMax", false)[0].Text = "20000";
            ((Button)axis.Controls.Find("btnOk", false)[0]).PerformClick();
            Assert.AreEqual(Math.Log10(20), log.PrimaryXAxis.Range.Min, 1e-9);
            Assert.AreEqual(Math.Log10(20000), log.PrimaryXAxis.Range.Max, 1e-9);

            // Only the Y maximum is changed here. The minimum is expected to stay at -60.
            GraphMenu(1).PerformClick();
            axis = Application.OpenForms.OfType<AxisEditForm>().Single();
            axis.Controls.Find("txtMax", false)[0].Text = "12";
            ((Button)axis.Controls.Find("btnOk", false)[0]).PerformClick();
            Assert.AreEqual(12, log.PrimaryYAxis.Range.Max);
            Assert.AreEqual(-60, log.PrimaryYAxis.Range.Min);
        }
    }
}
