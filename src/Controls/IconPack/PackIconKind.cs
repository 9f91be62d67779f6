namespace MyWPFControl.Controls.IconPack;

/// <summary>
/// 图标种类
/// </summary>
public enum PackIconKind
{
    None,
    Check,
    Close,
    Plus,
    Minus
}
