// Replacement for the commercial DotNetBar enums: only the members FrmProgress uses.
namespace DevComponents.DotNetBar
{
    public enum eDotNetBarStyle
    {
        StyleManagerControlled,
        OfficeXP
    }

    public enum eColorSchemePart
    {
        PanelBackground,
        PanelBackground2,
        PanelBorder,
        PanelText
    }

    public enum eBorderType
    {
        SingleLine
    }

    public enum eCornerType
    {
        Square
    }
}
