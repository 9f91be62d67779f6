using System.Collections.Generic;

namespace MyWPFControl.Controls.IconPack;

internal partial class PackIconDataFactory
{
    /// <summary>
    /// 图标种类对应的路径数据（简单占位图形）
    /// </summary>
    internal static IDictionary<PackIconKind, string> Create() => new Dictionary<PackIconKind, string>
    {
        { PackIconKind.Check, "M3,13 L5,11 L9,15 L19,5 L21,7 L9,19 Z" },
        { PackIconKind.Close, "M5,7 L7,5 L12,10 L17,5 L19,7 L14,12 L19,17 L17,19 L12,14 L7,19 L5,17 L10,12 Z" },
        { PackIconKind.Plus, "M10,4 H14 V10 H20 V14 H14 V20 H10 V14 H4 V10 H10 Z" },
        { PackIconKind.Minus, "M4,10 H20 V14 H4 Z" }
    };
}
