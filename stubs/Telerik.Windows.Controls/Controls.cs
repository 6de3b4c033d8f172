// Stand-in for Telerik's tab, button and theming types, which no registry here serves (see the
// README): the controls are WPF's own, and the theme and palettes only hold what is set on them.
using System.Windows.Controls;
using System.Windows.Media;

namespace Telerik.Windows.Controls
{
    public class RadTabControl : TabControl
    {
    }

    public class RadTabItem : TabItem
    {
    }

    public class RadButton : Button
    {
    }

    public class Theme
    {
    }

    public class Windows8TouchTheme : Theme
    {
    }

    public static class StyleManager
    {
        public static Theme ApplicationTheme { get; set; }
    }

    public class Windows8Palette
    {
        public static readonly Windows8Palette Palette = new Windows8Palette();

        public Color AccentColor { get; set; }
    }

    public class Windows8TouchPalette
    {
        public static readonly Windows8TouchPalette Palette = new Windows8TouchPalette();

        public Color AccentColor { get; set; }
    }
}
