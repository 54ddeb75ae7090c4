internal abstract partial class NodeContainer
{
    // Matches a folder by name, ignoring case
    private sealed partial class FolderNameFilter
    {
        public bool Matches(FolderEntry folder)
        {
            return string.Compare(folder.GetName(), name, true) == 0;
        }
    }

    // Matches a file by name, ignoring case
    private sealed partial class FileNameFilter
    {
        public bool Matches(FileEntry file)
        {
            return string.Compare(file.GetName(), name, true) == 0;
        }
    }
}
