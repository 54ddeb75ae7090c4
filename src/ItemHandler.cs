/// <summary>
/// A callback that takes one TreeItem, with no sender and no result.
/// </summary>
internal delegate void ItemHandler(TreeItem item);
