/// <summary>
/// Kind of a drive event that WindowMessageMonitor records and ItemMonitor applies.
/// </summary>
internal enum CapturedEventKind
{
	DeviceArrival,
	DeviceRemoval,
	DeviceChanged
}
