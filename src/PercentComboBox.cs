/*
 * A combo box whose text holds a whole-number percentage, optionally followed by a suffix string.
 * ParsePercent strips that suffix and parses an integer, which GetPercentValue turns into a
 * fraction and ValidatePercentRange checks against a range. On failure it selects the enclosing
 * tab page, raises the failure handlers, focuses itself and shows a warning.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

/// <summary>
/// Combo box for entering percentages.
/// </summary>
internal sealed class PercentComboBox : ComboBox
{
    #region Fields.
    /// <summary>
    /// Combined and removed under the instance lock by the Add and Remove methods, and null while
    /// no handler is attached.
    /// </summary>
    private EventHandler validationFailed;
    #endregion Fields.

    #region Constructor.
    /// <summary>
    /// Creates a new instance of PercentComboBox.
    /// </summary>
    public PercentComboBox()
    {
        // The preset choices are only suggestions, since the user can still type any text.
        Items.AddRange(new object[] { ResourceStrings.GetString(102193689), ResourceStrings.GetString(102193699), ResourceStrings.GetString(102193717), ResourceStrings.GetString(102193727), ResourceStrings.GetString(102194113), ResourceStrings.GetString(102194122), ResourceStrings.GetString(102194143), ResourceStrings.GetString(102194144), ResourceStrings.GetString(102194165) });
    }
    #endregion Constructor.

    #region Events.
    /// <summary>
    /// Adds a handler that is called when the entered value fails validation.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddValidationFailed(EventHandler handler)
    {
        validationFailed += handler;
    }

    /// <summary>
    /// Removes a handler added with AddValidationFailed.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveValidationFailed(EventHandler handler)
    {
        validationFailed -= handler;
    }
    #endregion Events.

    #region Protected Methods.
    protected void OnValidationFailed(EventArgs args)
    {
        validationFailed?.Invoke(this, args);
    }
    #endregion Protected Methods.

    #region Public Properties.
    public float? GetPercentValue()
    {
        int? percent = ParsePercent();
        // Example: "25" with or without the suffix parses to 25 and returns 0.25; text that does
        // not parse returns null, not zero.
        return percent == null ? default(float?) : percent / 100F;
    }
    public void SetPercentValue(float value)
    {
        // Convert.ToInt32 rounds to the nearest integer, with halves going to the even one, so
        // 0.25 is written as 25 followed by the suffix.
        SetText((Convert.ToInt32(value * 100)).ToString() + ResourceStrings.GetString(102194169));
    }

    /// <summary>
    /// Returns true if the value is valid.
    /// </summary>
    public bool ValidatePercentRange(float minimum, float maximum, string caption)
    {
        string message = null;
        int? percent = ParsePercent();
        if (percent != null)
        {
            // The casts truncate rather than round, so a minimum of 0.505 becomes 50.
            int lower = (int)(minimum * 100);
            int upper = (int)(maximum * 100);
            if (!NumericHelper.IsInRange(percent.Value, lower, upper, true))
            {
                message = string.Format(CursorResources.GetValueOutOfRangeText(), lower, upper);
            }
        }
        else
        {
            message = CursorResources.GetInvalidValueText();
        }

        if (message != null)
        {
            // The page is selected first so the box is shown before it takes focus below.
            if (Parent is TabPage)
            {
                TabPage page = Parent as TabPage;
                (page.Parent as TabControl).SelectedTab = page;
            }

            // ValidationFailed handlers are raised only on failure, before the warning box appears.
            OnValidationFailed(new EventArgs());
            Focus();
            MessageHelper.ShowWarning(message, caption);
            return false;
        }

        return true;
    }
    #endregion Public Properties.

    #region Private methods.
    private int? ParsePercent()
    {
        string number;
        // Empty or suffix-only text leaves a string that fails to parse, so ParsePercent returns
        // null.
        if (GetText().EndsWith(ResourceStrings.GetString(102194169)))
        {
            number = GetText().Remove(GetText().Length - ResourceStrings.GetString(102194169).Length);
        }
        else
        {
            number = GetText();
        }
        int value;
        // With the default number style, surrounding whitespace and a leading sign are accepted,
        // so " -5" parses as -5.
        if (int.TryParse(number, out value))
        {
            return value;
        }
        return default(int?);
    }
    #endregion Private methods.

    #region Interop Properties.
    public ComboBox.ObjectCollection GetItemCollection()
    {
        return Items;
    }
    public string GetText()
    {
        return Text;
    }
    public void SetText(string text)
    {
        Text = text;
    }
    #endregion Interop Properties.
}
