using System;

namespace XL_Upload
{
    // Does the caller's part, as a spreadsheet's macro would: creates XL_Upload, holds it as
    // IXL_Upload and calls one job.
    //   Example <drawing> <output.xml>   prints the path that ExtractAttributes returns
    //   Example sso <url>                prints the token, an empty line when the dialog was closed
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            IXL_Upload upload = new XL_Upload();
            Console.WriteLine(args[0] == "sso" ? upload.SSOAuthenticate(args[1]) : upload.ExtractAttributes(args[0], args[1]));
        }
    }
}
