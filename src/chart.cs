/*
 * Draws the final-score distribution with ZedGraph and displays it as an image rather than in a
 * window. The constructor sets titles, colours, a text X axis of seven score labels and a Y axis
 * from 0 to the rounded student count. FillData then plots one line through eight band counts, and
 * Show renders the pane to a JPEG in the temp folder and opens it with the program associated with
 * that type. Form1 calls them in that order, once per calculation.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace ScoreStat
{
    class chart
    {

        /// <summary>
        /// Never placed on a form; it serves only as the surface that GetImage renders from.
        /// </summary>
        private ZedGraph.ZedGraphControl m_zgc = new ZedGraph.ZedGraphControl();

        /// <summary>
        /// 实例化图表对象，并初始化Y轴刻度最大数值
        /// </summary>
        /// <param name="title"></param>
        /// <param name="numberOfStudent"></param>
        public chart(string title, int numberOfStudent)
        {
            int yScale;
            // Rounds the student count up to a multiple of ten so the tallest band fits: 37 gives
            // 40, 5 gives 10, and 0 stays 0.
            yScale = (numberOfStudent + 9) / 10 * 10;
            // For 1 to 9 students the Y maximum is 10.
            if (numberOfStudent > 0 && numberOfStudent < 10)
                yScale = 10;

            CreateBar(title, yScale);
        }

        /// <summary>
        /// 添加曲线并显示图表
        /// </summary>
        public void Show()
        {
            /*************************************************************************/
            /* 原本打算把图表加载到窗口上，后来发现由于添加进来的点变化很大，导致每次刷新都很慢，*/
            /* 故改为生成一个jpg图片并打开。                                         */
            /*************************************************************************/
            string fileName = Path.GetTempFileName();
            // GetTempFileName creates a new file whose path ends in .tmp. The whole path is
            // lower-cased and that extension swapped for .jpg, so opening the file picks an image
            // viewer.
            fileName = fileName.ToLower().Replace(".tmp", ".jpg");
            using (System.Drawing.Image image = m_zgc.GetImage())
                image.Save(fileName, System.Drawing.Imaging.ImageFormat.Jpeg);
            // Process.Start on a file path opens it with its associated program, and the call
            // returns without waiting for the viewer.
            System.Diagnostics.Process.Start(fileName);


        }

        /// <summary>
        /// 添加坐标点
        /// </summary>
        public void FillData(FinalStat fs)
        {
            System.Collections.Generic.List<double> xValue = new System.Collections.Generic.List<double>();
            System.Collections.Generic.List<double> yValue = new System.Collections.Generic.List<double>();

            int i = 0;
            // Eight points at x = 0 to 7, in order: exact zeros, other scores below 40, then
            // 40-49, 50-59, 60-69, 70-79, 80-89, and 90 and above. lessThan40 already includes the
            // zeros, so subtracting fs.zero keeps each student in one point. With 3 zeros among 5
            // scores below 40, the first two points are 3 and 2.
            yValue.Add(fs.zero);
            xValue.Add(i++);
            yValue.Add(fs.lessThan40 - fs.zero);
            xValue.Add(i++);
            yValue.Add(fs.moreThan40);
            xValue.Add(i++);
            yValue.Add(fs.moreThan50);
            xValue.Add(i++);
            yValue.Add(fs.moreThan60);
            xValue.Add(i++);
            yValue.Add(fs.moreThan70);
            xValue.Add(i++);
            yValue.Add(fs.moreThan80);
            xValue.Add(i++);
            yValue.Add(fs.moreThan90);
            xValue.Add(i++);

            ZedGraph.GraphPane myPane = m_zgc.GraphPane;
            // Clearing curves and graph objects first means a second FillData call replaces the
            // plot rather than adding another line.
            myPane.CurveList.Clear();            //清除以前图表
            myPane.GraphObjList.Clear();
            ZedGraph.LineItem Curve = myPane.AddCurve("", xValue.ToArray(),
                yValue.ToArray(), System.Drawing.Color.Red, ZedGraph.SymbolType.None);

            Curve.Symbol.Fill = new ZedGraph.Fill(System.Drawing.Color.White);
            // AxisChange recalculates the axes for the new curve, and Refresh redraws the control
            // before Show takes the image.
            m_zgc.AxisChange();
            m_zgc.Refresh();
        }

        /// <summary>
        /// 配置图表的风格
        /// </summary>
        /// <param name="title"></param>
        /// <param name="yScale"></param>
        private void CreateBar(string title, int yScale)
        {
            ZedGraph.GraphPane myPane = m_zgc.GraphPane;

            // 设置标题和坐标
            myPane.Title.Text = title;
            myPane.XAxis.Title.Text = "分数";
            myPane.YAxis.Title.Text = "人数";

            // A vertical gradient between two pale yellows fills the plot area.
            myPane.Chart.Fill = new ZedGraph.Fill(System.Drawing.Color.FromArgb(255, 255, 245),
                                 System.Drawing.Color.FromArgb(255, 255, 190), 90f);
            // X runs from 0 to 7 to match the eight points from FillData. Y runs from 0 to the
            // value computed in the constructor, which no band can exceed, since every band is a
            // subset of all students.
            myPane.XAxis.Scale.Min = 0;
            myPane.XAxis.Scale.Max = 7;
            myPane.YAxis.Scale.Min = 0;
            myPane.YAxis.Scale.Max = yScale;


            // A text axis shows the seven labels from the array instead of numbers.
            myPane.XAxis.Type = ZedGraph.AxisType.Text;
            // X轴刻度
            myPane.XAxis.Scale.TextLabels = new string[] { "40", "50", "60", "70", "80", "90", "100" };

            myPane.YAxis.MajorGrid.IsVisible = true;
            myPane.YAxis.MinorGrid.IsVisible = true;

            m_zgc.IsShowHScrollBar = true;
            m_zgc.IsShowVScrollBar = true;
            m_zgc.IsAutoScrollRange = true;
            // Gives the off-screen control a fixed 500 by 500 size to lay the pane out in.
            m_zgc.Size = new System.Drawing.Size(500, 500);
        }
    }
}
