/*
 * Drives a one-shot score report. After the form loads, it asks for an .xls workbook and lists its
 * sheets. On the button click it validates two column names and two percentage weights, pulls the
 * matching numeric columns from the chosen sheet, weights them into a final score per row and bins
 * the results. The report text goes into a newly allocated console window, and chart draws the
 * final-score distribution as a picture. Everything passes through the single ProgramData instance
 * pd, and a two-second timer keeps repainting the console from pd.showContent once the console
 * handle is known.
 */
using System;
using System.Drawing.Imaging;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using System.IO;

using ZedGraph;
using ExcelLibrary;
using System.Timers;

namespace ScoreStat
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Shared state for the whole run: the workbook, selected sheet, names, weights, report
        /// text and console handle all live here. They are read by the timer thread as well as the
        /// UI thread.
        /// </summary>
        private ProgramData pd = new ProgramData();

        // Held while the console is cleared and written, by the click handler and the timer.
        private readonly object consoleLock = new object();

        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Copies the defaults from pd into the title and text boxes, then starts the repeating
        /// timer. OnTimer does nothing until InitConsole has stored a console handle, so early
        /// ticks only check the handle.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            this.Text = pd.programTitle;
            tNormalName.Text = pd.normalName;
            tExamName.Text = pd.examName;

            tNormalScale.Text = pd.normalScale.ToString();
            tExamScale.Text = pd.examScale.ToString();

            // 创建每隔2秒调用事件的方法
            System.Timers.Timer tmr = new System.Timers.Timer(2000);
            //设置触发Elapsed事件的时间间隔为两秒。
            tmr.Elapsed += new ElapsedEventHandler(OnTimer);
            // AutoReset true makes Elapsed fire every 2000 ms rather than once. With no
            // synchronizing object set, the handler runs on a thread-pool thread, not the UI
            // thread.
            tmr.AutoReset = true;
            tmr.Enabled = true;     //定时器有效【可用】
            tmr.Start();
        }

        /// <summary>
        /// Runs once the form is first displayed, so the file dialog appears over it. Cancelling
        /// the dialog closes the main form, which ends Application.Run and with it the program.
        /// </summary>
        private void Form1_Shown(object sender, EventArgs e)
        {
            OpenFileDialog OpenFileDialog1 = new OpenFileDialog();
            OpenFileDialog1.Title = "选择Excel文件";
            OpenFileDialog1.Filter = "Excel File(*.xls)|*.xls";//使open出的文件只有excel类型的
            if (OpenFileDialog1.ShowDialog() == DialogResult.OK)
            {
                pd.filePath = OpenFileDialog1.FileName;       //OpenFile对话框返回的是所选文件的路径

            }
            else
            {
                this.Close();
                return;
            }

            // 读取工作表
            try
            {
                // The table names added to the combo box are the keys later used with
                // pd.ds.Tables[pd.sheetName], so the selection must match them exactly.
                pd.ds = DataSetHelper.CreateDataSet(pd.filePath);

                foreach (DataTable dt in pd.ds.Tables)
                {
                    comboBox1.Items.Add(dt.TableName);
                }
            }
            catch (Exception exp)
            {
                // Any failure while loading the workbook shows its message and closes the form.
                MessageBox.Show(exp.Message, "错误");
                this.Close();
            }
        }

        /// <summary>
        /// Order matters. The record count must be known before the chart is built, because its
        /// constructor fixes the Y-axis maximum from it. ParseStatInfo must then fill
        /// pd.showContent and the chart data before the console is written and the image is shown.
        /// On success the form is only hidden, so the process keeps running with the console; any
        /// exception closes the form instead.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (ValidateInput() == false)
                return;

            try
            {
                List<ScoreInfo> siList = ReadData();
                pd.recordCount = siList.Count;
                chart scoreChart = new chart(pd.sheetName, pd.recordCount);

                ParseStatInfo(siList, scoreChart);

                // InitConsole allocates the console and stores its handle in pd.hConsole. From
                // then on the timer repaints it too, so this first write takes the same lock.
                InitConsole();
                lock (consoleLock)
                {
                    Console.Clear();
                    Console.WriteLine(pd.showContent);
                }
                scoreChart.Show();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "错误");
                this.Close();
                return;
            }
            this.Hide();
        }

        /// <summary>
        /// 验证输入数据是否合理
        /// </summary>
        /// <returns></returns>
        private bool ValidateInput()
        {
            // Checks run in a fixed order and stop at the first failure with a single prompt. The
            // name and weight fields of pd are overwritten as they are read, even when a later
            // check fails.
            pd.normalName = tNormalName.Text;
            pd.examName = tExamName.Text;
            if (pd.normalName.Length == 0 || pd.examName.Length == 0)
            {
                MessageBox.Show("请填写项目名称!", "提示");
                return false;
            }
            // TryParse writes 0 into pd.normalScale when parsing fails, so a rejected entry still
            // changes pd.
            if (int.TryParse(tNormalScale.Text, out pd.normalScale) == false)
            {
                MessageBox.Show("比例必须为数字!", "提示");
                return false;
            }
            if (int.TryParse(tExamScale.Text, out pd.examScale) == false)
            {
                MessageBox.Show("比例必须为数字!", "提示");
                return false;
            }
            if (pd.normalScale < 0 || pd.examScale < 0)
            {
                MessageBox.Show("比例不能为负数!", "提示");
                return false;
            }
            // Weights are whole percentages that must total exactly 100, for example 30 and 70. A
            // value such as 30.5 already fails the integer parse above.
            if (pd.normalScale + pd.examScale != 100)
            {
                MessageBox.Show("平时比例加期末比例必须等于100!", "提示");
                return false;
            }
            // pd.sheetName stays empty until a sheet is picked. The DataTableCollection name
            // indexer returns null for a name it does not hold, which is how a missing selection
            // is detected.
            if (pd.ds.Tables[pd.sheetName] == null)
            {
                MessageBox.Show("请选择一个工作表!", "提示");
                return false;
            }

            return true;
        }

        private List<ScoreInfo> ReadData()
        {
            // Scans every column of the chosen sheet from top to bottom. A column contributes
            // values only from the row holding one of the two names downward, and only from cells
            // that parse as doubles, so headers, blanks and text are skipped.
            List<double> normalList = new List<double>();
            List<double> examList = new List<double>();
            DataTable dt = pd.ds.Tables[pd.sheetName];

            bool isNormalCol = false;
            bool isExamCol = false;
            for (int i = 0; i < dt.Columns.Count; ++i)
            {
                // Flags are reset for each column, so a name found in one column does not make
                // later columns count. The same name appearing in two columns appends both columns
                // to one list.
                isNormalCol = false;
                isExamCol = false;

                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    // The matching cell itself is also tested by TryParse, so a name that parses
                    // as a number would be taken as a score.
                    string cell = dt.Rows[j][i].ToString();
                    if (cell == pd.normalName) isNormalCol = true;
                    if (cell == pd.examName) isExamCol = true;

                    double normalScore;
                    double examScore;
                    if (isNormalCol == true)
                    {
                        if(double.TryParse(cell, out normalScore))
                            normalList.Add(normalScore);
                    }
                    if (isExamCol == true)
                    {
                        if (double.TryParse(cell, out examScore))
                            examList.Add(examScore);
                    }
                }
            }

            // Scores are paired by position: the i-th parsed value of one list goes with the i-th
            // of the other. Differing counts, for instance 40 and 39 after one blank cell, end the
            // calculation here. Once the counts are equal, the second test fires only when neither
            // column yielded a number, which keeps the divisor in ParseStatInfo above zero.
            if (normalList.Count != examList.Count)
                throw new Exception("数据不完整!");
            else if (normalList.Count == 0 || examList.Count == 0)
                throw new Exception("无有效数据！");

            return CalcFinalScore(normalList, examList);
        }

        private List<ScoreInfo> CalcFinalScore(List<double> normalList, List<double> examList)
        {
            // Weights become fractions, so with 30 and 70 a row with 80 and 90 gets 80 × 0.3 + 90
            // × 0.7 = 87. The cast matters: 30 / 100 in integer arithmetic would be 0.
            double normalRate = (double)pd.normalScale / 100;
            double examRate = (double)pd.examScale / 100;
            List<ScoreInfo> siList = new List<ScoreInfo>();

            // Relies on ReadData having checked that both lists are the same length.
            for (int i = 0; i < normalList.Count; ++i)
            {
                double normalScore = normalList[i];
                double examScore = examList[i];
                double finalScore = normalScore * normalRate + examScore * examRate;
                ScoreInfo si = new ScoreInfo();
                si.normalScore = normalScore;
                si.examScore = examScore;
                si.finalScore = finalScore;
                siList.Add(si);
            }

            return siList;
        }

        private void ParseStatInfo(List<ScoreInfo> siList, chart scoreChart)
        {
            // One pass accumulates sums, pass and fail counts, extremes and band counts for both
            // the exam score and the weighted final score. The pass mark is 60 for both.
            ExamStat exam = new ExamStat();
            FinalStat final = new FinalStat();
            int i;
            for (i = 0; i < siList.Count; ++i)
            {
                ScoreInfo si = siList[i];

                // 试卷比例统计
                exam.averageScore += si.examScore;
                if(si.examScore < 60.0)
                    exam.failCount++;
                else
                    exam.passCount++;
                if (si.examScore > exam.maxScore)
                    exam.maxScore = si.examScore;
                if (si.examScore < exam.minScore)
                    exam.minScore = si.examScore;
                // Bands are half-open, with the lower bound inclusive: 69.9 counts as 60-69, and
                // 90 or more falls in the top band. The final else is reached only when no
                // comparison holds, as for a NaN score, and it aborts the whole calculation.
                if (si.examScore < 60.0)
                    exam.lessThan60++;
                else if (si.examScore >= 60.0 && si.examScore < 70.0)
                    exam.moreThan60++;
                else if (si.examScore >= 70.0 && si.examScore < 80.0)
                    exam.moreThan70++;
                else if (si.examScore >= 80.0 && si.examScore < 90.0)
                    exam.moreThan80++;
                else if (si.examScore >= 90.0)
                    exam.moreThan90++;
                else
                    throw new Exception("Erroneous data!");



                // 总分比例统计
                final.averageScore += si.finalScore;
                if (si.finalScore < 60.0)
                    final.failCount++;
                else
                    final.passCount++;
                if (si.finalScore > final.maxScore)
                    final.maxScore = si.finalScore;
                if (si.finalScore < final.minScore)
                    final.minScore = si.finalScore;
                // An exact zero is counted on its own as well as in the below-40 band.
                // chart.FillData subtracts it back out so it can plot the two separately.
                if (si.finalScore == 0.0)
                    final.zero++;
                if (si.finalScore < 40.0)
                    final.lessThan40++;
                else if (si.finalScore >= 40.0 && si.finalScore < 50.0)
                    final.moreThan40++;
                else if (si.finalScore >= 50.0 && si.finalScore < 60.0)
                    final.moreThan50++;
                else if (si.finalScore >= 60.0 && si.finalScore < 70.0)
                    final.moreThan60++;
                else if (si.finalScore >= 70.0 && si.finalScore < 80.0)
                    final.moreThan70++;
                else if (si.finalScore >= 80.0 && si.finalScore < 90.0)
                    final.moreThan80++;
                else if (si.finalScore >= 90.0)
                    final.moreThan90++;
                else
                    throw new Exception("Erroneous data!");
            }

            // cnt is a double, so the rates use floating division: 27 passes out of 40 give 2700 /
            // 40.0 = 67.5. ReadData guarantees cnt is at least 1.
            double cnt = siList.Count;
            exam.passRate = exam.passCount * 100 / cnt;
            exam.averageScore /= cnt;
            exam.moreThan90_rate = exam.moreThan90 * 100 / cnt;
            exam.moreThan80_rate = exam.moreThan80 * 100 / cnt;
            exam.moreThan70_rate = exam.moreThan70 * 100 / cnt;
            exam.moreThan60_rate = exam.moreThan60 * 100 / cnt;
            exam.lessThan60_rate = exam.lessThan60 * 100 / cnt;


            final.passRate = final.passCount * 100 / cnt;
            final.averageScore /= cnt;
            final.moreThan90_rate = final.moreThan90 * 100 / cnt;
            final.moreThan80_rate = final.moreThan80 * 100 / cnt;
            final.moreThan70_rate = final.moreThan70 * 100 / cnt;
            final.moreThan60_rate = final.moreThan60 * 100 / cnt;
            final.moreThan50_rate = final.moreThan50 * 100 / cnt;
            final.moreThan40_rate = final.moreThan40 * 100 / cnt;
            final.lessThan40_rate = final.lessThan40 * 100 / cnt;

            // Both results leave through side effects: the report text goes into pd.showContent
            // for the console, and the final-score bands go into the chart.
            pd.showContent = FormatContent(exam, final);
            scoreChart.FillData(final);
        }

        private string FormatContent(ExamStat es, FinalStat fs)
        {
            string content;
            // Builds the console report with Windows line breaks. It lists the file name without
            // its folder, the sheet and the student count. Then come the final-score block with
            // seven bands and the exam-score block with five, each count followed by its
            // percentage to one decimal.
            content = string.Format("文件：    {0}\r\n", Path.GetFileName(pd.filePath));
            content += string.Format("工作表:   {0}\r\n", pd.sheetName);
            content += string.Format("学生人数：{0}\r\n\r\n\r\n", pd.recordCount);
            content += string.Format("总分\r\n--------------------------------------------------------------\r\n");
            content += string.Format("平均分: {0:0.0}  最高分: {1:0.0}  最低分: {2:0.0}\r\n", fs.averageScore, fs.maxScore, fs.minScore);
            content += string.Format("及格人数: {0}  不及格人数: {1}  及格率: {2:0.0}%\r\n", fs.passCount, fs.failCount, fs.passRate);
            content += string.Format("<40:   {0}({1:0.0}%)\r\n40-49: {2}({3:0.0}%)\r\n50-59: {4}({5:0.0}%)\r\n60-69: {6}({7:0.0}%)\r\n", fs.lessThan40, fs.lessThan40_rate, fs.moreThan40, fs.moreThan40_rate, fs.moreThan50, fs.moreThan50_rate, fs.moreThan60, fs.moreThan60_rate);
            // The >90 label covers scores of 90 and above, matching the band test in
            // ParseStatInfo.
            content += string.Format("70-79: {0}({1:0.0}%)\r\n80-89: {2}({3:0.0}%)\r\n>90:   {4}({5:0.0}%)\r\n\r\n\r\n", fs.moreThan70, fs.moreThan70_rate, fs.moreThan80, fs.moreThan80_rate, fs.moreThan90, fs.moreThan90_rate);
            content += string.Format("试卷分\r\n--------------------------------------------------------------\r\n");
            content += string.Format("平均分: {0:0.0}  最高分: {1:0.0}  最低分: {2:0.0}\r\n", es.averageScore, es.maxScore, es.minScore);
            content += string.Format("及格人数: {0}  不及格人数: {1}  及格率: {2:0.0}%\r\n", es.passCount, es.failCount, es.passRate);
            content += string.Format("<60:   {0}({1:0.0}%)\r\n60-69: {2}({3:0.0}%)\r\n70-79: {4}({5:0.0}%)\r\n", es.lessThan60, es.lessThan60_rate, es.moreThan60, es.moreThan60_rate, es.moreThan70, es.moreThan70_rate);
            content += string.Format("80-89: {0}({1:0.0}%)\r\n>90:   {2}({3:0.0}%)\r\n", es.moreThan80, es.moreThan80_rate, es.moreThan90, es.moreThan90_rate);
            content += string.Format("\r\n\r\nClose this window to exit the program...\r\n");

            return content;
        }

        private void InitConsole()
        {
            // Gives the GUI process its own console window, titled with pd.programTitle so it can
            // be found by that title below. The window is made as tall as the screen allows, minus
            // eight rows.
            NativeMethods.AllocConsole();
            Console.Title = pd.programTitle;
            Console.SetWindowSize(Console.WindowWidth, Console.LargestWindowHeight - 8);

            IntPtr hWndInsertAfter = IntPtr.Zero;          // 窗口列表位置的句柄。
            int i = 0;
            // The console may not be findable by its new title straight away, so the lookup is
            // tried up to three times, 500 ms apart. If every try fails, pd.hConsole stays zero
            // and the timer never repaints.
            do{
                pd.hConsole = NativeMethods.FindWindow(null, pd.programTitle);
                System.Threading.Thread.Sleep(500);
                i++;
            }while(pd.hConsole == IntPtr.Zero && i < 3);
            // A zero hWndInsertAfter places the window at the top of the Z order. The window is
            // moved to screen position 100, 50 and shown, keeping its size.
            NativeMethods.SetWindowPos(pd.hConsole, hWndInsertAfter, 100, 50, 0, 0, 0x0041);   // SWP_NOSIZE | SWP_SHOWWINDOW
        }

        // 当达到定时器设置的时间间隔时执行处理的事件
        public void OnTimer(Object source, ElapsedEventArgs e)
        {
            // 定时器事件
            if (pd.hConsole != IntPtr.Zero)
            {
                // Each tick clears the console and writes the full report again. The lock keeps a
                // tick from interleaving with the write in button1_Click.
                lock (consoleLock)
                {
                    Console.Clear();
                    Console.WriteLine(pd.showContent);
                }
            }
        }

        private void comboBox1_SelectedValueChanged(object sender, EventArgs e)
        {
            // The list uses DropDownList style, so the stored name is one of the sheet names added
            // in Form1_Shown.
            pd.sheetName = comboBox1.SelectedItem.ToString();
        }
    }
}
