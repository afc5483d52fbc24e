/*
 * Shows a small fixed dialog that collects minimum and maximum texts for one axis. OK passes both
 * texts unparsed to every handler on a static event and then closes. Cancel or Escape closes
 * without raising it. The arguments carry no axis, so a subscriber must know which dialog it
 * opened.
 */
using System;
using System.Windows.Forms;

namespace BiQuad
{
    /// <summary>
    /// Small dialog that edits the minimum and maximum of one chart axis, "X" or "Y". OK raises
    /// myEvent with the two texts as typed; an empty text means "keep the current value".
    /// </summary>
    public class AxisEditForm : Form
    {
        public delegate void FormEvent(string strMin, string strMax);

        /// <summary>
        /// Static, so a handler stays attached across every dialog instance until it is removed.
        /// </summary>
        public static event FormEvent myEvent;

        private Label lblMin;
        private Label lblMax;
        private TextBox txtMin;
        private TextBox txtMax;
        private Button btnOk;
        private Button btnCancel;
        private string axis;

        public AxisEditForm(string axis)
        {
            this.axis = axis;
            InitializeComponent();
            Text = "Edit " + axis + " Axis";
            // Any axis other than "X" gets the dB labels.
            lblMin.Text = axis == "X" ? "Minimum (Hz)" : "Minimum (dB)";
            lblMax.Text = axis == "X" ? "Maximum (Hz)" : "Maximum (dB)";
        }

        /// <summary>
        /// The axis this dialog edits, "X" or "Y".
        /// </summary>
        public string Axis
        {
            get { return axis; }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // With no subscribers the event is null, so OK only closes.
            if (myEvent != null)
            {
                myEvent(txtMin.Text, txtMax.Text);
            }
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.lblMin = new Label();
            this.lblMax = new Label();
            this.txtMin = new TextBox();
            this.txtMax = new TextBox();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lblMin.Location = new System.Drawing.Point(12, 15);
            this.lblMin.Size = new System.Drawing.Size(90, 20);
            this.txtMin.Location = new System.Drawing.Point(108, 12);
            this.txtMin.Name = "txtMin";
            this.txtMin.Size = new System.Drawing.Size(100, 20);
            this.txtMin.TabIndex = 0;
            this.lblMax.Location = new System.Drawing.Point(12, 45);
            this.lblMax.Size = new System.Drawing.Size(90, 20);
            this.txtMax.Location = new System.Drawing.Point(108, 42);
            this.txtMax.Name = "txtMax";
            this.txtMax.Size = new System.Drawing.Size(100, 20);
            this.txtMax.TabIndex = 1;
            this.btnOk.Location = new System.Drawing.Point(30, 78);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 25);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "OK";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel.Location = new System.Drawing.Point(120, 78);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(224, 115);
            this.Controls.AddRange(new Control[] { lblMin, txtMin, lblMax, txtMax, btnOk, btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AxisEditForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
