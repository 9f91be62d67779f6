namespace MyWPFControl.Controls;

/// <summary>
/// 图片按钮的中图片位置
/// </summary>
public enum ButtonPosition
{
    /// <summary>
    /// Null is first, so it is the default value of this enum.
    /// </summary>
    Null,

    /// <summary>
    /// 图片在右侧
    /// </summary>
    Right
}
