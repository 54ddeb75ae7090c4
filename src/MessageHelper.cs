/*
 * Wraps MessageBox.Show in fixed button and icon combinations for information, warnings, yes/no
 * confirmation and yes/no/cancel questions. Each method with a caption parameter substitutes
 * Application.ProductName when the caption is null or empty, and the single-argument overloads
 * pass null to reach that fallback.
 */
using System.Windows.Forms;

internal static class MessageHelper {
    public static void ShowInfo(string text, string caption) {
        // An empty string is treated like null, so no dialog here shows a blank title.
        if (string.IsNullOrEmpty(caption)) {
            caption = Application.ProductName;
        }
        MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
    }

    public static void ShowInfo(string text) {
        ShowInfo(text, null);
    }

    public static void ShowWarning(string text, string caption) {
        if (string.IsNullOrEmpty(caption)) {
            caption = Application.ProductName;
        }
        MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
    }

    public static void ShowWarning(string text) {
        ShowWarning(text, null);
    }

    public static bool Confirm(string text, string caption) {
        if (string.IsNullOrEmpty(caption)) {
            caption = Application.ProductName;
        }
        // Collapses the result to a bool: true only for Yes, false for any other result.
        return MessageBox.Show(text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
    }

    public static bool Confirm(string text) {
        return Confirm(text, null);
    }

    /// <summary>
    /// Returns the raw DialogResult so callers can tell Cancel apart from No.
    /// </summary>
    public static DialogResult AskYesNoCancel(string text, string caption) {
        if (string.IsNullOrEmpty(caption)) {
            caption = Application.ProductName;
        }
        return MessageBox.Show(text, caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
    }
}
