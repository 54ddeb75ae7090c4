// Stand-in for the program's hidden string table. The real table is not part of the
// sources; this decodes nothing. Each id gives its own placeholder, the letter "s"
// followed by the id's decimal digits, which is a valid XML name and file name.
internal static class ResourceStrings
{
	internal static string GetString(int id)
	{
		return "s" + id.ToString(System.Globalization.CultureInfo.InvariantCulture);
	}
}
