using System;
using System.Windows.Forms;

namespace melriTra
{
    /// <summary>
    /// 공통으로 사용하는 메시지와 화면 처리
    /// </summary>
    public class clsMCommon
    {
        /// <summary>
        /// 예외 내용을 메시지 창으로 표시
        /// </summary>
        /// <param name="ex"></param>
        public static void WMsg(Exception ex)
        {
            MessageBox.Show(ex.ToString());
        }

        /// <summary>
        /// 메시지를 제목과 함께 메시지 창으로 표시
        /// </summary>
        /// <param name="message"></param>
        /// <param name="caption"></param>
        public static void WMsg(string message, string caption)
        {
            MessageBox.Show(message, caption);
        }

        /// <summary>
        /// 대기중인 윈도우 메시지를 처리
        /// </summary>
        public static void DoEvents()
        {
            Application.DoEvents();
        }
    }
}
