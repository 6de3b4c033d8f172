using System.Windows.Controls;

namespace AS.EntroScripter.Views
{
    /// <summary>
    /// The File tab: Save, Export and the recently used files
    /// </summary>
    public partial class File : UserControl
    {
        public File()
        {
            this.InitializeComponent();
        }
    }
}
