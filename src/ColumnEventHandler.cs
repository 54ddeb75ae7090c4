/// <summary>
/// Column header event callback (clicked, resized) carrying column event arguments.
/// </summary>
internal delegate void ColumnEventHandler(object sender, ColumnEventArgs e);
