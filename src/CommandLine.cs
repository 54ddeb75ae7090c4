/*
 * Splits a registry-style command line into the program, the program's own arguments, a module
 * name and the trailing arguments. Separators and markers all come from resource strings.
 * SplitCommandLine first cuts off trailing arguments at the position FindArgumentsStart reports,
 * then splits the rest at a program marker. ReplacePlaceholders later substitutes a file path into
 * the trailing arguments.
 */
using System;

internal static class CommandLine
{
    /// <summary>
    /// Every out value is set, to an empty string when its part is absent; module is programArguments
    /// with a leading and trailing marker removed.
    /// </summary>
    public static void SplitCommandLine(string commandLine, out string program, out string programArguments, out string module, out string arguments)
    {
        program = string.Empty;
        programArguments = string.Empty;
        arguments = string.Empty;
        string command = string.Empty;
        // Everything before the separator position becomes the command, and the separator itself
        // starts the trailing arguments.
        int index = FindArgumentsStart(commandLine);
        if (index != -1)
        {
            command = StringHelper.Left(commandLine, index);
            arguments = commandLine.Substring(index);
        }
        else
        {
            command = commandLine;
        }
        command = command.Trim();
        // The search ignores case. When it matches, program keeps the marker at its end and the
        // remainder goes to programArguments; otherwise the whole command is the program.
        int programEnd = command.IndexOf(ResourceStrings.GetString(102195083), StringComparison.InvariantCultureIgnoreCase);
        if (programEnd != -1)
        {
            program = StringHelper.Left(command, programEnd + ResourceStrings.GetString(102195083).Length);
            programArguments = command.Substring(programEnd + ResourceStrings.GetString(102195083).Length);
        }
        else
        {
            program = command;
        }
        program = program.Trim();
        programArguments = programArguments.Trim();
        arguments = arguments.Trim();
        // The same resource string is trimmed from the front and back of program, and module is
        // programArguments with that string trimmed the same way.
        program = StringHelper.TrimPrefix(program, ResourceStrings.GetString(102194461));
        program = StringHelper.TrimSuffix(program, ResourceStrings.GetString(102194461));
        module = StringHelper.TrimPrefix(programArguments, ResourceStrings.GetString(102194461));
        module = StringHelper.TrimSuffix(module, ResourceStrings.GetString(102194461));
    }

    /// <summary>
    /// Tries each separator in a fixed priority order and returns where the first one found occurs,
    /// not the earliest position across all of them. Returns -1 when none occurs. Only two of the
    /// lookups ignore case.
    /// </summary>
    private static int FindArgumentsStart(string commandLine)
    {
        int index = commandLine.IndexOf(ResourceStrings.GetString(102194445));
        if (index == -1)
        {
            index = commandLine.IndexOf(ResourceStrings.GetString(102201437));
        }
        if (index == -1)
        {
            index = commandLine.IndexOf(ResourceStrings.GetString(102201445));
        }
        if (index == -1)
        {
            index = commandLine.IndexOf(ResourceStrings.GetString(102201454), StringComparison.InvariantCultureIgnoreCase);
        }
        if (index == -1)
        {
            index = commandLine.IndexOf(ResourceStrings.GetString(102201459));
        }
        if (index == -1)
        {
            index = commandLine.IndexOf(ResourceStrings.GetString(102201466), StringComparison.InvariantCultureIgnoreCase);
        }
        return index;
    }

    /// <summary>
    /// Replaces every occurrence of three placeholder strings with path and returns true if any was
    /// present. The first two are also separators in FindArgumentsStart, so arguments cut at one of
    /// them begin with it.
    /// </summary>
    public static bool ReplacePlaceholders(ref string text, string path)
    {
        bool replaced = false;
        if (text.IndexOf(ResourceStrings.GetString(102201459)) > -1)
        {
            text = text.Replace(ResourceStrings.GetString(102201459), path);
            replaced = true;
        }
        if (text.IndexOf(ResourceStrings.GetString(102201466)) > -1)
        {
            text = text.Replace(ResourceStrings.GetString(102201466), path);
            replaced = true;
        }
        if (text.IndexOf(ResourceStrings.GetString(102201357)) > -1)
        {
            text = text.Replace(ResourceStrings.GetString(102201357), path);
            replaced = true;
        }
        return replaced;
    }
}
