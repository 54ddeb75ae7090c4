/// <summary>
/// Folder event callback carrying item event arguments.
/// </summary>
internal delegate void FolderEventHandler(object sender, ColumnEventArgs e);
