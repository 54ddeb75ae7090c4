using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

internal sealed class ClipboardViewerWindow : NativeWindow, IDisposable
{
    private EventHandler clipboardChanged;
    private IntPtr nextViewer;

    [DllImport("user32.dll")]
    public static extern IntPtr SetClipboardViewer(IntPtr hWndNewViewer);
    [DllImport("user32.dll")]
    public static extern bool ChangeClipboardChain(IntPtr hWndRemove, IntPtr hWndNewNext);
    [DllImport("user32.dll")]
    public static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
    /// <summary>
    /// Takes over the form's window procedure and joins the clipboard viewer chain so clipboard
    /// change messages reach WndProc; the viewer after it in the chain is kept.
    /// </summary>
    public ClipboardViewerWindow(Form form)
    {
        this.AssignHandle(form.Handle);
        this.nextViewer = SetClipboardViewer(form.Handle);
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
            ChangeClipboardChain(this.Handle, this.nextViewer);
            this.ReleaseHandle();
        }
        GC.SuppressFinalize(this);
    }

    protected override void WndProc(ref Message message)
    {
        // Raises the event and still passes the message to the base procedure, so default handling
        // runs as well. The change and a viewer leaving the chain go on to the next viewer; the
        // window leaves the chain as it is destroyed.
        if (message.Msg == 0x308)
        {
            this.OnClipboardChanged(new EventArgs());
            if (this.nextViewer != IntPtr.Zero)
                SendMessage(this.nextViewer, message.Msg, message.WParam, message.LParam);
        }
        else if (message.Msg == 0x30D)
        {
            if (message.WParam == this.nextViewer)
                this.nextViewer = message.LParam;
            else if (this.nextViewer != IntPtr.Zero)
                SendMessage(this.nextViewer, message.Msg, message.WParam, message.LParam);
        }
        else if (message.Msg == 0x2)
        {
            ChangeClipboardChain(this.Handle, this.nextViewer);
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
