using MultiViewTree;

/// <summary>
/// Selection change callback carrying entry event arguments.
/// </summary>
internal delegate void SelectionEventHandler(object sender, EntryEventArgs e);
