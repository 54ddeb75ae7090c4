/*
 * Two count modes; BrowserSettingsSection stores one as HorizontalItemCountType.
 */
using MultiViewTree.Configuration;

internal enum ItemCountMode
{
	Automatic,
	Custom
}
