using AS.EntroScripter;
using System;
using System.Linq;
using System.Reflection;
using AS.EntroScripter.Helpers;
using System.Windows;
using Telerik.Windows.Controls;
using System.Threading;

namespace EntroScripter
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        private RadWindow _mw;

        /// <summary>
        /// Use this to allow resources to be embdedded into exe, as opposed to ILMerge etc.
        /// the solution then references these resources
        /// </summary>
        [STAThread]
        public static void Main()
        {
            // Registered before the App is constructed so that Telerik and other dependent
            // assemblies can be resolved from resources embedded in this executable.
            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) =>
            {
                Assembly a = Assembly.GetExecutingAssembly();
                // This keeps the simple name from a full or simple assembly name, so
                // "Telerik.Windows.Controls, Version=..., Culture=neutral" becomes
                // "Telerik.Windows.Controls.dll".
                string sDllName = args.Name.Split(',')[0] + ".dll";
                // Resource names carry a namespace prefix, so they are matched by suffix. The
                // first matching resource wins.
                var names = a.GetManifestResourceNames().Where(s => s.EndsWith(sDllName));
                if (names.Count() > 0)
                {
                    string sResourceName = names.First();
                    using (var stream = a.GetManifestResourceStream(sResourceName))
                    {
                        if (stream == null)
                            return null;
                        byte[] block = new byte[stream.Length];
                        // ReSharper disable MustUseReturnValue
                        stream.Read(block, 0, block.Length);
                        // ReSharper restore MustUseReturnValue
                        return Assembly.Load(block);
                    }
                }
                else
                {
                    // Returning null lets the runtime carry on with its normal load failure.
                    return null;
                }
            };

            App app = new App();

            app.InitializeComponent();
            app.Run();
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            Thread.Sleep(250);
            
            // The argument must be exactly "ENG". The match is case-sensitive and covers the whole
            // argument.
            if(e.Args.Contains("ENG"))
            {
                // Set before the window is constructed, because its constructor loads settings and
                // AppSettings picks its XML element name from this flag.
                Globals.EngineerMode = true;
                _mw = new EngineerMainWindow();
                _mw.Show();
            }
            else
            {
                Globals.EngineerMode = false;
                _mw = new MainWindow();
                _mw.Show();
            }
            base.OnStartup(e);
        }
    }

}
