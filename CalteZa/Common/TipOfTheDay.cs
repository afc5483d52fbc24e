/*
 * Shows a Windows Forms dialog of tips for one of three tool kinds, read from an XML file in the
 * assembly's folder. The constructor stores the kind and builds the controls. It then resolves the
 * file path from the kind, deserializes a Tips object from it, sets the window title, and advances
 * once so a tip is on screen. The Next and Previous buttons move the Tips cursor and copy the
 * returned text into the read-only box. The startup check box and CurrentTip are exposed so the
 * caller can read them back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using Common;

namespace CalteZa.Common
{
    /// <summary>
    /// Summary description for TipOfTheDay.
    /// Usage: In your form's Load event,
    ///
    ///    TipOfTheDay frm = new TipOfTheDay(TipOfTheDay.TipType.GDE);
    ///    frm.ShowDialog();
    /// </summary>
    public class TipOfTheDay : Form
    {
        /// <summary>
        /// Filled by ReadTips during construction, and every cursor move goes through it.
        /// </summary>
        private Tips tips;
        System.Windows.Forms.Button btnClose;
        System.Windows.Forms.Button btnNext;
        System.Windows.Forms.Button btnPrevious;
        System.Windows.Forms.CheckBox checkBoxShowTipsOnStartup;
        System.Windows.Forms.RichTextBox rtbTip;
        System.Windows.Forms.Panel panel1;
        System.Windows.Forms.Panel panel2;
        System.Windows.Forms.Label label1;
        System.Windows.Forms.Panel panel3;

        private TipType tipType;
        private string fileName;

        public enum TipType
        {
            GDE,
            IDE,
            CP
        }

        public TipOfTheDay(TipType type) : this(type, 0)
        {
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The order matters. SetTipFile sets the fileName that ReadTips opens. The closing
        /// btnNext_Click advances from currentTip before anything is shown, so with 3 tips and
        /// currentTip 0 the first tip shown is index 1.
        /// </summary>
        public TipOfTheDay(TipType type, int currentTip)
        {
            tipType = type;

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            SetTipFile();
            ReadTips();
            SetTitle();
            tips.CurrentTip = currentTip;
            btnNext_Click(this, EventArgs.Empty);
        }

        public bool CheckBoxShowTipsOnStartup
        {
            get { return checkBoxShowTipsOnStartup.Checked; }
            set { checkBoxShowTipsOnStartup.Checked = value; }
        }

        /// <summary>
        /// Setting this moves only the cursor; the text shown changes at the next button click.
        /// </summary>
        public int CurrentTip
        {
            get { return tips.CurrentTip; }
            set { tips.CurrentTip = value; }
        }

        private void SetTitle()
        {
            string title = "";

            switch (tipType)
            {
                case TipType.GDE:
                    title = "GDE Tip of the Day";
                    break;
                case TipType.IDE:
                    title = "IDE Tip of the Day";
                    break;
                case TipType.CP:
                    title = "Component Publisher Tip of the Day";
                    break;
                default:
                    // Reached only for a value outside the three named kinds, such as a cast
                    // integer, and the constructor then fails.
                    throw (new NotImplementedException("Tip of the day for "
                        + Enum.GetName(typeof(TipType), tipType)));
            }

            Text = title;
        }

        private void SetTipFile()
        {
            Assembly a = Assembly.GetAssembly(typeof(TipOfTheDay));
            // The URI's local path keeps the leading "/" of a Linux path, which stripping
            // "file:///" would lose.
            string exePath = System.IO.Path.GetDirectoryName(new Uri(a.CodeBase).LocalPath);
            // TipType.IDE, for example, gives "IDE_tips.txt". The content is parsed as XML despite
            // the .txt extension.
            fileName = System.IO.Path.Combine(exePath, Enum.GetName(typeof(TipType), tipType) + "_tips.txt");
        }

        private void ReadTips()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(Tips));

            // FileMode.Open needs the file to exist; a missing file throws and the dialog is never
            // built.
            FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
            XmlReaderSettings settings = new XmlReaderSettings();
            // A DOCTYPE in the file makes the reader throw rather than process it, and with a null
            // resolver no external resources are fetched.
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            // The reader closes the file when it is disposed, also when the content is malformed.
            settings.CloseInput = true;
            using (XmlReader reader = XmlReader.Create(fs, settings))
            {
                tips = (Tips)serializer.Deserialize(reader);
            }
            fs.Close();

        }

        private void btnPrevious_Click(object sender, EventArgs e)
        {
            rtbTip.Text = tips.PreviousTip();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            rtbTip.Text = tips.NextTip();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnClose = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnPrevious = new System.Windows.Forms.Button();
            this.checkBoxShowTipsOnStartup = new System.Windows.Forms.CheckBox();
            this.rtbTip = new System.Windows.Forms.RichTextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(394, 184);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 14;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(282, 184);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 13;
            this.btnNext.Text = "Next >";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnPrevious
            // 
            this.btnPrevious.Location = new System.Drawing.Point(201, 184);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(75, 23);
            this.btnPrevious.TabIndex = 12;
            this.btnPrevious.Text = "< Previous";
            this.btnPrevious.UseVisualStyleBackColor = true;
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // checkBoxShowTipsOnStartup
            // 
            this.checkBoxShowTipsOnStartup.AutoSize = true;
            this.checkBoxShowTipsOnStartup.Location = new System.Drawing.Point(12, 190);
            this.checkBoxShowTipsOnStartup.Name = "checkBoxShowTipsOnStartup";
            this.checkBoxShowTipsOnStartup.Size = new System.Drawing.Size(122, 17);
            this.checkBoxShowTipsOnStartup.TabIndex = 11;
            this.checkBoxShowTipsOnStartup.Text = "Show tips on startup";
            this.checkBoxShowTipsOnStartup.UseVisualStyleBackColor = true;
            // 
            // rtbTip
            // 
            this.rtbTip.BackColor = System.Drawing.Color.WhiteSmoke;
            this.rtbTip.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbTip.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtbTip.Location = new System.Drawing.Point(2, 44);
            this.rtbTip.Name = "rtbTip";
            this.rtbTip.ReadOnly = true;
            this.rtbTip.Size = new System.Drawing.Size(396, 96);
            this.rtbTip.TabIndex = 15;
            this.rtbTip.Text = "";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Gray;
            this.panel1.Location = new System.Drawing.Point(18, 23);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(55, 140);
            this.panel1.TabIndex = 16;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.DarkGray;
            this.panel2.Location = new System.Drawing.Point(0, 29);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(399, 13);
            this.panel2.TabIndex = 17;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(5, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(126, 19);
            this.label1.TabIndex = 18;
            this.label1.Text = "Did you know...";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel3.Controls.Add(this.label1);
            this.panel3.Controls.Add(this.panel2);
            this.panel3.Controls.Add(this.rtbTip);
            this.panel3.Location = new System.Drawing.Point(70, 23);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(399, 140);
            this.panel3.TabIndex = 19;
            // 
            // TipOfTheDay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(495, 217);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnPrevious);
            this.Controls.Add(this.checkBoxShowTipsOnStartup);
            this.Name = "TipOfTheDay";
            this.Text = " Tip of the Day";
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
