/*
 * Plain data holders for one run. ScoreInfo is one row's pair of scores with its weighted total,
 * and ExamStat and FinalStat collect the counts, extremes and percentages that Form1.ParseStatInfo
 * fills in. ProgramData carries the settings and results shared across Form1's handlers and its
 * timer. All fields are public and set directly by Form1 and chart; the constructors only give
 * starting values.
 */
using System;
using System.Data;

namespace ScoreStat
{
    /// <summary>
    /// One instance is created per paired row by CalcFinalScore, holding both inputs and their
    /// weighted result.
    /// </summary>
    class ScoreInfo
    {
        public double normalScore;
        public double examScore;
        public double finalScore;
        public ScoreInfo()
        {
            normalScore = 0;
            examScore = 0;
            finalScore = 0;
        }
    }

    /// <summary>
    /// Statistics for the exam column alone, banded at 60, 70, 80 and 90. Each count has a matching
    /// _rate field holding its share of all students as a percentage. averageScore holds a running
    /// sum until ParseStatInfo divides it by the student count.
    /// </summary>
    class ExamStat
    {
        public int passCount;
        public int failCount;
        public double passRate;
        public double averageScore;
        public double maxScore;
        public double minScore;
        public int moreThan90;
        public double moreThan90_rate;
        public int moreThan80;
        public double moreThan80_rate;
        public int moreThan70;
        public double moreThan70_rate;
        public int moreThan60;
        public double moreThan60_rate;
        public int lessThan60;
        public double lessThan60_rate;

        public ExamStat()
        {
            passCount = 0;
            failCount = 0;
            passRate = 0;
            averageScore = 0;
            // Starting extremes of 0 and 100 bound the score range. ParseStatInfo replaces them
            // only with strictly larger or smaller scores.
            maxScore = 0;
            minScore = 100;
            moreThan90 = 0;
            moreThan90_rate = 0;
            moreThan80 = 0;
            moreThan80_rate = 0;
            moreThan70 = 0;
            moreThan70_rate = 0;
            moreThan60 = 0;
            moreThan60_rate = 0;
            lessThan60 = 0;
            lessThan60_rate = 0;
        }
    }

    /// <summary>
    /// Same layout for the weighted final score, with two extra bands, 40-49 and 50-59, plus a
    /// below-40 band. zero counts exact zeros, which are also inside lessThan40, and it has no
    /// rate.
    /// </summary>
    class FinalStat
    {
        public int passCount;
        public int failCount;
        public double passRate;
        public double averageScore;
        public double maxScore;
        public double minScore;
        public int moreThan90;
        public double moreThan90_rate;
        public int moreThan80;
        public double moreThan80_rate;
        public int moreThan70;
        public double moreThan70_rate;
        public int moreThan60;
        public double moreThan60_rate;
        public int moreThan50;
        public double moreThan50_rate;
        public int moreThan40;
        public double moreThan40_rate;
        public int lessThan40;
        public double lessThan40_rate;
        public int zero;

        public FinalStat()
        {
            passCount = 0;
            failCount = 0;
            passRate = 0;
            averageScore = 0;
            maxScore = 0;
            minScore = 100;
            moreThan90 = 0;
            moreThan90_rate = 0;
            moreThan80 = 0;
            moreThan80_rate = 0;
            moreThan70 = 0;
            moreThan70_rate = 0;
            moreThan60 = 0;
            moreThan60_rate = 0;
            moreThan50 = 0;
            moreThan50_rate = 0;
            moreThan40 = 0;
            moreThan40_rate = 0;
            lessThan40 = 0;
            lessThan40_rate = 0;
            zero = 0;
        }
    }

    /// <summary>
    /// The single instance lives in Form1.pd. filePath and ds are set when the workbook loads,
    /// sheetName by the combo box, the names and weights by ValidateInput, and showContent,
    /// recordCount and hConsole during the calculation.
    /// </summary>
    class ProgramData
    {
        public string programTitle;
        public string filePath;              // 选择的文件
        public string showContent;           // 显示窗口的字符串
        public string sheetName;             // 所选择的工作表
        public string normalName;           // 项目1
        public string examName;             // 项目2
        public int normalScale;             // 平时比例
        public int examScale;               // 期末比例
        public IntPtr hConsole;             // 输出控制台的句柄
        public DataSet ds;                  // 整个Excel的数据信息
        public int recordCount;             // 学生人数

        public ProgramData()
        {
            programTitle = "分数线计算器 v1.3          Author: Sample.A@mail.example";
            filePath = "";                  // 选择的文件
            showContent = "";               // 显示窗口的字符串
            sheetName = "";                 // 所选择的工作表
            // 初始化为用户习惯
            normalName = "平时总分";
            examName = "期末";
            // The default weights shown in the form are 30 and 70, which pass the sum-to-100 check
            // in ValidateInput.
            normalScale = 30;
            examScale = 70;
            hConsole = IntPtr.Zero;         // 输出控制台的句柄
            // An empty DataSet rather than null lets ValidateInput index Tables before any
            // workbook is loaded.
            ds = new DataSet();             // 整个Excel的数据信息
            recordCount = 0;                // 学生人数
        }
    }

}
