/*
 * Holds the text of a sub item together with the column it belongs to and its bounds. The column
 * is null and the bounds are empty until their setters are called.
 */
using System;
using System.Drawing;

sealed class SubItem {
    private String m_Text;
    private ColumnHeader m_Column;

    private Rectangle m_Bounds;

    public SubItem(String text) {
        this.m_Text = text;
    }

    public ColumnHeader GetColumn() {
        return m_Column;
    }

    public void SetColumn(ColumnHeader value) {
        m_Column = value;
    }

    public String GetText() {
        return m_Text;
    }

    public void SetText(String value) {
        m_Text = value;
    }

    public Rectangle GetBounds() {
        return m_Bounds;
    }

    public void SetBounds(Rectangle value) {
        m_Bounds = value;
    }
}
