/*
 * Engineer-mode main window that builds its services by hand, loads saved settings before anything
 * reads them, and hands everything to the view model. The MRU service is created first because
 * FileManagerService and SettingsManager share that same instance. Globals.EngineerMode is already
 * true when this window is created, so AppSettings uses its engineer-specific element. On close,
 * the window's current size and position are copied back into AppSettings and all registered
 * settings are saved.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Diagnostics;
using Telerik.Windows.Controls;

namespace AS.EntroScripter
{
    /// <summary>
    /// Interaction logic for MainWindowEngineer.xaml
    /// </summary>
    public partial class EngineerMainWindow
    {
        private IEntroScripterViewModel _viewModel;
        private IEntroScript _settings;
        private IFileManagerService _fileManager;
        private IMRUService _mru;
        private ILoggingService _logService;
        private IAppSettings _appSettings;
        private ISettingsManager _settingsManager;
        private ISettingsManagerRepository _settingsRepository;

        public EngineerMainWindow()
        {
            StyleManager.ApplicationTheme = new Windows8TouchTheme();
            Windows8Palette.Palette.AccentColor = Color.FromArgb(255, 85, 113, 153);
            Windows8TouchPalette.Palette.AccentColor = Color.FromArgb(255, 85, 113, 153);
         
            _settings = new EntroScript();
            _mru = new MRUService();
            _fileManager = new FileManagerService(this._mru);
            _logService = new LoggingService();
            _appSettings = new AppSettings();
            _settingsRepository = new SettingsManagerRepository();
            _settingsManager = new SettingsManager(_settingsRepository);
            _settingsManager.Register(_appSettings);
            _settingsManager.Register(_mru);
            // Load must run after both Register calls and before the view model and the size
            // checks below read the values.
            _settingsManager.Load();

            _viewModel = new EntroScripterViewModel(_settings, _fileManager, _logService, _appSettings, _settingsManager,this);
          
            InitializeComponent();    

            //Telerik didn't seem to support ICONs, so overriding the icon to my own
            System.Windows.Controls.Image appIcon = new System.Windows.Controls.Image();
            appIcon.Source = BitmapFrame.Create(new Uri("pack://application:,,,/Resources/EntroScripter48.png"));
            this.Icon = appIcon;

            // A zero height or width means no size was saved, e.g. on first run, so the sizes from
            // the XAML are kept.
            if(_appSettings.Height > 0 && _appSettings.Width > 0)
            {
                this.Height = _appSettings.Height;
                this.Width = _appSettings.Width;
                // Any positive coordinate counts as a saved position, so startup switches to
                // Manual to honour Left and Top. With both at 0, the saved start mode is used
                // instead.
                if (_appSettings.XPos > 0 || _appSettings.YPos > 0)
                {
                    this.WindowStartupLocation = System.Windows.WindowStartupLocation.Manual;
                }
                else
                {
                    this.WindowStartupLocation = _appSettings.WindowStartPosition;
                }
                this.Left = _appSettings.XPos;
                this.Top = _appSettings.YPos;
            }
            this.DataContext = _viewModel;
            _File.DataContext = _viewModel.FileVM;
            _Script.DataContext = _viewModel.Script;

            _viewModel.FileLoaded += _viewModel_FileLoaded;
        }

        private void _viewModel_FileLoaded(object sender, EventArgs e)
        {
            //Switch to Script as its been loaded
            _tiScript.IsSelected = true;
        }

        private void RadWindow_Closed(object sender, WindowClosedEventArgs e)
        {
            _appSettings.WindowStartPosition = this.WindowStartupLocation;
            // The casts drop the fractional part of WPF's double sizes so they fit the int
            // settings.
            _appSettings.Height = (int)this.Height;
            _appSettings.Width = (int)this.Width;
            _appSettings.XPos = (int)this.Left;
            _appSettings.YPos = (int)this.Top;
            // Saving must come after the copies above so the new values are the ones written.
            _settingsManager.Save();
            RadWindowManager.Current.CloseAllWindows();
        }        
    }
}
