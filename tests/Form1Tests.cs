/*
 * These tests drive Form1 through its private handlers by reflection, reading its ProgramData
 * field and the chart's ZedGraph pane to check what the user would see. OpenSheet rebuilds the
 * state a user reaches after start: it runs the load handler, reads the workbook into pd.ds, lists
 * the tables in comboBox1 and selects one. From that state the tests check the default settings,
 * the report text and chart points for a full sheet, the chart's scale and band order, the timer's
 * console gate, and how ReadData refuses bad sheets.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ExcelLibrary;
using Xunit;

namespace ScoreStat.Tests
{
    public class Form1Tests
    {
        // scores.xls: sheet 成绩 has a title row (成绩表, 2026) above the header 学号 / 平时总分 / 期末
        // and eleven students; Incomplete has one 期末 mark fewer than 平时总分; NoMarks has the
        // names and text only.
        static readonly string Workbook = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "scores.xls");

        /// <summary>
        /// Finds an instance non-public method of Form1 by name and invokes it with the given
        /// arguments.
        /// </summary>
        static object Call(Form1 form, string name, params object[] args)
        {
            try
            {
                return typeof(Form1).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);
            }
            catch (TargetInvocationException e)
            {
                // Reflection wraps whatever the invoked method throws, so the inner exception is
                // rethrown; Assert.Throws<Exception> then sees the method's own exception type and
                // message.
                throw e.InnerException;
            }
        }

        static ProgramData Data(Form1 form)
        {
            return (ProgramData)typeof(Form1).GetField("pd", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        /// <summary>
        /// The chart keeps its ZedGraphControl in the private field m_zgc, so the tests read axis
        /// scales and curve points from its pane.
        /// </summary>
        static ZedGraph.GraphPane Pane(chart c)
        {
            var zgc = (ZedGraph.ZedGraphControl)typeof(chart).GetField("m_zgc", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(c);
            return zgc.GraphPane;
        }

        // The form after start, with the workbook read and listed as Form1_Shown does, and the
        // sheet picked in the list as a user does.
        static Form1 OpenSheet(string sheet)
        {
            Form1 form = new Form1();
            // The load handler runs first so the default names and the 30/70 scales are in place
            // before any sheet is read.
            Call(form, "Form1_Load", form, EventArgs.Empty);
            ProgramData pd = Data(form);
            pd.filePath = Workbook;
            pd.ds = DataSetHelper.CreateDataSet(pd.filePath);
            ComboBox sheets = (ComboBox)form.Controls["comboBox1"];
            foreach (DataTable dt in pd.ds.Tables)
                sheets.Items.Add(dt.TableName);
            // The report test expects pd.sheetName to equal this sheet afterwards, so selecting
            // the item is what records the sheet name.
            sheets.SelectedItem = sheet;
            return form;
        }

        [Fact]
        public void Start_ShowsTitleAndDefaultItems()
        {
            using (Form1 form = new Form1())
            {
                Call(form, "Form1_Load", form, EventArgs.Empty);

                Assert.Equal("分数线计算器 v1.3          Author: Sample.A@mail.example", form.Text);
                Assert.Equal("平时总分", form.Controls["tNormalName"].Text);
                Assert.Equal("期末", form.Controls["tExamName"].Text);
                Assert.Equal("30", form.Controls["tNormalScale"].Text);
                Assert.Equal("70", form.Controls["tExamScale"].Text);
            }
        }

        [Fact]
        public void Report_StatesBothMarksOfTheChosenSheet()
        {
            using (Form1 form = OpenSheet("成绩"))
            {
                ProgramData pd = Data(form);
                Assert.Equal("成绩", pd.sheetName);
                Assert.True((bool)Call(form, "ValidateInput"));

                var students = (List<ScoreInfo>)Call(form, "ReadData");
                // The record count is set before the chart is built because the chart takes the
                // class size for its y scale.
                pd.recordCount = students.Count;
                chart scoreChart = new chart(pd.sheetName, pd.recordCount);
                // Worked check on the totals: they sum to 686.9, and 686.9 / 11 gives the 62.4
                // average; seven totals are 60 or more, and 7 / 11 gives 63.6%. The exam marks sum
                // to 662, giving 60.2. The exam marks 90 and 95 both count in the >90 band.
                Call(form, "ParseStatInfo", students, scoreChart);

                // Totals (30/70): 0 36 47 56 60 63 74.4 79.5 86 92 93; exam marks: 0 30 50 50 60
                // 60 72 75 80 90 95.
                string[] expected =
                {
                    "文件：    scores.xls",
                    "工作表:   成绩",
                    "学生人数：11",
                    "", "",
                    "总分",
                    "--------------------------------------------------------------",
                    "平均分: 62.4  最高分: 93.0  最低分: 0.0",
                    "及格人数: 7  不及格人数: 4  及格率: 63.6%",
                    "<40:   2(18.2%)",
                    "40-49: 1(9.1%)",
                    "50-59: 1(9.1%)",
                    "60-69: 2(18.2%)",
                    "70-79: 2(18.2%)",
                    "80-89: 1(9.1%)",
                    ">90:   2(18.2%)",
                    "", "",
                    "试卷分",
                    "--------------------------------------------------------------",
                    "平均分: 60.2  最高分: 95.0  最低分: 0.0",
                    "及格人数: 7  不及格人数: 4  及格率: 63.6%",
                    "<60:   4(36.4%)",
                    "60-69: 2(18.2%)",
                    "70-79: 2(18.2%)",
                    "80-89: 1(9.1%)",
                    ">90:   2(18.2%)",
                    "", "",
                    "Close this window to exit the program...",
                    "",
                };
                // The report ends with a line break, so splitting on CRLF leaves a final empty
                // string.
                Assert.Equal(expected, pd.showContent.Split(new[] { "\r\n" }, StringSplitOptions.None));

                // The chart gets the same bands, with the one zero total apart from the rest of <40.
                var points = Pane(scoreChart).CurveList.Single().Points;
                // The eight points are zero, the rest of <40, then 40-49 up to >90. The totals 0
                // and 36 give 1 and 1 here, although the report lists <40 as 2.
                Assert.Equal(new double[] { 1, 1, 1, 1, 2, 2, 1, 2 }, Enumerable.Range(0, points.Count).Select(i => points[i].Y));
            }
        }

        [Fact]
        public void Chart_PlotsEightBandsOnAScaleOfTheClassSize()
        {
            chart large = new chart("成绩", 37);
            // A class of 37 gives a y maximum of 40, and a class of 5 gives 10.
            Assert.Equal(40, Pane(large).YAxis.Scale.Max);
            Assert.Equal(10, Pane(new chart("成绩", 5)).YAxis.Scale.Max);

            FinalStat fs = new FinalStat();
            fs.zero = 1;
            fs.lessThan40 = 3;
            fs.moreThan40 = 4;
            fs.moreThan50 = 5;
            fs.moreThan60 = 6;
            fs.moreThan70 = 7;
            fs.moreThan80 = 8;
            fs.moreThan90 = 9;
            large.FillData(fs);

            var points = Pane(large).CurveList.Single().Points;
            Assert.Equal(new double[] { 0, 1, 2, 3, 4, 5, 6, 7 }, Enumerable.Range(0, points.Count).Select(i => points[i].X));
            // The second point is 2, not 3: lessThan40 counts the zero too, so the chart subtracts
            // fs.zero (3 - 1) and plots zeros as their own first point. X runs 0 to 7 in band
            // order.
            Assert.Equal(new double[] { 1, 2, 4, 5, 6, 7, 8, 9 }, Enumerable.Range(0, points.Count).Select(i => points[i].Y));
        }

        [Fact]
        public void Timer_RedrawsTheReportOnlyOnceTheConsoleIsFound()
        {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            // Console output is captured so the timer's writes can be compared, and the finally
            // block restores the real writer for other tests.
            Console.SetOut(output);
            try
            {
                using (Form1 form = new Form1())
                {
                    ProgramData pd = Data(form);
                    pd.showContent = "学生人数：11";

                    // With hConsole still zero, nothing is written.
                    form.OnTimer(null, null);
                    Assert.Equal("", output.ToString());

                    // Any nonzero handle counts as a found console, and the next tick writes
                    // showContent followed by a line break.
                    pd.hConsole = new IntPtr(1);
                    form.OnTimer(null, null);
                    Assert.Equal("学生人数：11" + Environment.NewLine, output.ToString());
                }
            }
            finally
            {
                Console.SetOut(console);
            }
        }

        [Theory]
        [InlineData("Incomplete", "数据不完整!")]
        [InlineData("NoMarks", "无有效数据！")]
        public void ReadData_RefusesUnpairedOrMissingMarks(string sheet, string message)
        {
            using (Form1 form = OpenSheet(sheet))
            {
                // Assert.Throws needs the exact type Exception, which Call's unwrapping provides.
                Exception e = Assert.Throws<Exception>(() => Call(form, "ReadData"));
                Assert.Equal(message, e.Message);
            }
        }
    }
}
