/*
 * Builds the starting series for three charts: chartControl1 and chartControl2 use spline series
 * and chartControl3 uses line series. Each chart gets one red main series. When more than one
 * filter is configured, each chart also gets one hidden, colored series per filter. Every series
 * gets the same x positions: 1, then 2^1.1, 2^1.2 and so on, with every y set to 0. The point
 * count comes from dblCurrentSampleFrequency divided by 128 or 256, chosen by intCurrentRateIndex.
 * On each chart the main series sits at Series[0] and filter Index at Series[Index+1]. The filter
 * series are also kept in DisplayFrequencySeries, DisplayLinearFrequencySeries and
 * DisplayPhaseSeries, so they stay reachable by filter index after the method returns.
 * chartControl3 also gets mouse handlers and a hand-built x axis labelled in thousands with a K
 * suffix. At the end, the two checked list boxes are set to toggle on one click.
 */
namespace BiQuad
{
	#region Using Directives

	using System;
	using System.Drawing;
	using System.Resources;
	using System.Windows.Forms;

	using Syncfusion.Windows.Forms.Chart;

	#endregion

	#region Class BiQuadSCSMainForm
	public partial class BiQuadSCSMainForm : System.Windows.Forms.Form
	{
		#region Private Methods
		/// <summary>
		/// Method to initialize graph data
		/// </summary>
		private void InitializeChartData()
		{
			// Initializing the models for the three subplots
			chartControl1.Indexed = false;
			// The three mouse handlers go only on chartControl3, the chart given the custom x axis
			// further down. Each += adds a new subscription, so if this method ran a second time
			// every mouse event would reach each handler twice.
			this.chartControl3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.chartControl3_MouseDown);
			this.chartControl3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chartControl3_MouseUp);
			this.chartControl3.MouseMove += new System.Windows.Forms.MouseEventHandler(this.chartControl3_MouseMove);
			
			// With Indexed off, points are placed at their x values rather than at their position
			// in the series. The power-of-two x values and the custom axis labels below, which are
			// placed by value, depend on this.
			chartControl3.Indexed = false;

			// linesAdded counts the points added after the first one. It starts at 1 because every
			// series here begins with the point (1,0), added by hand before its loop, and each
			// later loop resets it to 1 for the same reason.
			int linesAdded = 1; 
			// newPower is the base-2 exponent of the next x value. It starts at 1 and grows by 0.1
			// per point. Repeatedly adding 0.1 in binary floating point is not exact, so later
			// exponents can differ very slightly from 1.1, 1.2 and so on.
			double newPower=0.0; 
			int numOfLines = 0;
			string strLabelValue;
			double xValue;
			double value = 0;
			// Rate index 0 uses 128 as the divisor and every other index uses 256, so for the same
			// sample frequency index 0 gets about twice as many points.
			if (intCurrentRateIndex == 0)
			{
				numOfLines = 128;
			}
			else
			{
				numOfLines = 256;
			}
			// Logarithmic Plot
			newPower = 1;
			// The main logarithmic series is created from chartControl1's model and filled with
			// points before it is added to the chart at the end of this block. Because it is added
			// first, it ends up at Series[0], which the styling lines below address directly.
			series1 = chartControl1.Model.NewSeries("LograrithmicFrequencyResponse");
			series1.Points.Add(1,0);

			// The bound casts dblCurrentSampleFrequency to int before dividing, so integer
			// division drops the fraction. At 44100 with divisor 256, 44100/256 = 172: the loop
			// adds 171 points, giving 172 in all, the last at 2^18.1. At 8000 with divisor 128 the
			// bound is 62 and the last point is at 2^7.1. If the quotient is 1 or less, the loop
			// adds nothing and only (1,0) remains.
			for (; linesAdded < (int)dblCurrentSampleFrequency/ numOfLines;)
			{
				// newPower is raised before Pow is called, so the first generated x is 2^1.1 ≈
				// 2.14 rather than 2^1 = 2, which would nearly duplicate the hand-added point at
				// 1.
				newPower = newPower + 0.1;
				// Each step multiplies x by 2^0.1 ≈ 1.072, so the points are evenly spaced on a
				// base-2 logarithmic scale and crowd together only when shown on a linear axis.
				value = System.Math.Pow(2, newPower);
				// Every y is 0 here; this method fixes only the x positions and the number of
				// points in each series.
				series1.Points.Add(value, 0);
				linesAdded++;
			}	
			// Type and Text are set after the points are filled. Text copies the series name,
			// spelled LograrithmicFrequencyResponse exactly as in the NewSeries call.
			series1.Type = ChartSeriesType.Spline;
			series1.Text = series1.Name;
			chartControl1.Series.Add(series1);
			// Series[0] is series1 because it was the first series added to chartControl1. Both
			// ends of the vertical gradient are red, so the fill is a uniform red.
			this.chartControl1.Series[0].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Red, Color.Red);
			chartControl1.PrimaryXAxis.DrawGrid = false;
			this.chartControl1.Series[0].Style.Border.Width = 4;
			chartControl1.ShowLegend = false;
			// The format "0.#" shows y labels with at most one decimal place: 3 shows as 3, 2.5 as
			// 2.5 and 2.56 as 2.6.
			chartControl1.PrimaryYAxis.Format = "0.#";
			// Two minor ticks are drawn inside each major y interval, each with a size of 2 by 1.
			// chartControl3 gets the same settings further down.
			chartControl1.PrimaryYAxis.SmallTicksPerInterval = 2;
			chartControl1.PrimaryYAxis.SmallTickSize = new System.Drawing.Size(2, 1);	
			// Filter series are built only when more than one filter is configured. With one
			// filter or none, chartControl1 holds only series1. The linear and phase charts below
			// use the same gate, so all three charts get filter series under the same condition.
			if (intNoOfFilters > 1)
			{
				newPower = 1;
				
				// A new ChartSeriesCollection on chartControl1's model replaces whatever
				// DisplayFrequencySeries held before. It keeps the filter series apart from
				// series1, so filter Index is DisplayFrequencySeries[Index] here but
				// Series[Index+1] on the chart.
				this.DisplayFrequencySeries = new Syncfusion.Windows.Forms.Chart.ChartSeriesCollection( chartControl1.Model);
				// Logarithmic Plot
				for( int Index = 0 ; Index < intNoOfFilters ; Index++)
				{
					// Index is zero-based, so the names run filter1, filter2 and so on. The same
					// string later becomes the series Text.
					string toPlot = "filter" + (Index + 1).ToString();
					// Create series
					Syncfusion.Windows.Forms.Chart.ChartSeries series = chartControl1.Model.NewSeries( toPlot ,Syncfusion.Windows.Forms.Chart.ChartSeriesType.Spline );
					
					// If adding the series or its first point throws, the message is shown and
					// break stops building any further filters. The series that failed is never
					// added to chartControl1, but filters added in earlier passes stay on the
					// chart.
					try
					{
						this.DisplayFrequencySeries.Add( series );
						// Each filter series starts at (1,0), like series1, so point k has the
						// same x in every series on this chart.
						this.DisplayFrequencySeries[Index].Points.Add(1,0);
					}
					catch(Exception ee)
					{
						MessageBox.Show(ee.Message);
						break;
					}
					// newPower is reset for each filter, so every filter's points lie on the same
					// x positions as the main curve, from 2^1.1 on.
					newPower = 1;
					// linesAdded is reset in the loop header so each filter series gets exactly as
					// many points as series1, using the same bound.
					for (linesAdded = 1; linesAdded < (int)dblCurrentSampleFrequency/ numOfLines;)
					{
						newPower = newPower + 0.1;
						value = System.Math.Pow(2, newPower);
						DisplayFrequencySeries[Index].Points.Add(value, 0);
						linesAdded++;
					}	
					// The series held in DisplayFrequencySeries[Index] is added to the chart here.
					// series1 already occupies index 0, so this filter lands at Series[Index+1],
					// which the next line and the switch below rely on.
					chartControl1.Series.Add(this.DisplayFrequencySeries[Index]);
					// The border width is set through the chart index Index+1, not Index, because
					// chart index 0 belongs to series1.
					chartControl1.Series[Index+1].Style.Border.Width = 4;
					this.DisplayFrequencySeries[Index].Text = toPlot;
				}
				// For n filters, the matching case colors Series[1] through Series[n] and hides
				// them all, so after setup only the red main series shows. The color order is
				// fixed: blue, green, yellow, pink, violet, MediumOrchid, brown, SeaGreen,
				// PaleGreen, LimeGreen, and case n uses the first n of these. A count above 10
				// matches no case, and those filter series keep the style and visibility they had
				// when created.
				switch(intNoOfFilters)
				{
					case 1:
						chartControl1.Series[1].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Blue, Color.Blue);
						chartControl1.Series[1].Visible = false;
						break;
					// With two filters the chart holds series1 at 0 and filter1 and filter2 at 1
					// and 2, so this case touches exactly those two indices.
					case 2:
						chartControl1.Series[1].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Blue, Color.Blue);
						chartControl1.Series[2].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Green, Color.Green);
						chartControl1.Series[1].Visible = false;
						chartControl1.Series[2].Visible = false;
						break;
					case 3:
						chartControl1.Series[1].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Blue, Color.Blue);
						chartControl1.Series[2].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Green, Color.Green);
						chartControl1.Series[3].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Yellow, Color.Yellow);
						chartControl1.Series[1].Visible = false;
						chartControl1.Series[2].Visible = false;
						chartControl1.Series[3].Visible = false;
						break;
					case 4:
						chartControl1.Series[1].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Blue, Color.Blue);
						chartControl1.Series[2].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Green, Color.Green);
						chartControl1.Series[3].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Yellow, Color.Yellow);
						chartControl1.Series[4].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Pink, Color.Pink);
						chartControl1.Series[1].Visible = false;
						chartControl1.Series[2].Visible = false;
						chartControl1.Series[3].Visible = false;
						chartControl1.Series[4].Visible = false;
						break;
					// With five filters, Series[1] to Series[5] hold filter1 to filter5. Series[5]
					// gets violet, the fifth color in the order, and all five are hidden.
					case 5:
						chartControl1.Series[1].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Blue, Color.Blue);
						chartControl1.Series[2].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Green, Color.Green);
						chartControl1.Series[3].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Yellow, Color.Yellow);
						chartControl1.Series[4].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Pink, Color.Pink);
						chartControl1.Series[5].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Violet, Color.Violet);
						chartControl1.Series[1].Visible = false;
						chartControl1.Series[2].Visible = false;
						chartControl1.Series[3].Visible = false;
						chartControl1.Series[4].Visible = false;
						chartControl1.Series[5].Visible = false;
						break;
					case 6:
						chartControl1.Series[1].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Blue, Color.Blue);
						chartControl1.Series[2].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Green, Color.Green);
						chartControl1.Series[3].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Yellow, Color.Yellow);
						chartControl1.Series[4].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Pink, Color.Pink);
						chartControl1.Series[5].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Violet, Color.Violet);
						chartControl1.Series[6].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.MediumOrchid, Color.MediumOrchid);
						chartControl1.Series[1].Visible = false;
						chartControl1.Series[2].Visible = false;
						chartControl1.Series[3].Visible = false;
						chartControl1.Series[4].Visible = false;
						chartControl1.Series[5].Visible = false;
						chartControl1.Series[6].Visible = false;
						break;
					// With seven filters, brown is added for Series[7]. The first six colors are
					// the same as in the six-filter case, so a filter keeps its color whatever the
					// count.
					case 7:
						chartControl1.Series[1].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Blue, Color.Blue);
						chartControl1.Series[2].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Green, Color.Green);
						chartControl1.Series[3].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Yellow, Color.Yellow);
						chartControl1.Series[4].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Pink, Color.Pink);
						chartControl1.Series[5].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Violet, Color.Violet);
						chartControl1.Series[6].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.MediumOrchid, Color.MediumOrchid);
						chartControl1.Series[7].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Brown, Color.Brown);
						chartControl1.Series[1].Visible = false;
						chartControl1.Series[2].Visible = false;
						chartControl1.Series[3].Visible = false;
						chartControl1.Series[4].Visible = false;
						chartControl1.Series[5].Visible = false;
						chartControl1.Series[6].Visible = false;
						chartControl1.Series[7].Visible = false;
						break;
					case 8:
						chartControl1.Series[1].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Blue, Color.Blue);
						chartControl1.Series[2].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Green, Color.Green);
						chartControl1.Series[3].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Yellow, Color.Yellow);
						chartControl1.Series[4].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Pink, Color.Pink);
						chartControl1.Series[5].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Violet, Color.Violet);
						chartControl1.Series[6].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.MediumOrchid, Color.MediumOrchid);
						chartControl1.Series[7].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Brown, Color.Brown);
						chartControl1.Series[8].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.SeaGreen, Color.SeaGreen);
						chartControl1.Series[1].Visible = false;
						chartControl1.Series[2].Visible = false;
						chartControl1.Series[3].Visible = false;
						chartControl1.Series[4].Visible = false;
						chartControl1.Series[5].Visible = false;
						chartControl1.Series[6].Visible = false;
						chartControl1.Series[7].Visible = false;
						chartControl1.Series[8].Visible = false;
						break;
					case 9:
						chartControl1.Series[1].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Blue, Color.Blue);
						chartControl1.Series[2].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Green, Color.Green);
						chartControl1.Series[3].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Yellow, Color.Yellow);
						chartControl1.Series[4].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Pink, Color.Pink);
						chartControl1.Series[5].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Violet, Color.Violet);
						chartControl1.Series[6].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.MediumOrchid, Color.MediumOrchid);
						chartControl1.Series[7].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Brown, Color.Brown);
						chartControl1.Series[8].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.SeaGreen, Color.SeaGreen);
						chartControl1.Series[9].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.PaleGreen, Color.PaleGreen);
						chartControl1.Series[1].Visible = false;
						chartControl1.Series[2].Visible = false;
						chartControl1.Series[3].Visible = false;
						chartControl1.Series[4].Visible = false;
						chartControl1.Series[5].Visible = false;
						chartControl1.Series[6].Visible = false;
						chartControl1.Series[7].Visible = false;
						chartControl1.Series[8].Visible = false;
						chartControl1.Series[9].Visible = false;
						break;
					// Ten filters is the largest count given colors. Series[10] holds filter10 and
					// gets LimeGreen, the last color in the order.
					case 10:
						chartControl1.Series[1].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Blue, Color.Blue);
						chartControl1.Series[2].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Green, Color.Green);
						chartControl1.Series[3].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Yellow, Color.Yellow);
						chartControl1.Series[4].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Pink, Color.Pink);
						chartControl1.Series[5].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Violet, Color.Violet);
						chartControl1.Series[6].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.MediumOrchid, Color.MediumOrchid);
						chartControl1.Series[7].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Brown, Color.Brown);
						chartControl1.Series[8].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.SeaGreen, Color.SeaGreen);
						chartControl1.Series[9].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.PaleGreen, Color.PaleGreen);
						chartControl1.Series[10].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.LimeGreen, Color.LimeGreen);
						chartControl1.Series[1].Visible = false;
						chartControl1.Series[2].Visible = false;
						chartControl1.Series[3].Visible = false;
						chartControl1.Series[4].Visible = false;
						chartControl1.Series[5].Visible = false;
						chartControl1.Series[6].Visible = false;
						chartControl1.Series[7].Visible = false;
						chartControl1.Series[8].Visible = false;
						chartControl1.Series[9].Visible = false;
						chartControl1.Series[10].Visible = false;
						break;
				}
			}
			
			// The linear chart's main series is built from chartControl3's model with the same
			// first point and the same stepped power-of-two x values as series1. It is drawn as
			// straight line segments rather than a spline.
			series2 = chartControl3.Model.NewSeries("LinearFrequencyResponse");
			series2.Type = Syncfusion.Windows.Forms.Chart.ChartSeriesType.Line;
			series2.Text = series2.Name;
			series2.Points.Add(1,0);
			newPower = 1;
			// Linear Plot
			for (linesAdded = 1; linesAdded < (int)dblCurrentSampleFrequency/numOfLines;)
			{
				newPower = newPower + 0.1;
				value = System.Math.Pow(2, newPower);
				series2.Points.Add(value, 0);
				linesAdded++;
			}
			
			// The x axis ends 2000 above half the sample frequency, after rounding. At 44100 this
			// is Round(22050) + 2000 = 24050. Math.Round rounds an exact .5 to the nearest even
			// number, so 22050.5 would become 22050.
			chartControl3.PrimaryXAxis.Range.Max = System.Math.Round(dblCurrentSampleFrequency/2)  + 2000;
			// Only rate indices 3, 4, and 5 or above set the tick interval. Lower indices keep
			// whatever interval the axis already had, and the label count computed below then
			// depends on that value.
			if (intCurrentRateIndex == 3)
			{
				chartControl3.PrimaryXAxis.Range.Interval = 4000;
			}
			else if (intCurrentRateIndex == 4)
			{
				// An interval of 4100 puts labels at 0, 4.1K, 8.2K and so on, because each label's
				// text is n times the interval divided by 1000.
				chartControl3.PrimaryXAxis.Range.Interval = 4100;
			}
			else if (intCurrentRateIndex >= 5)
			{
				// For example, a sample frequency of 96000 with this interval gives Max = 48000 +
				// 2000 = 50000 and 50000/8000 = 6.25, which truncates to 6, so labels run from 0
				// to 48K.
				chartControl3.PrimaryXAxis.Range.Interval = 8000;			
			}
			chartControl3.PrimaryYAxis.Format = "0.#";
			chartControl3.ShowLegend = false;
			
			// The y-axis ticks on chartControl3 match chartControl1's: two minor ticks per
			// interval, each of size 2 by 1.
			chartControl3.PrimaryYAxis.SmallTicksPerInterval = 2;	
			chartControl3.PrimaryYAxis.SmallTickSize = new System.Drawing.Size(2, 1);
			// series2 is added after the axis setup but before any filter series, which keeps it
			// at Series[0] on chartControl3.
			chartControl3.Series.Add(series2);

			this.chartControl3.Series[0].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Red, Color.Red);
			this.chartControl3.Series[0].Style.Border.Width = 4;
			chartControl3.Palette = ChartColorPalette.Custom;
			// In UserMode the axis draws the labels in PrimaryXAxis.Labels instead of its
			// automatic numeric labels. Clearing the list first removes labels left from any
			// earlier setup before the loop adds the new ones.
			chartControl3.PrimaryXAxis.TickLabelsDrawingMode = ChartAxisTickLabelDrawingMode.UserMode;
			chartControl3.PrimaryXAxis.Labels.Clear();
			// counter is the number of whole intervals that fit in Range.Max, truncated. For
			// 24050/4000 = 6.01 it is 6, and because the loop includes n = counter, it adds 7
			// labels, 0 through 24K. When Max is not a multiple of the interval, the last label
			// falls short of the axis end.
			int counter = (int)(chartControl3.PrimaryXAxis.Range.Max / chartControl3.PrimaryXAxis.Range.Interval) ;
			
			for (int n =0 ; n <= counter; n++)
			{
				// The interval is cast to int before use, so any fractional part of it is lost in
				// both the label text and the label position.
				xValue = (int)chartControl3.PrimaryXAxis.Range.Interval;
				value = xValue * n;
				// Dividing by 1000 affects only the text, while value keeps the full number and
				// becomes the label's position. For example, n = 3 with interval 4000 gives the
				// text 12K placed at 12000.
				xValue = value/1000;			
				strLabelValue = xValue.ToString();
				// The first label, at 0, is shown as a plain 0 without the K suffix.
				if (n != 0)
				{
					strLabelValue = strLabelValue + "K";
				}
				// Each label is drawn as white verdana text at size 10, placed at value on the
				// axis. A new Font object is created for every label.
				chartControl3.PrimaryXAxis.Labels.Add(new Syncfusion.Windows.Forms.Chart.ChartAxisLabel(strLabelValue, Color.White, new Font("verdana", 10), value, "", ChartValueType.Custom));
			}
		
			// The same gate and build pattern as on chartControl1 runs here on chartControl3,
			// using Line series and filling DisplayLinearFrequencySeries.
			if (intNoOfFilters > 1)
			{
				newPower = 1;
				
				// The new collection is tied to chartControl3's model. Filter Index is
				// DisplayLinearFrequencySeries[Index] here and Series[Index+1] on the chart.
				this.DisplayLinearFrequencySeries = new Syncfusion.Windows.Forms.Chart.ChartSeriesCollection( chartControl3.Model);
				// Linear Plot
				for( int Index = 0 ; Index < intNoOfFilters ; Index++)
				{
					string toPlot = "filter" + (Index + 1).ToString();
					// Create series

					Syncfusion.Windows.Forms.Chart.ChartSeries series = chartControl3.Model.NewSeries( toPlot ,Syncfusion.Windows.Forms.Chart.ChartSeriesType.Line );
					
					// On failure the message box appears and no further linear filter series are
					// built. This is independent of chartControl1, which may already hold all of
					// its filter series.
					try
					{
						this.DisplayLinearFrequencySeries.Add( series );
						this.DisplayLinearFrequencySeries[Index].Points.Add(1,0);
					}
					catch(Exception ee)
					{
						MessageBox.Show(ee.Message);
						break;
					}
					// Here too newPower is reset for each filter, so every filter series on the
					// linear chart lies on the x positions of the main curve.
					newPower = 1;
					// Resetting linesAdded gives each linear filter series the same point count as
					// series2.
					for (linesAdded = 1; linesAdded < (int)dblCurrentSampleFrequency/numOfLines;)
					{
						newPower = newPower + 0.1;
						value = System.Math.Pow(2, newPower);
						DisplayLinearFrequencySeries[Index].Points.Add(value, 0);
						linesAdded++;
					}
					// series2 is chartControl3's Series[0], so this filter lands at
					// Series[Index+1], the index used for its border width and in the switch
					// below.
					chartControl3.Series.Add(this.DisplayLinearFrequencySeries[Index]);
					
					chartControl3.Series[Index+1].Style.Border.Width = 4;
					this.DisplayLinearFrequencySeries[Index].Text = toPlot;
				}
				// The same color order and hiding as on chartControl1 are used, so filter n has
				// the same color on both charts and starts hidden.
				switch(intNoOfFilters)
				{
					case 1:
						chartControl3.Series[1].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Blue, Color.Blue);
						chartControl3.Series[1].Visible = false;
						break;
					// With two filters, filter1 is blue and filter2 is green, matching their
					// colors on chartControl1.
					case 2:
						chartControl3.Series[1].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Blue, Color.Blue);
						chartControl3.Series[2].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Green, Color.Green);
						chartControl3.Series[1].Visible = false;
						chartControl3.Series[2].Visible = false;
						break;
					case 3:
						chartControl3.Series[1].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Blue, Color.Blue);
						chartControl3.Series[2].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Green, Color.Green);
						chartControl3.Series[3].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Yellow, Color.Yellow);
						chartControl3.Series[1].Visible = false;
						chartControl3.Series[2].Visible = false;
						chartControl3.Series[3].Visible = false;
						break;
					case 4:
						chartControl3.Series[1].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Blue, Color.Blue);
						chartControl3.Series[2].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Green, Color.Green);
						chartControl3.Series[3].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Yellow, Color.Yellow);
						chartControl3.Series[4].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Pink, Color.Pink);
						chartControl3.Series[1].Visible = false;
						chartControl3.Series[2].Visible = false;
						chartControl3.Series[3].Visible = false;
						chartControl3.Series[4].Visible = false;
						break;
					// With five filters, violet marks Series[5], as on the logarithmic chart.
					case 5:
						chartControl3.Series[1].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Blue, Color.Blue);
						chartControl3.Series[2].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Green, Color.Green);
						chartControl3.Series[3].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Yellow, Color.Yellow);
						chartControl3.Series[4].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Pink, Color.Pink);
						chartControl3.Series[5].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Violet, Color.Violet);
						chartControl3.Series[1].Visible = false;
						chartControl3.Series[2].Visible = false;
						chartControl3.Series[3].Visible = false;
						chartControl3.Series[4].Visible = false;
						chartControl3.Series[5].Visible = false;
						break;
					case 6:
						chartControl3.Series[1].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Blue, Color.Blue);
						chartControl3.Series[2].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Green, Color.Green);
						chartControl3.Series[3].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Yellow, Color.Yellow);
						chartControl3.Series[4].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Pink, Color.Pink);
						chartControl3.Series[5].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Violet, Color.Violet);
						chartControl3.Series[6].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.MediumOrchid, Color.MediumOrchid);
						chartControl3.Series[1].Visible = false;
						chartControl3.Series[2].Visible = false;
						chartControl3.Series[3].Visible = false;
						chartControl3.Series[4].Visible = false;
						chartControl3.Series[5].Visible = false;
						chartControl3.Series[6].Visible = false;
						break;
					// With seven filters, brown is added for Series[7], and the earlier six colors
					// stay the same as in smaller counts.
					case 7:
						chartControl3.Series[1].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Blue, Color.Blue);
						chartControl3.Series[2].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Green, Color.Green);
						chartControl3.Series[3].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Yellow, Color.Yellow);
						chartControl3.Series[4].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Pink, Color.Pink);
						chartControl3.Series[5].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Violet, Color.Violet);
						chartControl3.Series[6].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.MediumOrchid, Color.MediumOrchid);
						chartControl3.Series[7].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Brown, Color.Brown);
						chartControl3.Series[1].Visible = false;
						chartControl3.Series[2].Visible = false;
						chartControl3.Series[3].Visible = false;
						chartControl3.Series[4].Visible = false;
						chartControl3.Series[5].Visible = false;
						chartControl3.Series[6].Visible = false;
						chartControl3.Series[7].Visible = false;
						break;
					case 8:
						chartControl3.Series[1].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Blue, Color.Blue);
						chartControl3.Series[2].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Green, Color.Green);
						chartControl3.Series[3].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Yellow, Color.Yellow);
						chartControl3.Series[4].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Pink, Color.Pink);
						chartControl3.Series[5].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Violet, Color.Violet);
						chartControl3.Series[6].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.MediumOrchid, Color.MediumOrchid);
						chartControl3.Series[7].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Brown, Color.Brown);
						chartControl3.Series[8].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.SeaGreen, Color.SeaGreen);
						chartControl3.Series[1].Visible = false;
						chartControl3.Series[2].Visible = false;
						chartControl3.Series[3].Visible = false;
						chartControl3.Series[4].Visible = false;
						chartControl3.Series[5].Visible = false;
						chartControl3.Series[6].Visible = false;
						chartControl3.Series[7].Visible = false;
						chartControl3.Series[8].Visible = false;
						break;
					case 9:
						chartControl3.Series[1].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Blue, Color.Blue);
						chartControl3.Series[2].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Green, Color.Green);
						chartControl3.Series[3].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Yellow, Color.Yellow);
						chartControl3.Series[4].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Pink, Color.Pink);
						chartControl3.Series[5].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Violet, Color.Violet);
						chartControl3.Series[6].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.MediumOrchid, Color.MediumOrchid);
						chartControl3.Series[7].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Brown, Color.Brown);
						chartControl3.Series[8].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.SeaGreen, Color.SeaGreen);
						chartControl3.Series[9].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.PaleGreen, Color.PaleGreen);
						chartControl3.Series[1].Visible = false;
						chartControl3.Series[2].Visible = false;
						chartControl3.Series[3].Visible = false;
						chartControl3.Series[4].Visible = false;
						chartControl3.Series[5].Visible = false;
						chartControl3.Series[6].Visible = false;
						chartControl3.Series[7].Visible = false;
						chartControl3.Series[8].Visible = false;
						chartControl3.Series[9].Visible = false;
						break;
					// With ten filters, LimeGreen marks Series[10]. This is the last case; a
					// larger count matches none.
					case 10:
						chartControl3.Series[1].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Blue, Color.Blue);
						chartControl3.Series[2].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Green, Color.Green);
						chartControl3.Series[3].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Yellow, Color.Yellow);
						chartControl3.Series[4].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Pink, Color.Pink);
						chartControl3.Series[5].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Violet, Color.Violet);
						chartControl3.Series[6].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.MediumOrchid, Color.MediumOrchid);
						chartControl3.Series[7].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Brown, Color.Brown);
						chartControl3.Series[8].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.SeaGreen, Color.SeaGreen);
						chartControl3.Series[9].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.PaleGreen, Color.PaleGreen);
						chartControl3.Series[10].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.LimeGreen, Color.LimeGreen);
						chartControl3.Series[1].Visible = false;
						chartControl3.Series[2].Visible = false;
						chartControl3.Series[3].Visible = false;
						chartControl3.Series[4].Visible = false;
						chartControl3.Series[5].Visible = false;
						chartControl3.Series[6].Visible = false;
						chartControl3.Series[7].Visible = false;
						chartControl3.Series[8].Visible = false;
						chartControl3.Series[9].Visible = false;
						chartControl3.Series[10].Visible = false;
						break;
				}
			}
			// pahse plot subplot
			
			newPower = 1;
			// The phase chart's main series uses the same x positions again. This loop increments
			// linesAdded in its header rather than its body, which gives the same point count as
			// the other loops.
			series3 = chartControl2.Model.NewSeries("LograrithmicPhaseResponse");
			series3.Points.Add(1,0);
			for (linesAdded = 1; linesAdded < (int)dblCurrentSampleFrequency/numOfLines; linesAdded++)
			{
				newPower = newPower + 0.1;
				value = System.Math.Pow(2, newPower);
				series3.Points.Add(value, 0);
			}
			series3.Type = ChartSeriesType.Spline;
			
			// Vertical grid lines along x are turned off here, as on chartControl1.
			// chartControl3's DrawGrid is not changed in this method.
			chartControl2.PrimaryXAxis.DrawGrid = false;
			chartControl2.Series.Add(series3);

			// series3 is the first series added to chartControl2, so it is Series[0] and gets the
			// solid red fill and a border width of 4.
			this.chartControl2.Series[0].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Red, Color.Red);
			this.chartControl2.Series[0].Style.Border.Width = 4;
			chartControl2.Palette = ChartColorPalette.Custom;
			// The custom palette holds a single color built from ARGB (185, 255, 0, 0): red at
			// alpha 185 out of 255.
			chartControl2.Model.ColorModel.CustomColors = new System.Drawing.Color[]{Color.FromArgb(185,255,0,0)};
			chartControl2.ShowLegend = false;
			chartControl2.Palette = ChartColorPalette.Custom;
			// The y labels use the same one-decimal format as the other two charts. No small tick
			// size is set on this chart.
			chartControl2.PrimaryYAxis.Format = "0.#";
			chartControl2.PrimaryYAxis.SmallTicksPerInterval = 2;
			// As on the other two charts, phase filter series exist only when more than one filter
			// is configured.
			if (intNoOfFilters > 1)
			{
				newPower = 1;
				// DisplayPhaseSeries is rebuilt on chartControl2's model. Filter Index is
				// DisplayPhaseSeries[Index] here and chartControl2.Series[Index+1] on the chart.
				this.DisplayPhaseSeries = new Syncfusion.Windows.Forms.Chart.ChartSeriesCollection( chartControl2.Model);
				// Phase Plot
				for( int Index = 0 ; Index < intNoOfFilters ; Index++)
				{
					string toPlot = "filter" + (Index + 1).ToString();
					// Create series
					Syncfusion.Windows.Forms.Chart.ChartSeries series = chartControl2.Model.NewSeries( toPlot ,Syncfusion.Windows.Forms.Chart.ChartSeriesType.Spline );
					
					// A failure here stops only the phase chart's filter series. Filters already
					// built on the other two charts remain.
					try
					{
						this.DisplayPhaseSeries.Add( series );
						this.DisplayPhaseSeries[Index].Points.Add(1,0);
					}
					catch(Exception ee)
					{
						MessageBox.Show(ee.Message);
						break;
					}
					// On the phase chart, newPower is also reset for each filter, so each filter
					// series lies on the x positions of the main phase curve.
					newPower = 1;
					for (linesAdded = 1; linesAdded < (int)dblCurrentSampleFrequency/ numOfLines;)
					{
						newPower = newPower + 0.1;
						value = System.Math.Pow(2, newPower);
						DisplayPhaseSeries[Index].Points.Add(value, 0);
						linesAdded++;
					}					chartControl2.Series.Add(this.DisplayPhaseSeries[Index]);
					chartControl2.Series[Index+1].Style.Border.Width = 4;
					this.DisplayPhaseSeries[Index].Text = toPlot;
				}
				// Colors are assigned by index just as on the other two charts, so a given filter
				// looks the same in all three, and every phase filter series starts hidden.
				switch(intNoOfFilters)
				{
					case 1:
						chartControl2.Series[1].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Blue, Color.Blue);
						chartControl2.Series[1].Visible = false;
						break;
					// With two filters, Series[1] and Series[2] on the phase chart get blue and
					// green.
					case 2:
						chartControl2.Series[1].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Blue, Color.Blue);
						chartControl2.Series[2].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Green, Color.Green);
						chartControl2.Series[1].Visible = false;
						chartControl2.Series[2].Visible = false;
						break;
					case 3:
						chartControl2.Series[1].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Blue, Color.Blue);
						chartControl2.Series[2].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Green, Color.Green);
						chartControl2.Series[3].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Yellow, Color.Yellow);
						chartControl2.Series[1].Visible = false;
						chartControl2.Series[2].Visible = false;
						chartControl2.Series[3].Visible = false;
						break;
					case 4:
						chartControl2.Series[1].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Blue, Color.Blue);
						chartControl2.Series[2].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Green, Color.Green);
						chartControl2.Series[3].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Yellow, Color.Yellow);
						chartControl2.Series[4].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Pink, Color.Pink);
						chartControl2.Series[1].Visible = false;
						chartControl2.Series[2].Visible = false;
						chartControl2.Series[3].Visible = false;
						chartControl2.Series[4].Visible = false;
						break;
					// With five filters, the phase chart's Series[5] is violet, in step with the
					// other charts.
					case 5:
						chartControl2.Series[1].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Blue, Color.Blue);
						chartControl2.Series[2].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Green, Color.Green);
						chartControl2.Series[3].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Yellow, Color.Yellow);
						chartControl2.Series[4].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Pink, Color.Pink);
						chartControl2.Series[5].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Violet, Color.Violet);
						chartControl2.Series[1].Visible = false;
						chartControl2.Series[2].Visible = false;
						chartControl2.Series[3].Visible = false;
						chartControl2.Series[4].Visible = false;
						chartControl2.Series[5].Visible = false;
						break;
					case 6:
						chartControl2.Series[1].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Blue, Color.Blue);
						chartControl2.Series[2].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Green, Color.Green);
						chartControl2.Series[3].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Yellow, Color.Yellow);
						chartControl2.Series[4].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Pink, Color.Pink);
						chartControl2.Series[5].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Violet, Color.Violet);
						chartControl2.Series[6].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.MediumOrchid, Color.MediumOrchid);
						chartControl2.Series[1].Visible = false;
						chartControl2.Series[2].Visible = false;
						chartControl2.Series[3].Visible = false;
						chartControl2.Series[4].Visible = false;
						chartControl2.Series[5].Visible = false;
						chartControl2.Series[6].Visible = false;
						break;
					case 7:
						chartControl2.Series[1].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Blue, Color.Blue);
						chartControl2.Series[2].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Green, Color.Green);
						chartControl2.Series[3].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Yellow, Color.Yellow);
						chartControl2.Series[4].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Pink, Color.Pink);
						chartControl2.Series[5].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Violet, Color.Violet);
						chartControl2.Series[6].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.MediumOrchid, Color.MediumOrchid);
						chartControl2.Series[7].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Brown, Color.Brown);
						chartControl2.Series[1].Visible = false;
						chartControl2.Series[2].Visible = false;
						chartControl2.Series[3].Visible = false;
						chartControl2.Series[4].Visible = false;
						chartControl2.Series[5].Visible = false;
						chartControl2.Series[6].Visible = false;
						chartControl2.Series[7].Visible = false;
						break;
					// With eight filters, SeaGreen is added for Series[8], keeping the first seven
					// colors.
					case 8:
						chartControl2.Series[1].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Blue, Color.Blue);
						chartControl2.Series[2].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Green, Color.Green);
						chartControl2.Series[3].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Yellow, Color.Yellow);
						chartControl2.Series[4].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Pink, Color.Pink);
						chartControl2.Series[5].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Violet, Color.Violet);
						chartControl2.Series[6].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.MediumOrchid, Color.MediumOrchid);
						chartControl2.Series[7].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Brown, Color.Brown);
						chartControl2.Series[8].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.SeaGreen, Color.SeaGreen);
						chartControl2.Series[1].Visible = false;
						chartControl2.Series[2].Visible = false;
						chartControl2.Series[3].Visible = false;
						chartControl2.Series[4].Visible = false;
						chartControl2.Series[5].Visible = false;
						chartControl2.Series[6].Visible = false;
						chartControl2.Series[7].Visible = false;
						chartControl2.Series[8].Visible = false;
						break;
					case 9:
						chartControl2.Series[1].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Blue, Color.Blue);
						chartControl2.Series[2].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Green, Color.Green);
						chartControl2.Series[3].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Yellow, Color.Yellow);
						chartControl2.Series[4].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Pink, Color.Pink);
						chartControl2.Series[5].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Violet, Color.Violet);
						chartControl2.Series[6].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.MediumOrchid, Color.MediumOrchid);
						chartControl2.Series[7].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Brown, Color.Brown);
						chartControl2.Series[8].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.SeaGreen, Color.SeaGreen);
						chartControl2.Series[9].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.PaleGreen, Color.PaleGreen);
						chartControl2.Series[1].Visible = false;
						chartControl2.Series[2].Visible = false;
						chartControl2.Series[3].Visible = false;
						chartControl2.Series[4].Visible = false;
						chartControl2.Series[5].Visible = false;
						chartControl2.Series[6].Visible = false;
						chartControl2.Series[7].Visible = false;
						chartControl2.Series[8].Visible = false;
						chartControl2.Series[9].Visible = false;
						break;
					// With ten filters, LimeGreen colors Series[10], the highest index this method
					// styles.
					case 10:
						chartControl2.Series[1].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Blue, Color.Blue);
						chartControl2.Series[2].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Green, Color.Green);
						chartControl2.Series[3].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Yellow, Color.Yellow);
						chartControl2.Series[4].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Pink, Color.Pink);
						chartControl2.Series[5].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Violet, Color.Violet);
						chartControl2.Series[6].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.MediumOrchid, Color.MediumOrchid);
						chartControl2.Series[7].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.Brown, Color.Brown);
						chartControl2.Series[8].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.SeaGreen, Color.SeaGreen);
						chartControl2.Series[9].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.PaleGreen, Color.PaleGreen);
						chartControl2.Series[10].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.LimeGreen, Color.LimeGreen);
						chartControl2.Series[1].Visible = false;
						chartControl2.Series[2].Visible = false;
						chartControl2.Series[3].Visible = false;
						chartControl2.Series[4].Visible = false;
						chartControl2.Series[5].Visible = false;
						chartControl2.Series[6].Visible = false;
						chartControl2.Series[7].Visible = false;
						chartControl2.Series[8].Visible = false;
						chartControl2.Series[9].Visible = false;
						chartControl2.Series[10].Visible = false;
						break;
				}
			}
		
			// CheckOnClick makes one click toggle an item's check box. Without it, the first click
			// only selects the item and a second click changes the check.
			chkcheckedListBox2.CheckOnClick = true;
			chklstCheckedListBox1.CheckOnClick = true;
		}
		#endregion
	}

	#endregion
}
