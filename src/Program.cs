using System;
using System.Windows.Forms;
using GarreDor.Common;
namespace PrjPrinter
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        /// 

        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            // Under Mono, GDI text (TextRenderer) is measured shorter than it is drawn, so auto-sized
            // labels on the canvas lose their text; GDI+ text rendering is used there instead.
            Application.SetCompatibleTextRenderingDefault(Cls_Print.BlnMono);
            // Expects two arguments: an integer company code, then the transaction year.
            if (args.Length > 1)
            {
                GlobalVariables.companyCode = Int32.Parse(args[0]);
                GlobalVariables.TranYear = args[1];
                // Fixed here for the session, whatever the machine's culture is.
                GlobalVariables.DateFormat = "dd/MM/yyyy";

            }
            else
            {
                MessageBox.Show("Company Name not configured");
                Application.Exit();
                // No message loop runs yet, so this return is what stops the editor from opening.
                return;
            }
           
                Application.Run(new FrmNewPrintProfile());
            


        }
    }
}
