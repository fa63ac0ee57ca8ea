/*
 * Helpers for Windows Forms that run work on a form's UI thread, hide a form, list nested controls
 * and focus a control. HideWindow queues its property changes through BeginInvokeEx. InvokeEx
 * wraps an action for GetInvoke, which runs it on the UI thread, waits for it, and rethrows any
 * exception on the calling thread. HighlightAndFocus selects the text, focuses the control, then
 * climbs its parents to set the owning form's ActiveControl.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;


public static class FormExtensions
    {
        public static void HideWindow(this Form form)
        {
            // Each property is set in its own try block so that a failure in one still lets the
            // later steps run.
            form.BeginInvokeEx(() =>
            {
                try
                {
                    form.WindowState = FormWindowState.Minimized;
                }
                catch { }

                try
                {
                    form.ShowInTaskbar = false;
                }
                catch { }

                try
                {
                    form.Opacity = 0;
                }
                catch { }

                try
                {
                    form.Visible = false;
                }
                catch { }
            });
        }

        public static void BeginInvokeEx(this Form control, Action action)
        {
            // A disposed form drops the action without running it.
            if (control.IsDisposed)
                return;

            if (control.IsHandleCreated) // already created
            {
                if (control.InvokeRequired)  // Called on different thread
                    control.BeginInvoke((Delegate)action);
                else
                    action(); 
            }
            else // in destructing or not created
            {   
                // With no handle, the action runs inline only when InvokeRequired is false;
                // otherwise it is dropped rather than queued.
                if(!control.IsHandleCreated && !control.InvokeRequired)  // Called on same thread
                    action();
            }
        }

        public static void InvokeEx(this Form control, Action action)
        {
            // The action is wrapped as a Func that returns null so it uses the same marshaling and
            // exception rethrow as GetInvoke.
            GetInvoke<object>(control, () =>
            {
                action();
                return null;
            });            
        }
        public static T GetInvoke<T>(this Form control, Func<T> action)
        {
            if (control == null)
                throw new ArgumentNullException("control");
            if (action == null)
                throw new ArgumentNullException("action");

            // Returns default for a disposed form, for example null for a reference type or 0 for
            // an int.
            if (control.IsDisposed)
                return default(T);

            // Reading Handle creates the handle, so that InvokeRequired can compare threads; this
            // only happens while a message loop is running.
            if (!control.IsHandleCreated && !control.IsDisposed && Application.MessageLoop)
                 _ = control.Handle; // force handle creation

            if (!control.InvokeRequired)
                return action();

            T result = default(T);
            ExceptionDispatchInfo edi = null;
            control.Invoke(new Action(() =>
            {
                try 
                {
                    result = action();
                }
                catch (Exception ex) 
                {
                    edi = ExceptionDispatchInfo.Capture(ex);
                }
            }));
            edi?.Throw();
            return result;
        }

            /// <summary>
            /// Adds all direct children first, then each child's descendants, and leaves out the
            /// root: a panel holding A and group B, which holds C, yields A, B, C.
            /// </summary>
            public static IEnumerable<Control> GetAllControls(this Control control)
    {
        var list = new List<Control>();

        if (control.Controls != null && control.Controls.Count > 0)
        {
            list.AddRange(control.Controls.Cast<Control>());

            foreach (Control childControl in control.Controls)
                list.AddRange(GetAllControls(childControl));
        }

        return list;
    }
        public static void HighlightAndFocus(this Control control)
        {
            // Selects all of the text; null text gives a length of 0.
            if (control is NumericUpDown)
                ((NumericUpDown)control).Select(0, control.Text?.Length ?? 0);

            if (control is TextBox)
                ((TextBox)control).Select(0, control.Text?.Length ?? 0);

            // SetActiveControl climbs the parents until it reaches a Form, so nested controls
            // still become active; if no ancestor is a Form, nothing is set.
            control.Focus();

            // From there we are trying to set the form ActiveControl
            if (control.Parent != null)
                SetActiveControl(control.Parent, control);
        }
        /// <summary>
        /// Set The control as active control of the form
        /// </summary>
        /// <param name="control">Control</param>
        /// <param name="activate">Active Control</param>
        private static void SetActiveControl(Control control, Control activate)
        {
            // Is this the form ?
            if (control is Form)
                // Cast & Set it as active control
                ((Form)control).ActiveControl = activate;
            else if (control.Parent != null)
                // We will continue till to find a form as ascendant
                SetActiveControl(control.Parent, activate);
        }
    }
