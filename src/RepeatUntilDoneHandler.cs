/// <summary>
/// Returns true when done; false has DelayedAction run it again after the same delay.
/// </summary>
internal delegate bool RepeatUntilDoneHandler();
