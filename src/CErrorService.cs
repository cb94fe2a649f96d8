/*
 * Routes error messages by kind: communication, general and validation errors are shown in a
 * message box, while database errors are only appended, with a timestamp, to a text file in the
 * application's startup folder.
 */
namespace CYBEMEX
{
    using System;
    using System.IO;
    using System.Windows.Forms;

    public class CErrorService
    {
        public CErrorService()
        {
        }

        public static void ProcessCommError(string ErrorMsg)
        {
            MessageBox.Show(ErrorMsg);
        }

        public static void ProcessDBError(string ErrorMsg)
        {
            string path = Application.StartupPath + @"\ProcessDBError.txt";
            // The writer opens in append mode and is disposed after one line, so the log grows
            // across runs and is closed between calls.
            using (StreamWriter writer = new StreamWriter(path, true))
            {
                string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + ":" + ErrorMsg;
                writer.WriteLine(line);
            }
        }

        public static void ProcessError(string ErrorMsg)
        {
            MessageBox.Show(ErrorMsg);
        }

        public static void ProcessValidationError(string ErrorMsg)
        {
            MessageBox.Show(ErrorMsg);
        }
    }
}
