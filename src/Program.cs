// Program.cs: 응용 프로그램의 주 진입점을 정의합니다.

using System;
using System.Windows.Forms;

namespace LogoSelect
{
    static class Program
    {
        /// <summary>
        /// 해당 응용 프로그램의 주 진입점입니다.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // This must run before any window is created, so it has to stay ahead of constructing
            // the LogoSel form.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new LogoSel());
        }
    }
}                    
