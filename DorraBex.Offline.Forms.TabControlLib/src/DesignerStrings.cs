/*
 * Holds the category names shown in the property designer.
 */
namespace DorraBex.Offline.Forms.TabControlLib
{
	sealed class DesignerStrings
	{
		internal const string CatLayout = "Layout";
		internal const string CatAppearance = "Appearance";
	}
}
