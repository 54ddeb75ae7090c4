/// <summary>
/// Two appearance choices; Professional is member zero, the enum's default value.
/// </summary>
internal enum AppearanceMode
{
	Professional,
	System
}
