/// <summary>
/// Returns true to cancel the pending action.
/// </summary>
internal delegate bool ShouldCancelPredicate();
