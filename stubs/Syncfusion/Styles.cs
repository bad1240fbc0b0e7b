// Stand-in for Syncfusion's look settings (themes, visual styles): plain values that the controls of
// this replacement keep but do not paint differently.
namespace Syncfusion.Windows.Forms
{
    public enum Office2007Theme
    {
        Base,
        Blue,
        Silver,
        Black,
        Managed
    }

    public enum VisualStyle
    {
        Default,
        Office2003,
        Office2007,
        Office2007Outlook,
        Office2010,
        Office2010Silver,
        Metro
    }

    public enum GridVisualStyles
    {
        SystemTheme,
        Office2007Blue,
        Office2007Silver,
        Office2007Black,
        Office2010Blue
    }
}
