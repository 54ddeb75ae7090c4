using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

internal sealed class ClipboardViewerWindow : NativeWindow, IDisposable
{
    private EventHandler clipboardChanged;

    [DllImport("user32.dll")]
    public static extern int SetClipboardViewer(IntPtr hWndNewViewer);
    /// <summary>
    /// Takes over the form's window procedure and joins the clipboard viewer chain so clipboard
    /// change messages reach WndProc.
    /// </summary>
    public ClipboardViewerWindow(Form form)
    {
        this.AssignHandle(form.Handle);
        SetClipboardViewer(form.Handle);
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddClipboardChanged(EventHandler handler)
    {
        this.clipboardChanged = (EventHandler) Delegate.Combine(this.clipboardChanged, handler);
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveClipboardChanged(EventHandler handler)
    {
        this.clipboardChanged = (EventHandler) Delegate.Remove(this.clipboardChanged, handler);
    }

    /// <summary>
    /// Releasing the handle gives the form back its own window procedure.
    /// </summary>
    ~ClipboardViewerWindow()
    {
        if (this.Handle != IntPtr.Zero)
        {
            this.ReleaseHandle();
        }
    }

    public void Dispose()
    {
        if (this.Handle != IntPtr.Zero)
        {
            this.ReleaseHandle();
        }
        GC.SuppressFinalize(this);
    }

    protected override void WndProc(ref Message message)
    {
        // Raises the event and still passes the message to the base procedure, so default handling
        // runs as well.
        if (message.Msg == 0x308)
        {
            this.OnClipboardChanged(new EventArgs());
        }
        base.WndProc(ref message);
    }

    private void OnClipboardChanged(EventArgs e)
    {
        EventHandler handler = this.clipboardChanged;
        if (handler != null)
        {
            handler(this, e);
        }
    }
}
