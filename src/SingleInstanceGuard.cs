/*
 * Claims a named system mutex, waiting one millisecond, and returns whether it was acquired. A
 * second process using the same name gets false and, if asked, a warning box titled with that
 * name.
 */
using System;
using System.Threading;
using System.Windows.Forms;



internal static class SingleInstanceGuard
{
    private static Mutex mutex;

    public static Boolean EnsureSingleInstance(String name, Boolean displayError)
    {
        // Create mutex.

        mutex = new Mutex(false, name);

        Boolean acquired = mutex.WaitOne(1, true);




        // Check for close.

        if (acquired == false)
        {
            // Error.

            if (displayError == true)
            {
                MessageBox.Show(ResourceStrings.GetString(102193557), name, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        return acquired;
    }
}
