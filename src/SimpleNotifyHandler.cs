/// <summary>
/// A callback with no arguments and no result, for plain notifications.
/// </summary>
internal delegate void SimpleNotifyHandler();
