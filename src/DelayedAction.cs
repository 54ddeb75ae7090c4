/// <summary>
/// Holds one delegate and runs it after a delay through one shared Windows Forms timer; a new post
/// replaces any action not yet run. A RepeatUntilDoneHandler is run again at the same interval
/// until it returns true.
/// </summary>
internal static class DelayedAction
{
	private static System.Windows.Forms.Timer timer;

	private static System.Delegate pendingAction;

	static DelayedAction()
	{
		timer = new System.Windows.Forms.Timer();
	}

	public static void Post(System.Delegate action)
	{
		PostAfter(action, 20);
	}

	public static void PostAfter(System.Delegate action, int delay)
	{
		pendingAction = action;
		timer.Interval = delay;
		// Removing before adding keeps exactly one Tick subscription however often this is called.
		timer.Tick -= new System.EventHandler(OnTimerTick);
		timer.Tick += new System.EventHandler(OnTimerTick);
		timer.Enabled = true;
	}

	private static void OnTimerTick(object sender, System.EventArgs e)
	{
		timer.Tick -= new System.EventHandler(OnTimerTick);
		timer.Enabled = false;
		if (pendingAction is RepeatUntilDoneHandler)
		{
			bool done = (bool)pendingAction.DynamicInvoke(new object[0]);
			if (!done)
			{
				PostAfter(pendingAction, timer.Interval);
			}
		}
		else
		{
			pendingAction.DynamicInvoke(new object[0]);
		}
	}
}
