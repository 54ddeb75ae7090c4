/// <summary>
/// Stand-in for sending a command to a running program over DDE, which needs Windows: the
/// application is started with the command as its argument. A failure to start is ignored.
/// </summary>
internal static class ShellLauncher
{
	public static void Launch(string application, string topic, string command)
	{
		Helpers.StartProcess(application, command, false, 0);
	}
}
