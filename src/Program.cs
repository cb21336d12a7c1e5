using System;
using System.Windows.Forms;

namespace PassVolt
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(FormProvider.LoginScreen);
        }
    }
}
