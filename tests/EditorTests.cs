using System.IO;
using System.Threading;
using System.Windows.Forms;
using CalteZa.Gde;
using NUnit.Framework;

namespace BiQuad.Tests
{
    [TestFixture, Apartment(ApartmentState.STA)]
    public class EditorTests
    {
        private StringWriter changes;
        private BiQuadSCSMainForm editor;

        [SetUp]
        public void OpenEditor()
        {
            changes = new StringWriter();
            editor = Program.CreateEditor(changes);
            editor.Show();
            Application.DoEvents();
        }

        [TearDown]
        public void CloseEditor()
        {
            editor.Dispose();
        }

        private T Find<T>(string name) where T : Control
        {
            return (T)editor.Controls.Find(name, true)[0];
        }

        private static BiquadDataModel.PropertyTable Model(string rate, int instance)
        {
            return SCSGUIConstants.getBiquadDataModel(Program.ComponentName + "|" + rate + "|Inst" + instance).dModel.propNameValuePair;
        }

        private void SetRow(int row, string type, string fc, string gain, string bw)
        {
            Find<ComboBox>("filterType" + row).SelectedItem = type;
            Find<TextBox>("fcText" + row).Text = fc;
            Find<TextBox>("gainText" + row).Text = gain;
            Find<TextBox>("bwText" + row).Text = bw;
        }

        [Test]
        public void OpensWithFiveAllPassRowsChecked()
        {
            for (int row = 0; row < Program.NumberOfFilters; row++)
            {
                Assert.AreEqual("AllPass", Find<ComboBox>("filterType" + row).SelectedItem);
                Assert.IsTrue(Find<CheckBox>("filterStatus" + row).Checked);
            }
            Assert.AreEqual(0, editor.Controls.Find("filterType5", true).Length);
            Assert.AreEqual("BQ1", Find<Label>("lblFilterName").Text);
        }

        [Test]
        public void ApplyWritesTheFilterIntoTheModel()
        {
            SetRow(0, "EQ", "1000", "6", "100");
            Find<Button>("btnBiQuadApply").PerformClick();

            BiquadDataModel.PropertyTable model = Model("Rate48", 1);
            Assert.AreEqual("EQ", model["FilterType"]);
            Assert.AreEqual("1000", model["CornerFrequency"]);
            Assert.AreEqual("6", model["Gain"]);
            Assert.AreEqual("100", model["Bandwidth"]);
            Assert.AreNotEqual(1.0, double.Parse(model["B0"]));
            Assert.AreNotEqual(0.0, double.Parse(model["A1"]));
            StringAssert.Contains("BQ1|Rate48|Inst1 changed: B0=" + model["B0"], changes.ToString());
        }
    }
}
