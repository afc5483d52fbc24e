/*
 * Drives the filter editor form end to end through its file save and load, coefficient export,
 * print preview, print and help commands. SetUp gives each test a fresh editor, a ModalDialogs
 * object and an empty temp folder, and TearDown disposes both and deletes the folder with
 * everything in it. The tests steer prompts through the dialogs object. FileName answers file
 * prompts, OnPreview hooks the preview, PressOk accepts the print dialog, and Messages collects
 * the text of message boxes. Helpers find controls by name at any depth and pump the message loop
 * after clicks, so handlers have finished before the asserts run.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing.Printing;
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
    /// Windows Forms controls and their common dialogs need a single-threaded apartment, so every
    /// test here runs on an STA thread.
    /// </summary>
    [TestFixture, Apartment(ApartmentState.STA)]
    public class FileAndPrintTests
    {
        /// <summary>
        /// A GUID in "N" format (32 hex digits, no hyphens) names a new folder per test, so runs
        /// never see one another's files.
        /// </summary>
        private string folder;
        private ModalDialogs dialogs;
        private BiQuadSCSMainForm editor;

        [SetUp]
        public void OpenEditor()
        {
            // The folder is created empty before the editor opens, so a save can write into it
            // right away.
            folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            dialogs = new ModalDialogs();
            editor = Open();
        }

        [TearDown]
        public void CloseEditor()
        {
            editor.Dispose();
            dialogs.Dispose();
            // The recursive delete throws if any file in the folder is still open, so a leaked
            // handle shows up as a TearDown failure.
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Showing the form and pumping events lets its load handlers run and its child controls be
        /// created before a test reads or sets them.
        /// </summary>
        private static BiQuadSCSMainForm Open()
        {
            // The editor's text output goes to an in-memory StringWriter rather than to a console
            // or file.
            BiQuadSCSMainForm form = Program.CreateEditor(new StringWriter());
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Controls.Find with searchAllChildren true looks through nested panels. Taking [0] throws
        /// if no control has the name, and the cast throws if the control has another type.
        /// </summary>
        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// DoEvents after PerformClick lets any queued messages from the click handler run before
        /// the caller asserts.
        /// </summary>
        private static void Click(Form form, string button)
        {
            Find<Button>(form, button).PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// Controls are named by a base name plus the row index, for example "fcText1". Passing
        /// null for subType, gain or bw leaves that field as it is.
        /// </summary>
        private void SetRow(int row, string type, string subType, string fc, string gain, string bw)
        {
            Find<ComboBox>(editor, "filterType" + row).SelectedItem = type;
            if (subType != null)
            {
                Find<ComboBox>(editor, "filterSubType" + row).SelectedItem = subType;
            }
            Find<TextBox>(editor, "fcText" + row).Text = fc;
            if (gain != null)
            {
                Find<TextBox>(editor, "gainText" + row).Text = gain;
            }
            if (bw != null)
            {
                Find<TextBox>(editor, "bwText" + row).Text = bw;
            }
        }

        /// <summary>
        /// Returns the seven row values in a fixed order as strings, so rows from two forms can be
        /// compared element by element. A combo with nothing selected yields null.
        /// </summary>
        private static string[] Row(Form form, int row)
        {
            return new[]
            {
                Find<CheckBox>(form, "filterStatus" + row).Checked.ToString(),
                (string)Find<ComboBox>(form, "filterType" + row).SelectedItem,
                (string)Find<ComboBox>(form, "filterSubType" + row).SelectedItem,
                Find<TextBox>(form, "fcText" + row).Text,
                Find<TextBox>(form, "gainText" + row).Text,
                Find<TextBox>(form, "bwText" + row).Text,
                Find<TextBox>(form, "qText" + row).Text,
            };
        }

        [Test]
        public void SavedFileLoadsBackIntoTheSameRows()
        {
            // Three distinct row states: an EQ with gain and bandwidth, a high pass with a
            // subtype, and an unchecked row 2.
            SetRow(0, "EQ", null, "1000", "-4", "250");
            SetRow(1, "High Pass", "Bessel 2", "80", null, null);
            Find<CheckBox>(editor, "filterStatus2").Checked = false;
            dialogs.FileName = Path.Combine(folder, "set");
            Click(editor, "btnFileSave");
            string saved = Path.Combine(folder, "set.5EQ");
            // If the file is missing, the failure message lists what the save did write into the
            // folder.
            Assert.IsTrue(File.Exists(saved), string.Join(", ", Directory.GetFiles(folder)));
            StringAssert.Contains("<BQ1Filter>", File.ReadAllText(saved));

            // A second, independent editor loads the file, so equality proves the values came from
            // disk and not from shared state.
            using (BiQuadSCSMainForm loaded = Open())
            {
                dialogs.FileName = saved;
                Click(loaded, "btnFileLoadData");
                for (int row = 0; row < Program.NumberOfFilters; row++)
                {
                    CollectionAssert.AreEqual(Row(editor, row), Row(loaded, row), "row " + row);
                }
                // Because row 2 was saved unchecked, the check-all box is expected to load
                // unchecked.
                Assert.IsFalse(Find<CheckBox>(loaded, "chkCheckAllStatus").Checked);

                // A file with fewer filters leaves no earlier filter in the rows past it.
                string one = Path.Combine(folder, "one.1EQ");
                // A hand-written file holds one Notch filter. Rows past it must fall back to
                // AllPass with an empty frequency and must not keep the earlier file's values.
                File.WriteAllText(one, "<BQ1Filter><FilterName>BQ1</FilterName><FiltersSaved>1</FiltersSaved><FilterInfo><Filter1>" +
                    "<FilterChecked>True</FilterChecked><FilterType>Notch</FilterType><FilterSubType></FilterSubType><Frequency>500</Frequency>" +
                    "<Gain></Gain><BandWidth>50</BandWidth><Q>10</Q><PassBandRipple></PassBandRipple></Filter1>" +
                    "<CheckedAllStatus>True</CheckedAllStatus></FilterInfo></BQ1Filter>");
                dialogs.FileName = one;
                Click(loaded, "btnFileLoadData");
                Assert.AreEqual("Notch", Find<ComboBox>(loaded, "filterType0").SelectedItem);
                Assert.AreEqual("AllPass", Find<ComboBox>(loaded, "filterType1").SelectedItem);
                Assert.AreEqual("", Find<TextBox>(loaded, "fcText1").Text);
            }
            // Neither the save nor the two loads may have raised any message box.
            CollectionAssert.IsEmpty(dialogs.Messages);
        }

        [Test]
        public void SaveIntoAMissingFolderShowsWhy()
        {
            // The "missing" subfolder is never created, so the save fails. The message shown
            // starts with the text of the path-not-found IO error.
            dialogs.FileName = Path.Combine(folder, "missing", "set");
            Click(editor, "btnFileSave");
            StringAssert.StartsWith("BiQuad Message: Could not find a part of the path", dialogs.Messages.Single());
        }

        [Test]
        public void CoeffExportWritesHexBytes()
        {
            SetRow(0, "High Pass", "Butterworth 1", "12000", null, null);
            // Apply comes first so the coefficients exist when the export writes them.
            Click(editor, "btnBiQuadApply");
            dialogs.FileName = Path.Combine(folder, "set.Coeff");
            Click(editor, "btnFileSave");

            string[] lines = File.ReadAllLines(Path.Combine(folder, "set.Coeff"));
            // The first 8 lines show the layout: a label line, then five lines of four hex bytes
            // each, with the last line having no trailing comma. At six lines per block, 30 lines
            // hold five such blocks.
            Assert.AreEqual(30, lines.Length);
            CollectionAssert.AreEqual(new[]
            {
                "Q1",
                "0x00, 0x40, 0x00, 0x00,",
                "0x0F, 0xC0, 0x00, 0x00,",
                "0x00, 0x00, 0x00, 0x00,",
                "0x00, 0x00, 0x00, 0x00,",
                "0x00, 0x00, 0x00, 0x00",
                "Q2",
                "0x00, 0x80, 0x00, 0x00,",
            }, new ArraySegment<string>(lines, 0, 8));
        }

        [Test]
        public void LoadRefusesBadFiles()
        {
            // The header claims 6 saved filters. The load refuses the file and reports that count.
            string tooMany = Path.Combine(folder, "big.6EQ");
            File.WriteAllText(tooMany, "<BQ1Filter><FilterName>BQ1</FilterName><FiltersSaved>6</FiltersSaved></BQ1Filter>");
            dialogs.FileName = tooMany;
            Click(editor, "btnFileLoadData");
            StringAssert.StartsWith("BiQuad Message: The file you tried to load has too many filters defined.  The number of filters defined in this file is 6.", dialogs.Messages[0]);

            string broken = Path.Combine(folder, "broken.1EQ");
            // This XML is cut off after an opening tag. Row 0 still reading AllPass afterwards
            // shows the failed load changed nothing.
            File.WriteAllText(broken, "<BQ1Filter><FilterName>BQ1</FilterName><FiltersSaved>1</FiltersSaved><Filter1>");
            dialogs.FileName = broken;
            Click(editor, "btnFileLoadData");
            // Messages[1] because the refusal above already produced Messages[0].
            StringAssert.StartsWith("BiQuad Message: ", dialogs.Messages[1]);
            Assert.AreEqual("AllPass", Find<ComboBox>(editor, "filterType0").SelectedItem);
        }

        [Test]
        public void PreviewPrintsTableLinearAndPhasePages()
        {
            SetRow(0, "Notch", null, "3000", null, "300");
            Click(editor, "btnBiQuadApply");
            // drawn collects the charts painted since the last page. pages records, for each
            // printed page, which charts drew on it and whether more pages follow.
            List<string> drawn = new List<string>();
            List<string> pages = new List<string>();
            Find<ChartControl>(editor, "chartControl1").ChartAreaPaint += delegate { drawn.Add("log"); };
            Find<ChartControl>(editor, "chartControl3").ChartAreaPaint += delegate { drawn.Add("linear"); };
            Find<ChartControl>(editor, "chartControl2").ChartAreaPaint += delegate { drawn.Add("phase"); };
            dialogs.OnPreview = preview =>
            {
                // Clearing at BeginPrint drops on-screen paints made before printing starts, so
                // only the paints drawn while printing count.
                preview.Document.BeginPrint += delegate { drawn.Clear(); };
                // This handler is added after the form's own, so it runs second and sees the
                // HasMorePages value the form's handler set for this page.
                preview.Document.PrintPage += (sender, e) =>
                {
                    pages.Add(string.Join("+", drawn) + (e.HasMorePages ? ", more" : ", last"));
                    drawn.Clear();
                };
            };
            // The first item of the panel's first context submenu opens the preview, which is
            // routed through dialogs.OnPreview.
            Find<Panel>(editor, "filterDataPanel").ContextMenu.MenuItems[0].MenuItems[0].PerformClick();

            CollectionAssert.AreEqual(new[] { "log, more", "linear, more", "phase, last" }, pages);
            // The preview also writes tmpGDE.xml into the test directory, and that file must
            // mention the Notch filter.
            StringAssert.Contains("Notch", File.ReadAllText(Path.Combine(TestContext.CurrentContext.TestDirectory, "tmpGDE.xml")));
        }

        [Test]
        public void PreviewAndPrintEachLeaveTheDocumentsOwnController()
        {
            // Reflection reads the private printDocument1 field, so renaming that field breaks
            // this test.
            PrintDocument document = (PrintDocument)typeof(BiQuadSCSMainForm)
                .GetField("printDocument1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(editor);
            // Preview and print may swap the document's PrintController while they run. Each must
            // put back this same instance afterwards.
            PrintController before = document.PrintController;
            // An empty preview hook and PressOk let both commands run through without stopping for
            // user input.
            dialogs.OnPreview = delegate { };
            dialogs.PressOk = true;
            Menu print = Find<Panel>(editor, "filterDataPanel").ContextMenu.MenuItems[0];
            print.MenuItems[0].PerformClick();
            Assert.AreSame(before, document.PrintController);

            print.MenuItems[1].PerformClick();
            Assert.AreSame(before, document.PrintController);
        }

        [Test]
        public void HelpOpensThePageBesideTheProgram()
        {
            string opened = Path.Combine(folder, "opened");
            // A shell script named xdg-open writes its first argument into the "opened" file. This
            // relies on sh and chmod, so it only runs on Unix-like systems.
            string opener = Path.Combine(folder, "xdg-open");
            File.WriteAllText(opener, "#!/bin/sh\necho \"$1\" > \"" + opened + "\"\n");
            Process.Start("chmod", "+x \"" + opener + "\"").WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            // The folder is put at the front of PATH so the fake opener is found before any real
            // one. The finally block restores PATH even if the click throws.
            Environment.SetEnvironmentVariable("PATH", folder + Path.PathSeparator + path);
            try
            {
                Find<Panel>(editor, "filterDataPanel").ContextMenu.MenuItems[1].PerformClick();
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }
            // The opener may run after the click returns, so the test polls up to 100 times at 50
            // ms, about 5 seconds in all.
            for (int i = 0; i < 100 && !File.Exists(opened); i++)
            {
                Thread.Sleep(50);
            }

            // Trim removes the newline that echo appends.
            string page = File.ReadAllText(opened).Trim();
            StringAssert.EndsWith("/ComponentCache/Biquad_TI_v2/Help/biquad_component_help.html", page);
            // The reported page must exist on disk and contain the editor's help heading.
            StringAssert.Contains("Biquad filter editor", File.ReadAllText(page));
            CollectionAssert.IsEmpty(dialogs.Messages);
        }
    }
}
