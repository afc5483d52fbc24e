/*
 * These NUnit tests drive the biquad filter editor through its named controls, then check the
 * model tables it writes, the change log, the charts and the recorded dialog messages. Each test
 * opens a fresh editor from Program.CreateEditor, passing a StringWriter that collects the
 * editor's change notices, alongside a ModalDialogs that records messages and supplies answers;
 * teardown disposes both. Filter responses are checked by evaluating the stored coefficients on
 * the unit circle, not by reading chart data. Rows are zero-based in control names but one-based
 * in model keys, so row 0 maps to Inst1.
 */
using System;
using System.Globalization;
using System.IO;
using System.Numerics;
using System.Threading;
using System.Windows.Forms;
using CalteZa.Gde;
using NUnit.Framework;
using Syncfusion.Windows.Forms.Chart;

namespace BiQuad.Tests
{
    /// <summary>
    /// The tests create and drive Windows Forms controls, so they run on a single-threaded
    /// apartment thread.
    /// </summary>
    [TestFixture, Apartment(ApartmentState.STA)]
    public class EditorTests
    {
        /// <summary>
        /// Collects the text the editor writes when it changes a model; tests search it for lines
        /// of the form "…changed: B0=…".
        /// </summary>
        private StringWriter changes;
        private BiQuadSCSMainForm editor;
        private ModalDialogs dialogs;

        [SetUp]
        public void OpenEditor()
        {
            changes = new StringWriter();
            dialogs = new ModalDialogs();
            editor = Program.CreateEditor(changes);
            editor.Show();
            // Processes queued window messages so the shown form has settled before any test reads
            // or sets its controls.
            Application.DoEvents();
        }

        [TearDown]
        public void CloseEditor()
        {
            editor.Dispose();
            dialogs.Dispose();
        }

        private T Find<T>(string name) where T : Control
        {
            // Searches all nested controls; if no control has the name, indexing [0] throws and
            // the test fails.
            return (T)editor.Controls.Find(name, true)[0];
        }

        private static BiquadDataModel.PropertyTable Model(string rate, int instance)
        {
            // Builds the model key from the component name, rate and instance joined with '|', the
            // same key form the change log prints.
            return SCSGUIConstants.getBiquadDataModel(Program.ComponentName + "|" + rate + "|Inst" + instance).dModel.propNameValuePair;
        }

        /// <summary>
        /// The type is set first because the selected type decides which fields are enabled. A null
        /// argument leaves that field untouched.
        /// </summary>
        private void SetRow(int row, string type, string subType, string fc, string gain, string bw, string q)
        {
            Find<ComboBox>("filterType" + row).SelectedItem = type;
            if (subType != null)
            {
                Find<ComboBox>("filterSubType" + row).SelectedItem = subType;
            }
            Find<TextBox>("fcText" + row).Text = fc;
            if (gain != null)
            {
                Find<TextBox>("gainText" + row).Text = gain;
            }
            if (bw != null)
            {
                Find<TextBox>("bwText" + row).Text = bw;
            }
            if (q != null)
            {
                Find<TextBox>("qText" + row).Text = q;
            }
        }

        private void Click(string button)
        {
            Find<Button>(button).PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// A coefficient as the model holds it, with a point in every culture.
        /// </summary>
        private static double Value(BiquadDataModel.PropertyTable model, string name)
        {
            // Parsing with the invariant culture lets stored strings such as "1.0" read correctly
            // even under the de-DE culture set on the Ok test.
            return double.Parse(model[name], CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The response in dB and degrees at f of the coefficients a model holds, where the
        /// stored A1 and A2 enter the denominator as 1 - A1 z^-1 - A2 z^-2.
        /// </summary>
        private static Complex Response(BiquadDataModel.PropertyTable model, double f, double fs)
        {
            // z1 is z^-1 on the unit circle, e^(-j2πf/fs); for example, f = 12000 at fs = 48000
            // gives an angle of -π/2, so z1 = -j.
            Complex z1 = Complex.Exp(new Complex(0, -2 * Math.PI * f / fs));
            Complex num = Value(model, "B0") + Value(model, "B1") * z1 + Value(model, "B2") * z1 * z1;
            Complex den = 1 - Value(model, "A1") * z1 - Value(model, "A2") * z1 * z1;
            return num / den;
        }

        private static double Decibels(BiquadDataModel.PropertyTable model, double f)
        {
            // Fixed at 48 kHz, so it suits Rate48 models only; the Rate96 check computes its
            // response inline. A magnitude of 2 gives 20·log10(2) ≈ 6.02 dB.
            return 20 * Math.Log10(Response(model, f, 48000).Magnitude);
        }

        [Test]
        public void OpensWithFiveAllPassRowsChecked()
        {
            for (int row = 0; row < Program.NumberOfFilters; row++)
            {
                Assert.AreEqual("AllPass", Find<ComboBox>("filterType" + row).SelectedItem);
                Assert.IsTrue(Find<CheckBox>("filterStatus" + row).Checked);
            }
            // Rows exist only for indexes below Program.NumberOfFilters, so a control for row 5
            // must not exist.
            Assert.AreEqual(0, editor.Controls.Find("filterType5", true).Length);
            Assert.AreEqual("BQ1", Find<Label>("lblFilterName").Text);
        }

        [Test]
        public void ApplyWritesEveryRateAndDrawsTheCurves()
        {
            SetRow(0, "EQ", null, "1000", "6", "100", null);
            SetRow(1, "Notch", null, "5000", null, "500", null);
            Click("btnBiQuadApply");

            BiquadDataModel.PropertyTable model = Model("Rate48", 1);
            Assert.AreEqual("EQ", model["FilterType"]);
            Assert.AreEqual("1000", model["CornerFrequency"]);
            Assert.AreEqual("6", model["Gain"]);
            Assert.AreEqual("100", model["Bandwidth"]);
            // An EQ's gain at its centre frequency should match the requested 6 dB to within 0.1
            // dB.
            Assert.AreEqual(6, Decibels(model, 1000), 0.1);
            Assert.AreEqual(6, 20 * Math.Log10(Response(Model("Rate96", 1), 1000, 96000).Magnitude), 0.1);
            // The 96 kHz table reaches the same 6 dB at 1000 Hz with different coefficients, which
            // shows each rate is designed separately.
            Assert.AreNotEqual(model["B0"], Model("Rate96", 1)["B0"]);
            StringAssert.Contains("BQ1|Rate48|Inst1 changed: B0=" + model["B0"], changes.ToString());
            // Both rates are written, but only the Rate48 change is reported to the writer.
            StringAssert.DoesNotContain("Rate96", changes.ToString());

            CheckedListBox curves = Find<CheckedListBox>("chklstCheckedListBox1");
            // The list holds the composite curve at index 0, then one entry per configured filter
            // in row order, each with its index as a prefix.
            CollectionAssert.AreEqual(new[] { "0  Composite Graph", "1  EQ", "2  Notch" }, curves.Items);
            ChartControl log = Find<ChartControl>("chartControl1");
            Assert.AreEqual(1000, log.CustomPoints[0].XValue);
            Assert.AreEqual(6, log.CustomPoints[0].YValue);
            // Scans the composite curve's sampled points; their highest level must lie between 5
            // and 6 dB.
            double peak = double.MinValue;
            for (int i = 0; i < log.Series[0].Points.Count; i++)
            {
                peak = Math.Max(peak, log.Series[0].Points[i].YValues[0]);
            }
            Assert.That(peak, Is.InRange(5.0, 6.0));

            // Unchecking a row and applying again resets that instance to B0 = "1.0" at every
            // rate.
            Find<CheckBox>("filterStatus0").Checked = false;
            Click("btnBiQuadApply");
            Assert.AreEqual("1.0", Model("Rate48", 1)["B0"]);
            Assert.AreEqual("1.0", Model("Rate96", 1)["B0"]);
        }

        /// <summary>
        /// Runs under a culture whose decimal separator is a comma, so stored values must not
        /// depend on the UI culture.
        /// </summary>
        [Test, SetCulture("de-DE")]
        public void OkWritesAndCloses()
        {
            SetRow(1, "Low Pass", "Butterworth 2", "1000", null, null, null);
            Click("btnBiQuadApply");
            // The field is changed after Apply, so Ok has to write the newer 2000 Hz. A
            // Butterworth 2 low pass is about -3 dB at its cutoff, which the check at 2000 Hz
            // relies on.
            Find<TextBox>("fcText1").Text = "2000";
            Click("btnBiQuadOk");

            Assert.IsTrue(editor.IsDisposed);
            Assert.AreEqual("Low Pass", Model("Rate48", 2)["FilterType"]);
            Assert.AreEqual("Butterworth 2", Model("Rate48", 2)["FilterSubType"]);
            Assert.AreEqual(-3, Decibels(Model("Rate48", 2), 2000), 0.1);
            // No message means that neither validation nor saving raised a dialog.
            CollectionAssert.IsEmpty(dialogs.Messages);
        }

        [Test]
        public void TypeAndSubTypeEnableTheirFields()
        {
            string[] fields = { "fcText0", "gainText0", "bwText0", "qText0", "filterSubType0" };
            // Each entry holds a type name followed by the fields that type enables. IndexOf > 0
            // skips the name at index 0 and counts -1 (absent) as disabled.
            string[][] enabled =
            {
                new[] { "AllPass" },
                new[] { "High Pass", "fcText0", "filterSubType0" },
                new[] { "Low Pass", "fcText0", "filterSubType0" },
                new[] { "EQ", "fcText0", "gainText0", "bwText0", "qText0" },
                new[] { "Phase Shift", "fcText0", "bwText0", "qText0" },
                new[] { "Notch", "fcText0", "bwText0", "qText0" },
                new[] { "Treble Shelf", "fcText0", "gainText0" },
                new[] { "Bass Shelf", "fcText0", "gainText0" },
            };
            foreach (string[] type in enabled)
            {
                Find<ComboBox>("filterType0").SelectedItem = type[0];
                foreach (string field in fields)
                {
                    Assert.AreEqual(Array.IndexOf(type, field) > 0, Find<Control>(field).Enabled, type[0] + " " + field);
                }
            }
            TextBox q = Find<TextBox>("qText0");
            // Variable Q 2 leaves Q editable, while Butterworth 2 locks it read-only at 0.707.
            Find<ComboBox>("filterSubType0").SelectedItem = "Variable Q 2";
            Assert.IsTrue(q.Enabled && !q.ReadOnly);
            Find<ComboBox>("filterSubType0").SelectedItem = "Butterworth 2";
            Assert.IsTrue(q.Enabled && q.ReadOnly);
            Assert.AreEqual(0.707, double.Parse(q.Text));

            SetRow(0, "EQ", null, "1000", "6", "100", null);
            // A partial number like "1." stays as typed. For EQ, Q drives the bandwidth: Q 1 at fc
            // 1000 gives 1000 / 1 = 1000.
            q.Text = "1.";
            Assert.AreEqual("1.", q.Text);
            Assert.AreEqual("1000", Find<TextBox>("bwText0").Text);
        }

        [Test]
        public void RefusedValues()
        {
            TextBox fc = Find<TextBox>("fcText0");
            TextBox gain = Find<TextBox>("gainText0");
            SetRow(0, "EQ", null, "100", "1", "10", null);
            // The key handler marks a letter as handled, which refuses it. A minus sign is refused
            // in fc but accepted in gain, which may be negative.
            KeyPressEventArgs letter = new KeyPressEventArgs('a');
            editor.textBox_KeyPress(fc, letter);
            Assert.IsTrue(letter.Handled);
            KeyPressEventArgs minus = new KeyPressEventArgs('-');
            editor.textBox_KeyPress(fc, minus);
            Assert.IsTrue(minus.Handled);
            minus = new KeyPressEventArgs('-');
            editor.textBox_KeyPress(gain, minus);
            Assert.IsFalse(minus.Handled);

            // 30000 Hz lies above the 24000 Hz limit for a 48 kHz rate; running validation turns
            // the text red and raises the message.
            fc.Text = "30000";
            editor.ValidateChildren(ValidationConstraints.Enabled);
            Assert.AreEqual(System.Drawing.Color.Red, fc.ForeColor);
            CollectionAssert.Contains(dialogs.Messages, "Filter Parameter Error: Filter 1: Set Fc(HZ) = >0 - 24000Hz (@Rate = 48KHz)");

            // Apply with an invalid row shows an error and writes nothing, so the model keeps
            // "InitialValue".
            Click("btnBiQuadApply");
            CollectionAssert.Contains(dialogs.Messages, "Filter Parameter Error: Invalid Parameters in the filter :1");
            Assert.AreEqual("InitialValue", Model("Rate48", 1)["FilterType"]);
        }

        /// <summary>
        /// Each case gives type, subtype, gain, bandwidth and Q, then two frequencies with their
        /// expected dB. The Variable Q 2 case with Q 2 expects 20·log10(2) ≈ 6.02 dB at its cutoff.
        /// </summary>
        [TestCase("AllPass", null, null, null, null, 1000.0, 0.0, 10000.0, 0.0)]
        [TestCase("High Pass", "Butterworth 1", null, null, null, 1000.0, -3.01, 20000.0, 0.0)]
        [TestCase("High Pass", "Butterworth 2", null, null, null, 1000.0, -3.01, 20000.0, 0.0)]
        [TestCase("Low Pass", "Butterworth 1", null, null, null, 1000.0, -3.01, 1.0, 0.0)]
        [TestCase("Low Pass", "Butterworth 2", null, null, null, 1000.0, -3.01, 1.0, 0.0)]
        [TestCase("Low Pass", "Bessel 2", null, null, null, 1000.0, -4.73, 1.0, 0.0)]
        [TestCase("Low Pass", "Linkwitz Riley 2", null, null, null, 1000.0, -6.02, 1.0, 0.0)]
        [TestCase("High Pass", "Variable Q 2", null, null, "2", 1000.0, 6.02, 20000.0, 0.0)]
        [TestCase("EQ", null, "-6", "100", null, 1000.0, -6.0, 20.0, 0.0)]
        [TestCase("Phase Shift", null, null, "100", null, 1000.0, 0.0, 100.0, 0.0)]
        [TestCase("Notch", null, null, "100", null, 1000.0, double.NegativeInfinity, 20.0, 0.0)]
        [TestCase("Treble Shelf", null, "6", null, null, 20000.0, 6.0, 20.0, 0.0)]
        [TestCase("Bass Shelf", null, "6", null, null, 20.0, 6.0, 20000.0, 0.0)]
        public void EachFilterShape(string type, string subType, string gain, string bw, string q,
            double f1, double dB1, double f2, double dB2)
        {
            // Row 2 is model instance 3; AllPass takes no frequency, so fc is left empty.
            SetRow(2, type, subType, type == "AllPass" ? "" : "1000", gain, bw, q);
            Click("btnBiQuadApply");

            BiquadDataModel.PropertyTable model = Model("Rate48", 3);
            // AllPass leaves the subtype at "InitialValue", while types without a subtype store an
            // empty string.
            Assert.AreEqual(type == "AllPass" ? "InitialValue" : subType ?? "", model["FilterSubType"]);
            if (double.IsNegativeInfinity(dB1))
            {
                // A notch's depth cannot be compared with negative infinity, so any level below
                // -40 dB passes.
                Assert.Less(Decibels(model, f1), -40);
            }
            else
            {
                Assert.AreEqual(dB1, Decibels(model, f1), 0.25);
            }
            Assert.AreEqual(dB2, Decibels(model, f2), 0.25);
            if (type == "Phase Shift")
            {
                // The phase shift keeps about 0 dB at both test frequencies but turns the phase by
                // 180° at its 1000 Hz centre.
                Assert.AreEqual(180, Math.Abs(Response(model, 1000, 48000).Phase * 180 / Math.PI), 0.5);
            }
        }

        [Test]
        public void OpensOnModelsThatHoldFilters()
        {
            // Row 3 is instance 4; rows 1 and 4 are unchecked before saving with Ok.
            SetRow(3, "High Pass", "Variable Q 2", "150", null, null, "2");
            Find<CheckBox>("filterStatus1").Checked = false;
            Find<CheckBox>("filterStatus4").Checked = false;
            Click("btnBiQuadOk");

            // A new form, built without CreateEditor, must load the saved filters from the shared
            // models on its own.
            using (BiQuadSCSMainForm reopened = new BiQuadSCSMainForm(Program.NumberOfFilters))
            {
                reopened.ComponentName = Program.ComponentName;
                reopened.Show();
                Application.DoEvents();
                Assert.AreEqual("High Pass", ((ComboBox)reopened.Controls.Find("filterType3", true)[0]).SelectedItem);
                Assert.AreEqual("Variable Q 2", ((ComboBox)reopened.Controls.Find("filterSubType3", true)[0]).SelectedItem);
                Assert.AreEqual("150", reopened.Controls.Find("fcText3", true)[0].Text);
                Assert.AreEqual("2", reopened.Controls.Find("qText3", true)[0].Text);
                // The unchecked filters' curves keep the positions they were built with.
                foreach (string chart in new[] { "chartControl1", "chartControl3", "chartControl2" })
                {
                    ChartControl control = (ChartControl)reopened.Controls.Find(chart, true)[0];
                    Assert.AreEqual(control.Series[2].Points[50].X, control.Series[5].Points[50].X, chart);
                }
            }
        }

        [Test]
        public void ClosingAsksToSaveChangedData()
        {
            SetRow(0, "EQ", null, "1000", "3", "100", null);
            // Cancel keeps the form open without saving.
            dialogs.Answer = DialogResult.Cancel;
            Click("closebutton");
            CollectionAssert.Contains(dialogs.Messages, "FilterCreationToolMessage: Do you want to save the data?");
            Assert.IsTrue(editor.Visible);

            // Yes saves the pending row and then closes the form.
            dialogs.Answer = DialogResult.Yes;
            Click("closebutton");
            Assert.IsTrue(editor.IsDisposed);
            Assert.AreEqual("EQ", Model("Rate48", 1)["FilterType"]);
        }

        [Test]
        public void CurveListsShowAndHideCurves()
        {
            SetRow(0, "EQ", null, "1000", "6", "100", null);
            SetRow(1, "Notch", null, "5000", null, "500", null);
            Click("btnBiQuadApply");
            CheckedListBox gainCurves = Find<CheckedListBox>("chklstCheckedListBox1");
            CheckedListBox phaseCurves = Find<CheckedListBox>("chkcheckedListBox2");
            ChartControl log = Find<ChartControl>("chartControl1");
            ChartControl linear = Find<ChartControl>("chartControl3");
            ChartControl phase = Find<ChartControl>("chartControl2");
            // Single-filter curves start hidden. The gain list toggles the matching series in both
            // the log and linear charts; the phase list toggles the phase chart.
            Assert.IsFalse(log.Series[2].Visible);

            gainCurves.SetItemChecked(2, true);
            Assert.IsTrue(log.Series[2].Visible && linear.Series[2].Visible);
            gainCurves.SetItemChecked(0, false);
            Assert.IsFalse(log.Series[0].Visible || linear.Series[0].Visible);
            phaseCurves.SetItemChecked(1, true);
            Assert.IsTrue(phase.Series[1].Visible);
            phaseCurves.SetItemChecked(1, false);
            Assert.IsFalse(phase.Series[1].Visible);
        }
    }
}
