/*
 * Builds a context menu of the applications that can open a given file, collected from the
 * registry. LoadHandlersFor clears the list, gathers handlers from the extension's key under
 * HKEY_CLASSES_ROOT and from a per-user key under HKEY_CURRENT_USER, then calls BuildMenu.
 * BuildMenu replaces the added menu items with one per handler. Selecting an item raises
 * itemClicked. SetPreferredHandler moves a handler to the front of the per-user ordering string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO;
using System.Drawing;
using System.Diagnostics;
using System.Runtime.CompilerServices;

internal sealed class OpenWithMenu : ContextMenuBuilderBase
{
    private ViewEventHandler itemClicked;
    private List<OpenWithHandler> handlers = new List<OpenWithHandler>();

    public OpenWithMenu(ContextMenuStrip menu, ToolStripItem anchorItem)
        : base(menu, anchorItem)
    {
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddItemClicked(ViewEventHandler handler)
    {
        this.itemClicked = (ViewEventHandler) Delegate.Combine(this.itemClicked, handler);
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveItemClicked(ViewEventHandler handler)
    {
        this.itemClicked = (ViewEventHandler) Delegate.Remove(this.itemClicked, handler);
    }

    protected override void OnItemSelected(object tag)
    {
        // Anything that is not a SourceEventArgs becomes null, and subscribers receive that null.
        this.OnItemClicked(tag as SourceEventArgs);
    }

    private void OnItemClicked(SourceEventArgs e)
    {
        ViewEventHandler handler = this.itemClicked;
        if (handler != null)
        {
            handler(this, e);
        }
    }

    /// <summary>
    /// Sources are read in this order: the extension's default progId, its progId value names, its
    /// application list, the perceived type's application list, per-user progIds, then the per-user
    /// list. Because AddHandler skips a file name it already holds, the earliest source offering a
    /// program wins. Returns true only for two or more handlers, and the menu is rebuilt in every
    /// case.
    /// </summary>
    public bool LoadHandlersFor(string path)
    {
        this.handlers.Clear();
        string extension = Path.GetExtension(path).ToLower();
        RegistryKey classesRoot = Registry.ClassesRoot;
        RegistryKey extensionKey = classesRoot.OpenSubKey(extension);
        if (extensionKey != null)
        {
            string progId = Helpers.GetRegistryString(extensionKey, string.Empty);
            if (!string.IsNullOrEmpty(progId))
            {
                this.AddHandler(Registry.ClassesRoot.OpenSubKey(progId), true, path, extension);
            }
            RegistryKey progIdsKey = extensionKey.OpenSubKey(ResourceStrings.GetString(102202350));
            if (progIdsKey != null)
            {
                foreach (string progIdName in progIdsKey.GetValueNames())
                {
                    if (!string.IsNullOrEmpty(progIdName))
                    {
                        this.AddHandler(Registry.ClassesRoot.OpenSubKey(progIdName), false, path, extension);
                    }
                }
            }
            RegistryKey listKey = extensionKey.OpenSubKey(ResourceStrings.GetString(102202244));
            if (listKey != null)
            {
                this.AddHandlersFromApplications(listKey.GetSubKeyNames(), path, extension);
            }
            string perceivedType = Helpers.GetRegistryString(extensionKey, ResourceStrings.GetString(102202257));
            if (!string.IsNullOrEmpty(perceivedType))
            {
                RegistryKey associationKey = Registry.ClassesRoot.OpenSubKey(ResourceStrings.GetString(102202285) + perceivedType);
                if (associationKey != null)
                {
                    RegistryKey associationListKey = associationKey.OpenSubKey(ResourceStrings.GetString(102202244));
                    if (associationListKey != null)
                    {
                        this.AddHandlersFromApplications(associationListKey.GetSubKeyNames(), path, extension);
                    }
                }
            }
        }
        RegistryKey userKey = Registry.CurrentUser.OpenSubKey(ResourceStrings.GetString(102202179) + extension);
        if (userKey != null)
        {
            RegistryKey userProgIdsKey = userKey.OpenSubKey(ResourceStrings.GetString(102202350));
            if (userProgIdsKey != null)
            {
                foreach (string progIdName in userProgIdsKey.GetValueNames())
                {
                    if (!string.IsNullOrEmpty(progIdName))
                    {
                        this.AddHandler(Registry.ClassesRoot.OpenSubKey(progIdName), false, path, extension);
                    }
                }
            }
            RegistryKey userListKey = userKey.OpenSubKey(ResourceStrings.GetString(102202244));
            if (userListKey != null)
            {
                string mruList = Helpers.GetRegistryString(userListKey, ResourceStrings.GetString(102202124));
                if (!string.IsNullOrEmpty(mruList))
                {
                    // Each character of mruList names a value holding an application name. For
                    // example, "ba" reads value b and then value a, so that order is kept.
                    for (int index = 0; index <= (mruList.Length - 1); index++)
                    {
                        string letter = mruList[index].ToString();
                        string application = Helpers.GetRegistryString(userListKey, letter);
                        if (!string.IsNullOrEmpty(application))
                        {
                            string[] applicationNames = new string[] { application };
                            this.AddHandlersFromApplications(applicationNames, path, extension);
                        }
                    }
                }
            }
        }
        this.BuildMenu();
        return (this.handlers.Count > 1);
    }

    /// <summary>
    /// An application is added only if its key exists and SupportsExtension accepts the extension.
    /// </summary>
    private void AddHandlersFromApplications(string[] applicationNames, string path, string extension)
    {
        foreach (string applicationName in applicationNames)
        {
            RegistryKey key = Registry.ClassesRoot.OpenSubKey(ResourceStrings.GetString(102202130) + applicationName);
            if ((key != null) && this.SupportsExtension(extension, key))
            {
                this.AddHandler(key, false, path, extension);
            }
        }
    }

    /// <summary>
    /// Uses the shell key's command and DDE subkeys. If the command subkey is missing, it falls
    /// back to the first verb subkey the registry lists.
    /// </summary>
    private void AddHandler(RegistryKey key, bool isDefault, string path, string extension)
    {
        if (key != null)
        {
            RegistryKey shellKey = key.OpenSubKey(ResourceStrings.GetString(102202158));
            if (shellKey != null)
            {
                RegistryKey commandKey = shellKey.OpenSubKey(ResourceStrings.GetString(102202162));
                RegistryKey ddeKey = shellKey.OpenSubKey(ResourceStrings.GetString(102201551));
                if (commandKey == null)
                {
                    string[] verbs = shellKey.GetSubKeyNames();
                    if (!Helpers.IsNullOrEmpty(verbs))
                    {
                        commandKey = shellKey.OpenSubKey(verbs[0] + ResourceStrings.GetString(102201560));
                        ddeKey = shellKey.OpenSubKey(verbs[0] + ResourceStrings.GetString(102201577));
                    }
                }
                OpenWithHandler item = this.CreateHandler(commandKey, key, ddeKey, path, extension);
                if (item != null)
                {
                    // Duplicates are matched by exact, case-sensitive file name, and the first
                    // handler added is kept.
                    if (this.handlers.Where<OpenWithHandler>(existing => existing.FileName() == item.FileName()).Count() == 0)
                    {
                        this.handlers.Add(item);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns null when there is no command key or default value, or when the program neither ends
    /// with the program marker nor exists as a file. An expandable-string value has its environment
    /// variables expanded first.
    /// </summary>
    private OpenWithHandler CreateHandler(RegistryKey commandKey, RegistryKey applicationKey, RegistryKey ddeKey, string path, string extension)
    {
        if (commandKey == null)
        {
            return null;
        }
        string command = Helpers.GetRegistryString(commandKey, string.Empty);
        if (string.IsNullOrEmpty(command))
        {
            return null;
        }
        if (commandKey.GetValueKind(string.Empty) == RegistryValueKind.ExpandString)
        {
            command = Environment.ExpandEnvironmentVariables(command);
        }
        string program;
        string programArguments;
        string module;
        string arguments;
        CommandLine.SplitCommandLine(command, out program, out programArguments, out module, out arguments);
        if (!program.EndsWith(ResourceStrings.GetString(102195083), StringComparison.InvariantCultureIgnoreCase) && !File.Exists(program))
        {
            return null;
        }
        // replaced records whether a path placeholder was present, and DDE details are only read
        // when none was.
        bool replaced = CommandLine.ReplacePlaceholders(ref arguments, path);
        string text = this.GetFriendlyName(applicationKey);
        // Menu text falls back in three steps. First the registry friendly name, then the
        // version-info description of the module or program, looking up a bare file name in the
        // system directory, then program and arguments joined.
        if (string.IsNullOrEmpty(text))
        {
            try
            {
                string fileName = string.IsNullOrEmpty(module) ? program : module;
                if (string.IsNullOrEmpty(Path.GetDirectoryName(fileName)))
                {
                    fileName = Path.Combine(Environment.SystemDirectory, fileName);
                }
                text = FileVersionInfo.GetVersionInfo(fileName).FileDescription;
            }
            catch
            {
            }
        }
        if (string.IsNullOrEmpty(text))
        {
            text = program + ResourceStrings.GetString(102195186) + programArguments;
        }
        OpenWithHandler item = new OpenWithHandler();
        item.Extension(extension);
        // FileName is what duplicates and SetPreferredHandler match on. It is the module when
        // there is one, else the program's file name.
        if (!string.IsNullOrEmpty(module))
        {
            item.FileName(module);
        }
        else
        {
            item.FileName(Path.GetFileName(program));
        }
        item.MenuText(text);
        item.ProgramPath(program);
        item.ProgramArguments(programArguments);
        item.Module(module);
        item.Arguments(arguments);
        if (!replaced && (ddeKey != null))
        {
            string ddeCommand = Helpers.GetRegistryString(ddeKey, string.Empty);
            RegistryKey applicationNameKey = ddeKey.OpenSubKey(ResourceStrings.GetString(102201598));
            string ddeApplication = Helpers.GetRegistryString(applicationNameKey, string.Empty);
            RegistryKey topicKey = ddeKey.OpenSubKey(ResourceStrings.GetString(102201480));
            string ddeTopic = Helpers.GetRegistryString(topicKey, string.Empty);
            // DDE is enabled only when the command, application and topic are all non-empty.
            if ((!string.IsNullOrEmpty(ddeCommand) && !string.IsNullOrEmpty(ddeApplication)) && !string.IsNullOrEmpty(ddeTopic))
            {
                item.UsesDde(true);
                CommandLine.ReplacePlaceholders(ref ddeCommand, path);
                item.DdeCommand(ddeCommand);
                item.DdeApplication(ddeApplication);
                item.DdeTopic(ddeTopic);
            }
        }
        return item;
    }

    private void BuildMenu()
    {
        this.RemoveAddedItems();
        foreach (OpenWithHandler item in this.handlers)
        {
            Image icon = null;
            // Uses the module's first icon when a module is set, else the program file's icon.
            if (!string.IsNullOrEmpty(item.Module()))
            {
                icon = NativeMethods.ExtractIconImage(item.Module(), 0, false);
            }
            else
            {
                icon = FileTransfer.GetFileIcon(item.ProgramPath(), false, false);
            }
            this.AddMenuItem(item.MenuText(), null, icon, new SourceEventArgs(item), null);
        }
    }

    private string GetFriendlyName(RegistryKey applicationKey)
    {
        return DisplayFormatter.ReadRegistryValue(applicationKey, ResourceStrings.GetString(102201500));
    }

    /// <summary>
    /// An application without this subkey accepts every extension. With it, the extension must
    /// exactly match a value name, including case, and LoadHandlersFor passes it lowercased.
    /// </summary>
    private bool SupportsExtension(string extension, RegistryKey applicationKey)
    {
        bool supported;
        RegistryKey key = applicationKey.OpenSubKey(ResourceStrings.GetString(102201514));
        if (key != null)
        {
            string match = (from valueName in key.GetValueNames()
                            where valueName == extension
                            select valueName).FirstOrDefault<string>();
            supported = !string.IsNullOrEmpty(match);
        }
        else
        {
            supported = true;
        }
        return supported;
    }

    /// <summary>
    /// Opens the per-user key writable and finds the first value whose data equals the handler's
    /// file name, ignoring case. That value's name is removed from mruList and placed first, so
    /// "abc" with a match in c becomes "cab". Nothing is written when the key, mruList or a match
    /// is missing.
    /// </summary>
    public void SetPreferredHandler(OpenWithHandler handler)
    {
        RegistryKey key = Registry.CurrentUser.OpenSubKey(ResourceStrings.GetString(102202179) + handler.Extension() + ResourceStrings.GetString(102201409), true);
        if (key != null)
        {
            string mruList = Helpers.GetRegistryString(key, ResourceStrings.GetString(102202124));
            if (!string.IsNullOrEmpty(mruList))
            {
                foreach (string valueName in key.GetValueNames())
                {
                    string value = Helpers.GetRegistryString(key, valueName);
                    if (string.Compare(value, handler.FileName(), true) == 0)
                    {
                        int index = mruList.IndexOf(valueName);
                        if (index != -1)
                        {
                            mruList = mruList.Remove(index, 1);
                        }
                        mruList = valueName + mruList;
                        key.SetValue(ResourceStrings.GetString(102202124), mruList, RegistryValueKind.String);
                        key.Close();
                        return;
                    }
                }
            }
            key.Close();
        }
    }
}
