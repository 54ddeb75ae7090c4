internal abstract partial class NodeContainer
{
    // Matches a file by name, ignoring case
    private sealed partial class NameFilter
    {
        public bool Matches(FolderEntry file)
        {
            return string.Compare(file.GetName(), name, true) == 0;
        }
    }

    // Matches a folder by name, ignoring case
    private sealed partial class FolderNameFilter
    {
        public bool Matches(FileEntry folder)
        {
            return string.Compare(folder.GetName(), name, true) == 0;
        }
    }
}
