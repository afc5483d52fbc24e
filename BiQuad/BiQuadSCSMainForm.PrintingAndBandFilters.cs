/*
 * Prints the filter table and three response charts over a three-page print job, and fills the
 * biquad coefficient arrays for several filter kinds. Printing and preview both attach
 * printDocument1. Its PrintPage handler picks what to draw from intPageCount, which it increments
 * after each page and never resets here. Page 0 calls WriteToFile to dump the per-filter controls
 * into tmpGDE.xml, reads that file back to draw the table, then draws chartControl1; pages 1 and 2
 * draw chartControl3 and chartControl2. The Calculate methods parse the filter text boxes and
 * write three values each into arrFilterCoefficientsA and arrFilterCoefficientsB at [filter,
 * sample-rate index].
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Chart;
using System.Resources;
using System.Xml;
using System.Text;
using Syncfusion.Drawing;
using System.Drawing.Printing;

namespace BiQuad
{
    public partial class BiQuadSCSMainForm : Form
    {
        /// <summary>
        /// To print the Filter Data
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
            // Pen, brush and all three fonts are created for each page and disposed at the end of
            // the handler.
            SolidBrush myBrush = new SolidBrush(Color.Black);
            Pen myPen = new Pen(myBrush, 1.5f);

            // Create the Font object for the line of text. 
            System.Drawing.Font Font = new System.Drawing.Font("Arial", 14);
            // myHFont is the bold header font; myHFont2 is the body font whose height sets the row
            // pitch and the number of rows that fit.
            System.Drawing.Font myHFont = new System.Drawing.Font("Arial", 10, FontStyle.Bold);
            System.Drawing.Font myHFont2 = new System.Drawing.Font("Arial", 10);

            // These locals start fresh on every PrintPage call, so nothing here carries from one
            // page to the next; on pages 1 and 2 fltTopMargin is still 25 when their titles are
            // placed.
            float fltRowTop = 0f;
            float fltLeftMargin = 0f;
            float fltTopMargin = 25f;
            // fltLeftMargin and lineOffset together walk the x position across the table columns,
            // one step per XML element drawn.
            float lineOffset = -20f;
            float linesPerPage = 0.0f;
            float rowOffset = 0f;
            float textHeight = 0f;
            String line = null, line1 = null;


            // count is the number of FilterInfo rows drawn so far; the header row uses count 0.
            int count = 0;
            // The PrintPage event is raised for each page to be printed. 

            if (intPageCount == 0)
            {
                // An exception on page 0 is shown in a message box; HasMorePages is then left at
                // its default of false, so the job ends after this page.
                try
                {

                    // The table is always printed from a freshly written file, so it reflects the
                    // controls at the moment the first page is laid out.
                    WriteToFile();

                    XmlTextReader myXmlRead;

                    // The relative file name resolves against the process's current directory, the
                    // same path WriteToFile writes to.
                    myXmlRead = new XmlTextReader("tmpGDE.xml");
                    // With DTD processing prohibited, the reader throws an XmlException if the
                    // file holds a DTD.
                    myXmlRead.DtdProcessing = DtdProcessing.Prohibit;
                    textHeight = Font.GetHeight(e.Graphics);
                    // Rows that fit below the title, e.g. a 900-unit margin height minus the title
                    // height, divided by one body-font line height; the result can be fractional.
                    linesPerPage = (e.MarginBounds.Height - textHeight) / myHFont2.GetHeight(e.Graphics);
                    count = 0;
                    line = "";

                    // rowOffset adds 10 extra units per row, so each row sits one body line plus
                    // 10 below the previous one.
                    rowOffset = 10;

                    // The title sits 10 units above the top margin; column headers sit 30 below it
                    // at fixed x offsets that match the vertical rules drawn below.
                    e.Graphics.DrawString("Filter Data for : " + lblFilterName.Text, Font, System.Drawing.Brushes.Black, e.MarginBounds.Left, e.MarginBounds.Top - 10, new StringFormat());
                    e.Graphics.DrawString("  FliterNo", myHFont, System.Drawing.Brushes.Black, e.MarginBounds.Left, e.MarginBounds.Top + 30, new StringFormat());
                    e.Graphics.DrawString("  Enabled", myHFont, System.Drawing.Brushes.Black, e.MarginBounds.Left + 71, e.MarginBounds.Top + 30, new StringFormat());
                    e.Graphics.DrawString("FilterType", myHFont, System.Drawing.Brushes.Black, e.MarginBounds.Left + 146, e.MarginBounds.Top + 30, new StringFormat());
                    e.Graphics.DrawString("FilterSubtype", myHFont, System.Drawing.Brushes.Black, e.MarginBounds.Left + 227, e.MarginBounds.Top + 30, new StringFormat());
                    e.Graphics.DrawString("Frequency", myHFont, System.Drawing.Brushes.Black, e.MarginBounds.Left + 333, e.MarginBounds.Top + 30, new StringFormat());
                    e.Graphics.DrawString("  Gain", myHFont, System.Drawing.Brushes.Black, e.MarginBounds.Left + 409, e.MarginBounds.Top + 30, new StringFormat());
                    e.Graphics.DrawString("BandWidth", myHFont, System.Drawing.Brushes.Black, e.MarginBounds.Left + 486, e.MarginBounds.Top + 30, new StringFormat());
                    e.Graphics.DrawString("    Q ", myHFont, System.Drawing.Brushes.Black, e.MarginBounds.Right -75 , e.MarginBounds.Top + 30, new StringFormat());
                    
                    // With count 0 this is the top edge of the 30-unit header box, one title-font
                    // height below the top margin.
                    fltRowTop = e.MarginBounds.Top + textHeight + count * myHFont2.GetHeight(e.Graphics);
                    e.Graphics.DrawLine(myPen, e.MarginBounds.Left, fltRowTop, e.MarginBounds.Right, fltRowTop);
                    
                    // The vertical rules at offsets 0, 70, 145, 226, 333, 407, 485, Right-76 and
                    // Right divide the header box into eight cells.
                    e.Graphics.DrawLine(myPen, e.MarginBounds.Left, fltRowTop, e.MarginBounds.Left, fltRowTop + 30);
                    e.Graphics.DrawLine(myPen, e.MarginBounds.Left + 70, fltRowTop , e.MarginBounds.Left + 70,  fltRowTop +30 );
                    e.Graphics.DrawLine(myPen, e.MarginBounds.Left + 145, fltRowTop , e.MarginBounds.Left + 145, fltRowTop + 30 );
                    e.Graphics.DrawLine(myPen, e.MarginBounds.Left + 226, fltRowTop , e.MarginBounds.Left + 226, fltRowTop +30);
                    e.Graphics.DrawLine(myPen, e.MarginBounds.Left + 333, fltRowTop  , e.MarginBounds.Left + 333, fltRowTop+ 30);
                    e.Graphics.DrawLine(myPen, e.MarginBounds.Left + 407, fltRowTop , e.MarginBounds.Left + 407 , fltRowTop + 30);
                    e.Graphics.DrawLine(myPen, e.MarginBounds.Left + 485, fltRowTop , e.MarginBounds.Left + 485, fltRowTop + 30);
                    e.Graphics.DrawLine(myPen, e.MarginBounds.Right - 76, fltRowTop , e.MarginBounds.Right-76, fltRowTop+ 30);
                    e.Graphics.DrawLine(myPen, e.MarginBounds.Right , fltRowTop , e.MarginBounds.Right, fltRowTop+30);
                    e.Graphics.DrawLine(myPen, e.MarginBounds.Left, fltRowTop + 30, e.MarginBounds.Right, fltRowTop + 30);
                    
                    // Ends at end of file or once count reaches linesPerPage; any elements not yet
                    // read are left unread when the reader is closed.
                    while (count < linesPerPage && !(myXmlRead.EOF))
                    {
                        // MoveToContent skips the declaration and whitespace; end tags and other
                        // non-element nodes take the else branch, which just advances the reader.
                        if (myXmlRead.MoveToContent() == XmlNodeType.Element)
                        {
                            line1 = myXmlRead.Name;
                            switch (line1)
                            {
                                // The root element draws nothing; its empty string is still drawn,
                                // which moves fltLeftMargin before the first row resets it.
                                case "Filter":
                                    line = "";
                                    myXmlRead.Read();
                                    break;

                                // Every FilterInfo opens a new row, including the empty ones
                                // WriteToFile writes for filters with no type selected, so those
                                // still print as blank rows.
                                case "FilterInfo":
                                    line = "";
                                    count++;
                                    // Row n's top is Top + title height + n × (body line + 10),
                                    // since rowOffset is 10·n when row n is drawn.
                                    fltRowTop = e.MarginBounds.Top + textHeight + count * myHFont2.GetHeight(e.Graphics) + rowOffset;
                                    // Text for the row is drawn at Top + fltTopMargin, which is
                                    // fltRowTop + (Top − 90); with a top margin of 100 the text
                                    // lands 10 units below the row's top rule.
                                    fltTopMargin = fltRowTop - 90;

                                    
                                    e.Graphics.DrawLine(myPen, e.MarginBounds.Left, fltRowTop, e.MarginBounds.Left, fltRowTop + 30);
                                    e.Graphics.DrawLine(myPen, e.MarginBounds.Left + 70, fltRowTop, e.MarginBounds.Left + 70, fltRowTop + 30);
                                    e.Graphics.DrawLine(myPen, e.MarginBounds.Left + 145, fltRowTop, e.MarginBounds.Left + 145, fltRowTop + 30);
                                    e.Graphics.DrawLine(myPen, e.MarginBounds.Left + 226, fltRowTop, e.MarginBounds.Left + 226, fltRowTop + 30);
                                    e.Graphics.DrawLine(myPen, e.MarginBounds.Left + 333, fltRowTop, e.MarginBounds.Left + 333, fltRowTop + 30);
                                    e.Graphics.DrawLine(myPen, e.MarginBounds.Left + 407, fltRowTop, e.MarginBounds.Left + 407, fltRowTop + 30);
                                    e.Graphics.DrawLine(myPen, e.MarginBounds.Left + 485, fltRowTop, e.MarginBounds.Left + 485, fltRowTop + 30);
                                    e.Graphics.DrawLine(myPen, e.MarginBounds.Right - 76, fltRowTop, e.MarginBounds.Right - 76, fltRowTop + 30);
                                    e.Graphics.DrawLine(myPen, e.MarginBounds.Right, fltRowTop, e.MarginBounds.Right, fltRowTop + 30);

                                     e.Graphics.DrawLine(myPen, e.MarginBounds.Left, fltRowTop + 30, e.MarginBounds.Right, fltRowTop + 30);
                                
                                    // The row resets the column walk: x starts at −80 with a step
                                    // correction of −2, so the empty string for this element is
                                    // drawn off to the left.
                                    rowOffset += 10;
                                    // Traced from here: after the FilterInfo step x is −12 for
                                    // FilterNumber, then 71, 151, 231, 311, 391, 471 and 551 for
                                    // the following fields, since the step is 70 − 2, then 70 +
                                    // 13, then 70 + 10 thereafter.
                                    fltLeftMargin = -80;
                                    lineOffset = -2;
                                    myXmlRead.Read();
                                    break;

                                case "Filter1":
                                case "Filter2":
                                case "Filter3":
                                case "Filter4":
                                case "Filter5":
                                case "Filter6":
                                case "Filter7":
                                case "Filter8":
                                case "Filter9":
                                case "Filter10":
                                    line = "";
                                    myXmlRead.Read();
                                    break;
                                // ReadElementString returns the element's text, leading spaces
                                // included, and moves the reader past its end tag, so no extra
                                // Read is needed.
                                default:
                                    line = myXmlRead.ReadElementString();
                                    break;
                            }
                            // Drawn for every element, empty ones included, so each element
                            // advances the column position by one step.
                            e.Graphics.DrawString(line, myHFont2, System.Drawing.Brushes.Black, e.MarginBounds.Left + fltLeftMargin, e.MarginBounds.Top + fltTopMargin, new StringFormat());
                            // A negative correction is raised by 15 once (−2 becomes 13, −20
                            // becomes −5); any non-negative value becomes 10 on the next step.
                            fltLeftMargin = fltLeftMargin + 70 + lineOffset;
                            if (lineOffset < 0)
                            {
                                lineOffset = lineOffset + 15;
                            }
                            else
                            {
                                lineOffset = 10;
                            }
                        }
                        else
                        {
                            // Non-element nodes must be consumed explicitly or MoveToContent would
                            // return the same node forever.
                            myXmlRead.Read();
                        }
                    }
                 
                    // The chart title is placed 40 units below the last row's text position; its x
                    // of 85 is an absolute page coordinate, not relative to the margin.
                    myXmlRead.Close();
                    e.Graphics.DrawString("Frequency Response Graph - Logarithmic Scale", Font, myBrush,
                        85, e.MarginBounds.Top + fltTopMargin + 40);
                    int xAxis = 60;
                    // fltTopMargin becomes an absolute y here, and the chart starts 50 units below
                    // it.
                    fltTopMargin += e.MarginBounds.Top;
                    int yAxis = Convert.ToInt32(fltTopMargin + 50);
                    int rightAxis =  e.MarginBounds.Right;
                    int Graphheight = chartControl1.Height;
                    // The chart is switched to a white background with black axes, labels and
                    // ticks for printing, drawn, then switched back to a black background with
                    // white and gray axes afterwards.
                    chartControl1.ChartArea.BackColor = System.Drawing.Color.White;
                    chartControl1.ChartArea.PrimaryXAxis.ForeColor = System.Drawing.Color.Black;
                    chartControl1.PrimaryXAxis.LineType.ForeColor = System.Drawing.Color.Black;
                    chartControl1.PrimaryYAxis.LineType.ForeColor = System.Drawing.Color.Black;
                    chartControl1.PrimaryYAxis.GridLineType.ForeColor = System.Drawing.Color.DarkGray;
                    chartControl1.PrimaryYAxis.GridLineType.BackColor = System.Drawing.Color.DarkGray;
                    chartControl1.ChartArea.PrimaryYAxis.ForeColor = System.Drawing.Color.Black;
                    chartControl1.PrimaryYAxis.TickColor = System.Drawing.Color.Black;
                    for (int i = 0; i < chartControl1.PrimaryXAxis.Labels.Count; i++)
                    {
                        chartControl1.PrimaryXAxis.Labels[i].Color = System.Drawing.Color.Black;
                    }
                    chartControl1.ChartInterior = new BrushInfo(185,
                        new BrushInfo(GradientStyle.Vertical, System.Drawing.Color.White, Color.White));
                    // The third Rectangle argument is a width, here the right margin's x
                    // coordinate, and the height is the on-screen chart height.
                    Rectangle rectAxis = new Rectangle(xAxis, yAxis, rightAxis, Graphheight);
                    
                    //Now Print the Graph
                    chartControl1.Draw(e.Graphics, rectAxis);
                    fltTopMargin = rectAxis.Height;
                    // The chart is returned to its dark scheme; some gridline colours set here
                    // differ from the ones set before printing.
                    chartControl1.ChartArea.BackColor = System.Drawing.Color.Black;
                    chartControl1.ChartInterior = new BrushInfo(185,
                        new BrushInfo(GradientStyle.Vertical, System.Drawing.Color.Black, Color.Black));
                    chartControl1.ChartArea.PrimaryXAxis.ForeColor = System.Drawing.Color.White;
                    chartControl1.ChartArea.PrimaryYAxis.ForeColor = System.Drawing.Color.White;
                    chartControl1.PrimaryXAxis.GridLineType.ForeColor = System.Drawing.Color.Gray;
                    chartControl1.PrimaryXAxis.GridLineType.BackColor = System.Drawing.Color.White;
                    chartControl1.PrimaryYAxis.GridLineType.ForeColor = System.Drawing.Color.Gray;
                    chartControl1.PrimaryYAxis.GridLineType.BackColor = System.Drawing.Color.White;
                    chartControl1.PrimaryXAxis.LineType.ForeColor = System.Drawing.Color.White;
                    chartControl1.PrimaryYAxis.LineType.ForeColor = System.Drawing.Color.White;
                    chartControl1.PrimaryYAxis.TickColor = System.Drawing.Color.White;
                    for (int i = 0; i < chartControl1.PrimaryXAxis.Labels.Count; i++)
                    {
                        chartControl1.PrimaryXAxis.Labels[i].Color = System.Drawing.Color.White;
                    }

                    // Requests page 1, which draws the linear-scale magnitude chart.
                    e.HasMorePages = true;
                }
                catch (Exception ex)
                { MessageBox.Show(ex.Message, "BiQuad Message");}
            }

            // The second page is drawn only while blnPrintedLinear is false; if it is true, this
            // call draws nothing and HasMorePages stays false, ending the job.
            if (intPageCount == 1 && !blnPrintedLinear)
            {

                // With fltTopMargin at its initial 25, the title is drawn at y 45 and the chart
                // starts at y 55.
                e.Graphics.DrawString("Frequency Response Graph - Linear Scale" , Font, myBrush,
                    35, fltTopMargin + 20);
                int xAxis = 20;
                fltTopMargin = fltTopMargin + 10 + 20;
                int Graphheight = chartControl3.Height;
                chartControl3.ChartArea.BackColor = System.Drawing.Color.White;
                chartControl3.ChartArea.PrimaryXAxis.ForeColor = System.Drawing.Color.Black;
                chartControl3.PrimaryXAxis.LineType.ForeColor = System.Drawing.Color.Black;
                chartControl3.PrimaryYAxis.LineType.ForeColor = System.Drawing.Color.Black;
                chartControl3.PrimaryYAxis.GridLineType.ForeColor = System.Drawing.Color.DarkGray;
                chartControl3.PrimaryYAxis.GridLineType.BackColor = System.Drawing.Color.DarkGray;
                chartControl3.ChartArea.PrimaryYAxis.ForeColor = System.Drawing.Color.Black;
                chartControl3.PrimaryYAxis.TickColor = System.Drawing.Color.Black;
                for (int i = 0; i < chartControl3.PrimaryXAxis.Labels.Count; i++)
                {
                    chartControl3.PrimaryXAxis.Labels[i].Color = System.Drawing.Color.Black;
                }
                chartControl3.ChartInterior = new BrushInfo(185,
                    new BrushInfo(GradientStyle.Vertical, System.Drawing.Color.White, Color.White));
                // Same width rule as page 0: the rectangle is as wide as the right margin's x
                // coordinate.
                Rectangle rectAxis = new Rectangle(xAxis, (int)fltTopMargin, e.MarginBounds.Right, Graphheight);
                //Now Print the Graph
                chartControl3.Draw(e.Graphics, rectAxis);
                // Restores chartControl3's dark scheme after drawing, mirroring the recolouring
                // done for chartControl1.
                chartControl3.ChartArea.BackColor = System.Drawing.Color.Black;
                chartControl3.ChartInterior = new BrushInfo(185,
                    new BrushInfo(GradientStyle.Vertical, System.Drawing.Color.Black, Color.Black));
                chartControl3.ChartArea.PrimaryXAxis.ForeColor = System.Drawing.Color.White;
                chartControl3.ChartArea.PrimaryYAxis.ForeColor = System.Drawing.Color.White;
                chartControl3.PrimaryXAxis.GridLineType.ForeColor = System.Drawing.Color.Gray;
                chartControl3.PrimaryXAxis.GridLineType.BackColor = System.Drawing.Color.White;
                chartControl3.PrimaryYAxis.GridLineType.ForeColor = System.Drawing.Color.Gray;
                chartControl3.PrimaryYAxis.GridLineType.BackColor = System.Drawing.Color.White;
                chartControl3.PrimaryXAxis.LineType.ForeColor = System.Drawing.Color.White;
                chartControl3.PrimaryYAxis.LineType.ForeColor = System.Drawing.Color.White;
                chartControl3.PrimaryYAxis.TickColor = System.Drawing.Color.White;
                for (int i = 0; i < chartControl3.PrimaryXAxis.Labels.Count; i++)
                {
                    chartControl3.PrimaryXAxis.Labels[i].Color = System.Drawing.Color.White;
                }
                fltTopMargin = fltTopMargin + chartControl3.Height;
                // Requests page 2, the phase chart.
                e.HasMorePages = true;
            }
            // Page 2 is drawn with the same layout as page 1: title at y 45, chart at y 55, chart
            // at its on-screen height.
            if (intPageCount == 2 )
            {
               
                e.Graphics.DrawString("Phase Response Graph - Logarithmic Scale" ,Font, myBrush,
                    35, fltTopMargin + 20);
                int xAxis = 40;
                fltTopMargin = fltTopMargin + 30;
                int Graphheight = chartControl2.Height;
                chartControl2.ChartArea.BackColor = System.Drawing.Color.White;
                chartControl2.ChartArea.PrimaryXAxis.ForeColor = System.Drawing.Color.Black;
                chartControl2.PrimaryXAxis.LineType.ForeColor = System.Drawing.Color.Black;
                chartControl2.PrimaryYAxis.LineType.ForeColor = System.Drawing.Color.Black;
                chartControl2.PrimaryYAxis.GridLineType.ForeColor = System.Drawing.Color.DarkGray;
                chartControl2.PrimaryYAxis.GridLineType.BackColor = System.Drawing.Color.DarkGray;
                chartControl2.ChartArea.PrimaryYAxis.ForeColor = System.Drawing.Color.Black;
                chartControl2.PrimaryYAxis.TickColor = System.Drawing.Color.Black;
                for (int i = 0; i < chartControl2.PrimaryXAxis.Labels.Count; i++)
                {
                    chartControl2.PrimaryXAxis.Labels[i].Color = System.Drawing.Color.Black;
                }
                chartControl2.ChartInterior = new BrushInfo(185,
                    new BrushInfo(GradientStyle.Vertical, System.Drawing.Color.White, Color.White));
                Rectangle rectAxis = new Rectangle(xAxis, (int)fltTopMargin, e.MarginBounds.Right, Graphheight);
                //Now Print the Graph
                chartControl2.Draw(e.Graphics, rectAxis);
                chartControl2.ChartArea.BackColor = System.Drawing.Color.Black;
                chartControl2.ChartInterior = new BrushInfo(185,
                    new BrushInfo(GradientStyle.Vertical, System.Drawing.Color.Black, Color.Black));
                chartControl2.ChartArea.PrimaryXAxis.ForeColor = System.Drawing.Color.White;
                chartControl2.ChartArea.PrimaryYAxis.ForeColor = System.Drawing.Color.White;
                chartControl2.PrimaryXAxis.GridLineType.ForeColor = System.Drawing.Color.Gray;
                chartControl2.PrimaryXAxis.GridLineType.BackColor = System.Drawing.Color.White;
                chartControl2.PrimaryYAxis.GridLineType.ForeColor = System.Drawing.Color.Gray;
                chartControl2.PrimaryYAxis.GridLineType.BackColor = System.Drawing.Color.White;
                chartControl2.PrimaryXAxis.LineType.ForeColor = System.Drawing.Color.White;
                chartControl2.PrimaryYAxis.LineType.ForeColor = System.Drawing.Color.White;
                chartControl2.PrimaryYAxis.TickColor = System.Drawing.Color.White;
                for (int i = 0; i < chartControl2.PrimaryXAxis.Labels.Count; i++)
                {
                    chartControl2.PrimaryXAxis.Labels[i].Color = System.Drawing.Color.White;
                }
                fltTopMargin = fltTopMargin + chartControl3.Height;
                // Clearing HasMorePages ends the print job after this page.
                e.HasMorePages = false;

            }
            // The counter advances even after a failed or empty page, so the next PrintPage call
            // always moves to the next case.
            intPageCount++;
            myPen.Dispose();
            myBrush.Dispose();
            Font.Dispose();
            myHFont.Dispose();
            myHFont2.Dispose();
        }

        /// <summary>
        /// To view the filter data in print preview format
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFilterDataPrintPreview(Object sender, System.EventArgs e)
        {

            // Failures from the preview, including those surfacing from PrintPage rendering, are
            // shown in a message box.
            try
            {
                // The preview uses the same document and PrintPage handler as printing, so the
                // preview also rewrites tmpGDE.xml on its first page.
                printPreviewDocument = printDocument1;
                printPreviewDialog1.FormBorderStyle = FormBorderStyle.Fixed3D;
                printPreviewDialog1.Document = printPreviewDocument;
                // Mono's preview leaves its own controller on the document; later prints need theirs back.
                System.Drawing.Printing.PrintController controller = printPreviewDocument.PrintController;
                // The modal dialog renders the pages through PrintPage before it returns; the
                // restore below runs only after it closes.
                printPreviewDialog1.ShowDialog();
                printPreviewDocument.PrintController = controller;
            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message, "BiQuad Message"); }
        }

        /// <summary>
        /// The Data that is required for the resport generation is written to 
        /// an Xml file using XmlTextWriter class
        /// </summary>
        private void WriteToFile()
        {
            // Declared outside the try so the finally block can close whatever was opened.
            XmlTextWriter myXmlWriter = null;
            try
            {
                // Overwrites any existing tmpGDE.xml in the current directory.
                myXmlWriter = new XmlTextWriter("tmpGDE.xml", Encoding.UTF8);

                // Indented output puts whitespace between elements, which the reader in PrintPage
                // skips via MoveToContent.
                myXmlWriter.Formatting = Formatting.Indented;

                myXmlWriter.WriteStartDocument();
                // The root element is left open here; the writer is closed in the finally block
                // without an explicit end element.
                myXmlWriter.WriteStartElement("Filter");
                // One FilterInfo is written per filter index 0 to intNoOfFilters − 1, so the
                // printed rows follow filter order.
                for (int num = 0; num < intNoOfFilters; num++)
                {
                    myXmlWriter.WriteStartElement("FilterInfo");
                    // A filter with no type selected still gets an empty FilterInfo element,
                    // keeping its place in the table.
                    if (cboFilterType[num].SelectedIndex != -1)
                    {
                        // Write the Filter Type and the Values to the XmlWriter
                        myXmlWriter.WriteElementString("FilterNumber", "      " + (num + 1).ToString());
                        // The leading spaces in these values are padding that positions the text
                        // within its printed column.
                        myXmlWriter.WriteElementString("FilterChecked", " " + chkFilterStatus[num].Checked.ToString());
                        myXmlWriter.WriteElementString("FilterType", cboFilterType[num].SelectedItem.ToString());
                        // Empty fields get a dash placeholder so every printed row has a value in
                        // each column; the padding differs per field to line the dash up under its
                        // header.
                        if (cboFilterSubType[num].SelectedIndex == -1)
                        {
                            myXmlWriter.WriteElementString("FilterSubType", "       -  ");
                        }
                        else
                        {
                            myXmlWriter.WriteElementString("FilterSubType", cboFilterSubType[num].SelectedItem.ToString());
                        }
                        if (arrFcText[num].TextLength > 0)
                        {
                            myXmlWriter.WriteElementString("Frequency", "      " + arrFcText[num].Text);
                        }
                        else
                        {
                            myXmlWriter.WriteElementString("Frequency", "         -  ");
	                     }
                        if (arrGainText[num].TextLength > 0)
                        {
                            myXmlWriter.WriteElementString("Gain", "     " + arrGainText[num].Text);   
                        }
                        else
                        {
                            myXmlWriter.WriteElementString("Gain", "          -  ");
                        }
                        // Write the BW alone if its a valid field
                        if (arrBWText[num].TextLength > 0)
                        {
                            myXmlWriter.WriteElementString("BandWidth", "    " + arrBWText[num].Text);
                        }
                        else
                        {
                            myXmlWriter.WriteElementString("BandWidth", "       -  ");
              
                        }
                        //Write the Q alone if its a valid field
                        if (arrQText[num].TextLength > 0)
                        {
                            myXmlWriter.WriteElementString("Q", "      " + arrQText[num].Text);
                        }
                        else
                        {
                            myXmlWriter.WriteElementString("Q", "          - ");
                        }
                        //Write the PbR alone if its a valid field
                        if (arrPbrText[num].TextLength > 0)
                        {
                            // PassBandRipple has no placeholder and is written only when the box
                            // has text, so when present it prints as one more cell past the Q
                            // column.
                            myXmlWriter.WriteElementString("PassBandRipple", arrPbrText[num].Text);
                        }
                    }

                    // Make sure that this filter element is closed
                    myXmlWriter.WriteEndElement();
                }



            }
            catch (ArgumentException e)
            { MessageBox.Show(e.Message, "BiQuad Message"); }
            catch (InvalidOperationException ex)
            { MessageBox.Show(ex.Message, "BiQuad Message"); }
            catch (Exception ex)
            { MessageBox.Show(ex.Message, "BiQuad Message"); }
            finally
            {
                // Closing releases the file even after a failure, so PrintPage can open it.
                if (myXmlWriter != null)
                    myXmlWriter.Close();
            }
        }

        /// <summary>
        /// Handler to print the Filter Data
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFilterDataPrint(Object sender, System.EventArgs e)
        {
            // The file is also written again by PrintPage on the first page once printing starts.
            WriteToFile();

            try
            {

                // Neither this handler nor the preview resets intPageCount before starting.
                printDialog1.Document = printDocument1;
                // Mono's print dialog leaves its own controller on the document; a later preview needs the document's back.
                System.Drawing.Printing.PrintController controller = printDocument1.PrintController;

                // Print raises PrintPage once per page until a page leaves HasMorePages false.
                if (printDialog1.ShowDialog() == DialogResult.OK)
                {
                    printDocument1.Print();
                }
                // Restored whether or not the user confirmed the dialog.
                printDocument1.PrintController = controller;

            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message, "BiQuad Message"); }
        }

        /// <summary>
        /// Function to Calculate the filter co-efficients for all pass type Filter
        /// </summary>
        /// <param name="filterNum"></param>
        /// <param name="SampleRateIndex"></param>
        void CalculateAllPass(int filterNum, int SampleRateIndex)
        {
                        
                // Sets both coefficient sets to [1, 0, 0], so for any filter number and sample
                // rate the two sets hold identical values with no frequency-dependent terms.
                arrFilterCoefficientsA[filterNum, SampleRateIndex, 0] = 1.00;
                arrFilterCoefficientsA[filterNum, SampleRateIndex, 1] = 0;
                arrFilterCoefficientsA[filterNum, SampleRateIndex, 2] = 0;
                arrFilterCoefficientsB[filterNum, SampleRateIndex, 0] = 1.00;
                arrFilterCoefficientsB[filterNum, SampleRateIndex, 1] = 0;
                arrFilterCoefficientsB[filterNum, SampleRateIndex, 2] = 0;
        
        }

        /// <summary>
        /// Function to Calculate the filter co-efficients for Phase Shift Filters
        /// </summary>
        /// <param name="filterNum"></param>
        /// <param name="SampleRateIndex"></param>
        void CalculatePhaseShift(int filterNum, int SampleRateIndex)
        {
            double den1, a, wc;
            double dBW = Convert.ToDouble(arrBWText[filterNum].Text);
            double dFc = Convert.ToDouble(arrFcText[filterNum].Text);

            // den1 is tan(π·BW/fs); with BW 1000 and fs 48000 it is about 0.0656.
            den1 = Math.Tan(Math.PI * dBW / arrSamplingFrequency[SampleRateIndex]);
            // a is about 0.877 for that example, and it approaches 0 as den1 approaches 1, i.e. as
            // BW nears fs/4.
            a = (1.0 - den1) / (1.0 + den1);
            // With fc 1000 and fs 48000, wc is −cos(0.1309), about −0.9914.
            wc = -1.0 * Math.Cos(2.0 * Math.PI * dFc / arrSamplingFrequency[SampleRateIndex]);
            
            // B is [a, wc(1+a), 1]; the example gives about [0.877, −1.861, 1].
            arrFilterCoefficientsB[filterNum, SampleRateIndex, 0] = a;
            arrFilterCoefficientsB[filterNum, SampleRateIndex, 1] = wc * (1.0 + a);
            arrFilterCoefficientsB[filterNum, SampleRateIndex, 2] = 1.0;
            arrFilterCoefficientsA[filterNum, SampleRateIndex, 0] = 1.0;
            // A is [1, −B1, −a], about [1, 1.861, −0.877] for the example, so A's last two entries
            // are B's middle and first entries with their signs flipped.
            arrFilterCoefficientsA[filterNum, SampleRateIndex, 1] = -arrFilterCoefficientsB[filterNum, SampleRateIndex, 1];
            arrFilterCoefficientsA[filterNum, SampleRateIndex, 2] = -a;
        }

        /// <summary>
        /// Function to Calculate the filter co-efficients for Equalizer Filters
        /// </summary>
        /// <param name="filterNum"></param>
        /// <param name="SampleRateIndex"></param>
        void CalculateEQ(int filterNum, int SampleRateIndex)
        {
            double den1, b0, gb, wc;
            double dBW = Convert.ToDouble(arrBWText[filterNum].Text);
            double dFc = Convert.ToDouble(arrFcText[filterNum].Text);
            double dGain = Convert.ToDouble(arrGainText[filterNum].Text);

            // Converts dB to a linear factor: −6 dB gives about 0.501, +6 dB about 1.995, 0 dB
            // exactly 1.
            gb = Math.Pow(10.0, dGain / 20.0);

            // For cuts (gb below 1) den1 is (t − gb)/(t + gb) with t = tan(π·BW/fs); for boosts
            // and 0 dB it is (t − 1)/(t + 1).
            if (gb < 1.00)
                den1 = (Math.Tan(Math.PI * dBW / arrSamplingFrequency[SampleRateIndex]) - gb) / ((Math.Tan(Math.PI * dBW / arrSamplingFrequency[SampleRateIndex])) + gb);
            else
                den1 = (Math.Tan(Math.PI * dBW / arrSamplingFrequency[SampleRateIndex]) - 1.00) / ((Math.Tan(Math.PI * dBW / arrSamplingFrequency[SampleRateIndex])) + 1.00);

            // b0 is the linear gain minus 1, so it is 0 at 0 dB and drops the gain terms out of B0
            // and B2.
            b0 = gb - 1.00;
            wc = -1.0 * Math.Cos(2.0 * Math.PI * dFc / arrSamplingFrequency[SampleRateIndex]);

            // With 0 dB gain, B becomes [1, wc(1−den1), −den1] and A [1, −wc(1−den1), den1], A's
            // last two entries being exactly the negatives of B's.
            arrFilterCoefficientsB[filterNum, SampleRateIndex, 0] = 1.0 + (1.0 + den1) * b0 / 2.0;
            arrFilterCoefficientsB[filterNum, SampleRateIndex, 1] = wc * (1.0 - den1);
            arrFilterCoefficientsB[filterNum, SampleRateIndex, 2] = -1.0 * den1 - (1.0 + den1) * b0 / 2.0;
            // A1 repeats the negated B1, and A2 takes den1 itself.
            arrFilterCoefficientsA[filterNum, SampleRateIndex, 0] = 1.0;
            arrFilterCoefficientsA[filterNum, SampleRateIndex, 1] = -arrFilterCoefficientsB[filterNum, SampleRateIndex, 1];
            arrFilterCoefficientsA[filterNum, SampleRateIndex, 2] = den1;
        }

        /// <summary>
        /// Function to Calculate the filter co-efficients for Notch Filters
        /// </summary>
        /// <param name="filterNum"></param>
        /// <param name="SampleRateIndex"></param>
        void CalculateNotch(int filterNum, int SampleRateIndex)
        {
            // First builds the same coefficient pair as CalculatePhaseShift, but with A1 and A2
            // left unnegated, then combines the two sets.
            double den1, a, wc;
            double dBW = Convert.ToDouble(arrBWText[filterNum].Text);
            double dFc = Convert.ToDouble(arrFcText[filterNum].Text);

            // den1, a and wc are computed exactly as in CalculatePhaseShift from the same boxes.
            den1 = Math.Tan(Math.PI * dBW / arrSamplingFrequency[SampleRateIndex]);
            a = (1.0 - den1) / (1.0 + den1);
            wc = -1.0 * Math.Cos(2.0 * Math.PI * dFc / arrSamplingFrequency[SampleRateIndex]);

            // At this point B is [a, wc(1+a), 1] and A is [1, wc(1+a), a].
            arrFilterCoefficientsB[filterNum, SampleRateIndex, 0] = a;
            arrFilterCoefficientsB[filterNum, SampleRateIndex, 1] = wc * (1.0 + a);
            arrFilterCoefficientsB[filterNum, SampleRateIndex, 2] = 1.0;
            arrFilterCoefficientsA[filterNum, SampleRateIndex, 0] = 1.0;
            // A1 and A2 are stored unnegated here so the averaging below can add them directly to
            // B.
            arrFilterCoefficientsA[filterNum, SampleRateIndex, 1] = arrFilterCoefficientsB[filterNum, SampleRateIndex, 1];
            arrFilterCoefficientsA[filterNum, SampleRateIndex, 2] = a;

            // Averaging gives B = [(a+1)/2, wc(1+a), (1+a)/2]; with a 0.877 and wc −0.9914 that is
            // about [0.939, −1.861, 0.939].
            arrFilterCoefficientsB[filterNum, SampleRateIndex, 0] = 0.5 *
                (arrFilterCoefficientsB[filterNum, SampleRateIndex, 0] + arrFilterCoefficientsA[filterNum, SampleRateIndex, 0]);
            arrFilterCoefficientsB[filterNum, SampleRateIndex, 1] = 0.5 *
                (arrFilterCoefficientsB[filterNum, SampleRateIndex, 1] + arrFilterCoefficientsA[filterNum, SampleRateIndex, 1]);
            arrFilterCoefficientsB[filterNum, SampleRateIndex, 2] = 0.5 *
                (arrFilterCoefficientsB[filterNum, SampleRateIndex, 2] + arrFilterCoefficientsA[filterNum, SampleRateIndex, 2]);
            // The final negation leaves A as [1, −wc(1+a), −a], identical to the A that
            // CalculatePhaseShift produces for the same inputs.
            arrFilterCoefficientsA[filterNum, SampleRateIndex, 0] = 1.0;
            arrFilterCoefficientsA[filterNum, SampleRateIndex, 1] = -1.0 * arrFilterCoefficientsA[filterNum, SampleRateIndex, 1];
            arrFilterCoefficientsA[filterNum, SampleRateIndex, 2] = -1.0 * arrFilterCoefficientsA[filterNum, SampleRateIndex, 2];

        }
        /// <summary>
        /// Function to Calculate the filter co-efficients for Treble Shelf Filters
        /// </summary>
        /// <param name="filterNum"></param>
        /// <param name="SampleRateIndex"></param>
        void CalculateTrebleShelf(int filterNum, int SampleRateIndex)
        {
            // Uses only the frequency and gain boxes; the shelf Q is fixed below.
            double fltFilterFreq = Convert.ToDouble(arrFcText[filterNum].Text);
            double filtGainDb = Convert.ToDouble(arrGainText[filterNum].Text);
            // Gain is clamped to just under ±18 dB.
            if (filtGainDb < -17.999998092651367)
                filtGainDb = -17.999998092651367;
            if (filtGainDb > 17.999998092651367)
                filtGainDb = 17.999998092651367;
            // Exactly 0 dB is replaced by a tiny gain because at 0 dB Sb and Asq are both 1 and
            // the alpha formula becomes 0/0.
            if (filtGainDb == 0)
                filtGainDb = 1.000000013351432e-10;

            // Linear gain: 12 dB gives about 3.981.
            double A = Math.Pow(10, filtGainDb / 20);
            // Fixed Q of √2/2, about 0.7071.
            double Q = Math.Sqrt(2) / 2;
            double Sb, Asq;
            double a1, a2, a3, b2, b0;
            Sb = A;
            // Recomputes the dB value from the linear gain, which returns the clamped value up to
            // rounding.
            filtGainDb = 20 * Math.Log10(Sb);
            // Inside ±6 dB Asq is √Sb, which makes alpha equal Sb^(−1/4) and g equal Sb^(1/4);
            // outside it Asq is Sb divided or multiplied by √2 for boosts or cuts.
            if (filtGainDb > -6 && filtGainDb < 6)
                Asq = Math.Sqrt(Sb);
            else if (Sb > 1)
                Asq = Sb / Math.Sqrt(2);
            else
                Asq = Sb * Math.Sqrt(2);
            // For 12 dB: Asq ≈ 2.815, Asq² ≈ 7.924, Sb² ≈ 15.85, so alpha = (6.924/7.924)^0.25 ≈
            // 0.967.
            double alpha = Math.Pow((Math.Pow(Asq, 2) - 1) / (Math.Pow(Sb, 2) - Math.Pow(Asq, 2)), 0.25);

            // g ≈ √3.981 × 0.967 ≈ 1.929 for the 12 dB example.
            double g = Math.Sqrt(Sb) * alpha;
            // wc is 0 when fc is exactly fs/4; fc 1000 at fs 48000 gives tan(−0.720) ≈ −0.877.
            double wc = Math.Tan(Math.PI * (fltFilterFreq / arrSamplingFrequency[SampleRateIndex] - 0.25));

            // All five expressions share the same denominator, built from alpha, Q and wc; the
            // numerators use g in place of alpha for the values stored in B.
            b0 = (Math.Pow(g, 2) * Math.Pow(wc, 2) + 2 * Q * g - 2 * Math.Pow(g, 2) * wc + 1 - 2 * Q * g*Math.Pow(wc, 2) + Math.Pow(wc, 2) + Math.Pow(g, 2) + 2 * wc) / (1 + Math.Pow(alpha, 2) + 2 * Q * alpha - 2 * Q * alpha *Math.Pow(wc, 2) + Math.Pow(alpha, 2) * Math.Pow(wc, 2) - 2 * Math.Pow(alpha, 2) * wc + Math.Pow(wc, 2) + 2 * wc);
            b2 = (2 - 2 * Math.Pow(g, 2) * Math.Pow(wc, 2) + 4 * Math.Pow(g, 2) * wc + 4 * wc - 2 * Math.Pow(g, 2) + 2 * Math.Pow(wc, 2)) / (1 + Math.Pow(alpha, 2) + 2 * Q * alpha - 2 * Q * alpha *Math.Pow(wc, 2) + Math.Pow(alpha, 2) * Math.Pow(wc, 2) - 2 * Math.Pow(alpha, 2) * wc + Math.Pow(wc, 2) + 2 * wc);
            a1 = (1 + 2 * Q * g*Math.Pow(wc, 2) - 2 * Q * g + 2 * wc + Math.Pow(wc, 2) + Math.Pow(g, 2) - 2 * Math.Pow(g, 2) * wc + Math.Pow(g, 2) * Math.Pow(wc, 2)) / (1 + Math.Pow(alpha, 2) + 2 * Q * alpha - 2 * Q * alpha *Math.Pow(wc, 2) + Math.Pow(alpha, 2) * Math.Pow(wc, 2) - 2 * Math.Pow(alpha, 2) * wc + Math.Pow(wc, 2) + 2 * wc);
            a2 = (2 - 2 * Math.Pow(alpha, 2) * Math.Pow(wc, 2) + 4 * Math.Pow(alpha, 2)*wc + 2 * Math.Pow(wc, 2) - 2 * Math.Pow(alpha, 2) + 4 * wc) / (1 + Math.Pow(alpha, 2) + 2 * Q * alpha - 2 * Q * alpha*Math.Pow(wc, 2) + Math.Pow(alpha, 2) * Math.Pow(wc, 2) - 2 * Math.Pow(alpha, 2) * wc + Math.Pow(wc, 2) + 2 * wc);
            a3 = (1 - 2 * Math.Pow(alpha, 2) * wc + 2 * wc + Math.Pow(alpha, 2) - 2 * Q * alpha + Math.Pow(wc, 2) + Math.Pow(alpha, 2) * Math.Pow(wc, 2) + 2 * Q * alpha * Math.Pow(wc, 2)) / (1 + Math.Pow(alpha, 2) + 2 * Q * alpha - 2 * Q * alpha * Math.Pow(wc, 2) + Math.Pow(alpha, 2) * Math.Pow(wc, 2) - 2 * Math.Pow(alpha, 2) * wc + Math.Pow(wc, 2) + 2 * wc);

            // Stored by slot, not by name: b0, b2 and a1 fill B slots 0 to 2.
            arrFilterCoefficientsB[filterNum, SampleRateIndex, 0] = b0;
            arrFilterCoefficientsB[filterNum, SampleRateIndex, 1] = b2;
            arrFilterCoefficientsB[filterNum, SampleRateIndex, 2] = a1;
            // A0 is 1, and a2 and a3 are stored negated in A slots 1 and 2.
            arrFilterCoefficientsA[filterNum, SampleRateIndex, 0] = 1;
            arrFilterCoefficientsA[filterNum, SampleRateIndex, 1] = -a2;
            arrFilterCoefficientsA[filterNum, SampleRateIndex, 2] = -a3;
        }
    }
}
