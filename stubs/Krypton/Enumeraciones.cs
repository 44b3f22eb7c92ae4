// Sustituto del kit Krypton: los enumerados que usan los diseñadores (solo los valores usados; no hay motor de estilos)
namespace ComponentFactory.Krypton.Toolkit
{
    public enum DataGridViewStyle
    {
        Custom1
    }

    public enum GridStyle
    {
        Custom1
    }

    public enum PaletteBackStyle
    {
        GridBackgroundList,
        GridBackgroundCustom1
    }

    public enum PaletteBorderStyle
    {
        ButtonLowProfile
    }

    public enum HeaderStyle
    {
        Custom1,
        Custom2
    }
}
