using System.Windows.Controls;

namespace AS.EntroScripter.Views
{
    /// <summary>
    /// The Script tab: the author, description and script text, edited in place
    /// </summary>
    public partial class Script : UserControl
    {
        public Script()
        {
            this.InitializeComponent();
        }
    }
}
