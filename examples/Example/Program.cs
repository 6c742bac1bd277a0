// The README's example: fills a document on the HWP stand-in (stubs/HwpObject) while FrmProgress
// shows, protects and masks its personal data, and prints the document.
using System;
using System.Text;
using HwpObjectLib;
using melriTra;
using velvetixPOP;

namespace Example
{
    class Program
    {
        [STAThread]
        static void Main()
        {
            Console.OutputEncoding = new UTF8Encoding(false);
            HwpDefinitions.hwpCurVersion4auto = "2020";
            var hwp = new HwpObject("성명: ", "");

            using (var progress = new FrmProgress())
            {
                progress.Show();
                progress.SetVal(100, 0, "필드 채우기");
                hwp.SetPos(0, 0, 4);
                hwp.InsertFieldTemplate("성명", "이름을 넣으세요", "", 0, true);
                hwp.InsertFieldText("성명", "홍길동");

                progress.SetVal(100, 0, "연락처 쓰기");
                hwp.MoveLastPage();
                hwp.InsertText("연락처: 010-1234-5678, melri@example.com");

                progress.SetVal(100, 0, "개인정보 보호");
                hwp.SetPrivateInfoPasswordM();
                hwp.PrivateInfoHwp();
            }

            Console.WriteLine(hwp.Text);
            Console.WriteLine("PrivateInfoCount: " + HwpDefinitions.PrivateInfoCount);
        }
    }
}
