/*
 * Shows a form with one label and, once the form is first displayed, starts a thread that sets and
 * prints the label's text and then closes the form, each time through a wrapper.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using GUITools;

// A worker thread sets a Label's text through ControlWrapper; the call runs on the UI thread.
static class Program
{
    [STAThread]
    static void Main()
    {
        Form form = new Form();
        Label label = new Label();
        form.Controls.Add(label);
        // This thread runs the message loop, so printing its id next to the worker's id in the
        // text shows that the two threads differ.
        int uiThread = Thread.CurrentThread.ManagedThreadId;
        form.Shown += delegate
        {
            new Thread(() =>
            {
                Label wrapped = ControlWrapper<Label>.Create(label);
                wrapped.Text = "set from worker thread " + Thread.CurrentThread.ManagedThreadId;
                Console.WriteLine("Label.Text = " + wrapped.Text + " (UI thread " + uiThread + ")");
                ControlWrapper<Form>.Create(form).Close();
            }).Start();
        };
        Application.Run(form);
    }
}
