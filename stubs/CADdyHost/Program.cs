// The short host example: CADdyHost [-home DIR] [-exe DIR] <add-in.dll> <ProgId> [script]
// loads the add-in into the CAD host stand-in, calls Init, runs the lines of the script (or of
// standard input) as host input, prints what the host shows and calls Exit at the end.
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace CADdyHost
{
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            string home = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "CADdyHost");
            string exe = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            int i = 0;
            for (; i + 1 < args.Length && args[i].StartsWith("-"); i += 2)
            {
                if (args[i] == "-home") home = args[i + 1];
                else if (args[i] == "-exe") exe = args[i + 1];
                else return Usage();
            }
            if (args.Length - i < 2 || args.Length - i > 3)
                return Usage();

            Directory.CreateDirectory(home);
            var host = new Host(home, exe);
            host.Load(args[i], args[i + 1]);
            TextReader script = args.Length - i == 3 ? new StreamReader(args[i + 2]) : Console.In;
            // The message loop runs while the next line is read, so that the add-ins' dialogs
            // answer the mouse and keyboard; each line runs on this thread, in order.
            var loop = new ApplicationContext();
            var owner = new Control();
            owner.CreateControl();
            new Thread(() =>
            {
                using (script)
                {
                    string line;
                    while ((line = script.ReadLine()) != null)
                        owner.Invoke(new MethodInvoker(() => host.Run(line)));
                }
                owner.Invoke(new MethodInvoker(() => { host.Exit(); loop.ExitThread(); }));
            }) { IsBackground = true }.Start();
            Application.Run(loop);
            return 0;
        }

        static int Usage()
        {
            Console.Error.WriteLine("usage: CADdyHost [-home DIR] [-exe DIR] <add-in.dll> <ProgId> [script]");
            return 2;
        }
    }
}
