namespace MyWPFControl.Controls.IconPack;

internal partial class PackIconDataFactory
{
}
