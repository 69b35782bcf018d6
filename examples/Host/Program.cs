// Example host: plays the ERP shell's part. It signs a user of the data in (QUABENIA_USER, default
// "admin"), shows a main window with one button per job and opens that part the way the shell would,
// printing what comes back to standard output. "Host.exe JOBNAME" opens that job at once.
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Dorvitec.Generic;

namespace Host
{
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            Application.EnableVisualStyles();
            string user = Environment.GetEnvironmentVariable("QUABENIA_USER");
            Jobs.Global = GlobalDorvitec.SignIn(string.IsNullOrEmpty(user) ? "admin" : user);
            MethodInfo[] jobs = typeof(Jobs).GetMethods(BindingFlags.Public | BindingFlags.Static)
                .Where(m => m.GetParameters().Length == 0 && m.ReturnType == typeof(void)).OrderBy(m => m.Name).ToArray();
            if (args.Length > 0)
            {
                MethodInfo job = jobs.FirstOrDefault(m => m.Name.Equals(args[0], StringComparison.OrdinalIgnoreCase));
                if (job == null)
                {
                    Console.Error.WriteLine("Unknown job: " + args[0] + ". Jobs: " + string.Join(", ", jobs.Select(m => m.Name)));
                    return 2;
                }
                job.Invoke(null, null);
                return 0;
            }
            Form main = new Form();
            main.Text = "QuabeNia example host - " + Jobs.Global.UserName;
            FlowLayoutPanel panel = new FlowLayoutPanel();
            panel.Dock = DockStyle.Fill;
            foreach (MethodInfo job in jobs)
            {
                Button button = new Button();
                button.Text = job.Name;
                button.Size = new Size(130, 32);
                MethodInfo run = job;
                button.Click += (s, e) => run.Invoke(null, null);
                panel.Controls.Add(button);
            }
            main.Controls.Add(panel);
            main.ClientSize = new Size(560, 300);
            Application.Run(main);
            return 0;
        }
    }
}
