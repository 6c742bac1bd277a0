/*
 * Shows a small progress window with a text panel over a linear bar and a circular indicator.
 * Callers set a range with SetVal and then push values through SetVal(int), IncreaseVal or
 * ProcRate. Alternatively, while timer1 runs, its Tick handler loops both bars on its own. Most
 * methods call Application.DoEvents, Update or Refresh so the window repaints while the caller
 * keeps the UI thread busy, and the window size is pinned to 235×91.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace melriTra
{
    /// <summary>
    /// 프로그래스바를 이용한 작업표시 장치
    /// </summary>
    public partial class FrmProgress : Form
    {
        /// <summary>
        /// The \r\n breaks make the panel show this message on three lines.
        /// </summary>
        string SDefaultText = "이창이 보이는 동안은\r\n컴퓨터 사용을\r\n멈춰 주세요.";
        /// <summary>
        /// Appended after every caller message; the leading line break puts it on its own line.
        /// </summary>
        string SText = "\r\n작업중입니다.";
        /// <summary>
        /// Records the maximum from the most recent range call to SetVal; starts at 100.
        /// </summary>
        int _MAXVAL = 100;
        #region 생성자
        public FrmProgress()
        {
            InitializeComponent();
        }
        #endregion
        #region 폼 이벤트
        /// <summary>
        /// Each value is reset to 0 before the increment, so it never goes past Maximum: with
        /// Maximum 100, a Value of 100 becomes 0 and then 1.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (progressBar1.Value >= progressBar1.Maximum)
            {
                progressBar1.Value = 0;
            }
            if (circularProgress1.Value >= circularProgress1.Maximum)
            {
                circularProgress1.Value = 0;
            }
            progressBar1.Value = progressBar1.Value + 1;
            progressBar1.Refresh();
            // Set on every tick, so the circular animation starts with the first tick.
            circularProgress1.IsRunning = true;
            circularProgress1.Value = circularProgress1.Value + 1;
            Application.DoEvents();

        }

        /// <summary>
        /// Any resize snaps back to 235×91; setting the same size again raises no further Resize,
        /// so this does not loop.
        /// </summary>
        private void FrmProgress_Resize(object sender, EventArgs e)
        {
            this.Size = new System.Drawing.Size(235,91);
        }

        private void FrmProgress_Shown(object sender, EventArgs e)
        {
            this.Size = new System.Drawing.Size(235, 91);
        }
        #endregion

        #region 사용자 정의 프로시져/함수

        /// <summary>
        /// Default 표시
        /// </summary>
        internal void SetDefaultText()
        {
            panelEx1.Text = SDefaultText;
            Application.DoEvents();
        }

        /// <summary>
        /// 작업중 표시됨
        /// </summary>
        /// <param name="SMsg"></param>
        internal void SetText(string SMsg)
        {
            panelEx1.Text = SMsg + this.SText;
            Application.DoEvents();
        }

        /// <summary>
        /// 값을 정의하여 프로그래스바와 원형바를 표시함.
        /// </summary>
        /// <param name="IngWork"></param>
        /// <param name="ProcVal"></param>
        internal void ProcRate(string IngWork, int ProcVal)
        {
            // Maximum is forced to 100 here, so ProcVal acts as a percentage: 40 shows both bars
            // at 40. The circular bar keeps whatever range SetVal last gave it.
            panelEx1.Text = IngWork + this.SText;
            panelEx1.Update();
            this.circularProgress1.Value = ProcVal;
            this.circularProgress1.Update();
            this.progressBar1.Maximum = 100;
            this.progressBar1.Value = ProcVal;
            this.progressBar1.Refresh();
            this.progressBar1.Update();
        }

        /// <summary>
        /// 프로그래스바와 원형바의 값을 직접 갱신한다.
        /// </summary>
        /// <param name="ProcVal"></param>
        internal void ProcRate(int ProcVal)
        {
            // No range is reset, so ProcVal must lie within the ranges set earlier by SetVal or
            // ProcRate.
            this.circularProgress1.Value = ProcVal;
            this.circularProgress1.Update();
            this.progressBar1.Value = ProcVal;
            this.progressBar1.Update();
        }

        /// <summary>
        /// 표시됨 ==> 작업중!!!
        /// </summary>
        /// <param name="IngWork"></param>
        internal void ProcText(string IngWork)
        {
            panelEx1.Text = IngWork + this.SText;
            panelEx1.Update();

        }

        /// <summary>
        /// 프로그래스바의 최대값과 초기화 값 정의
        /// </summary>
        /// <param name="MaxVal"></param>
        /// <param name="MinVal"></param>
        public void SetVal(int MaxVal, int MinVal)
        {
            // Only the linear bar gets the new range; the circular bar keeps its old one.
            this._MAXVAL = MaxVal;
            this.progressBar1.Maximum = MaxVal;
            this.progressBar1.Minimum = MinVal;
            this.progressBar1.Value = MinVal;
            this.progressBar1.Refresh();
        }

        /// <summary>
        /// 프로그래스바의 최대값과 초기화 값 정의
        /// </summary>
        /// <param name="MaxVal"></param>
        /// <param name="MinVal"></param>
        public void SetVal(int MaxVal, int MinVal,string IngWork)
        {
            // Unlike the two-argument overload, this one also gives the circular bar the same
            // range and shows the message.
            this._MAXVAL = MaxVal;
            this.panelEx1.Text = IngWork + this.SText;
            this.panelEx1.Refresh();
            this.progressBar1.Maximum = MaxVal;
            this.progressBar1.Minimum = MinVal;
            this.progressBar1.Value = MinVal;
            this.circularProgress1.Maximum = MaxVal;
            this.circularProgress1.Minimum = MinVal;
            this.circularProgress1.Value = MinVal;
            Application.DoEvents();
        }



        /// <summary>
        /// 프로그래스바의 현재 값을 정의
        /// </summary>
        /// <param name="CurrentVal"></param>
        internal void SetVal(int CurrentVal)
        {
            // CurrentVal must lie between the bar's Minimum and Maximum.
            this.progressBar1.Value = CurrentVal;
            this.progressBar1.Refresh();
        }

        /// <summary>
        /// 프로그래스바의 현재 값을 1씩 증가
        /// </summary>
        internal void IncreaseVal()
        {
            // There is no wrap to zero here, unlike timer1_Tick, so callers must keep the count
            // below Maximum.
            progressBar1.Value = progressBar1.Value + 1;
            progressBar1.Refresh();
        }

        #endregion

    }
}
