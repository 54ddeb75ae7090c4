using MultiViewTree;

/// <summary>
/// Callback for a chosen menu entry, carrying entry event arguments.
/// </summary>
internal delegate void SelectionEventHandler(object sender, EntryEventArgs e);
