using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DalraVex.Tests
{
    /// <summary>
    /// Drives the program as a user would: answers the modal dialogs that a job opens, on their
    /// own message loop, and reaches the forms' private members.
    /// </summary>
    internal static class Ui
    {
        /// <summary>
        /// Runs the job; each modal dialog it opens (not the wait dialog) gets the next answer.
        /// Fails when a dialog comes without an answer, or an answer is left over.
        /// </summary>
        public static void Run(Action job, params Action<Form>[] answers)
        {
            int iNext = 0;
            Form current = null;
            Exception failure = null;
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                Form top = null;
                foreach (Form form in Application.OpenForms)
                {
                    if (form.Modal && form.Visible && !(form is frmWait))
                    {
                        top = form;
                    }
                }
                if (top == null || top == current)
                {
                    return;
                }
                current = top;
                Action<Form> answer = iNext < answers.Length ? answers[iNext++] : null;
                // Answered after this tick: an answer may open a dialog of its own, which the
                // next ticks answer.
                top.BeginInvoke(new MethodInvoker(delegate
                {
                    try
                    {
                        if (answer == null)
                        {
                            throw new Exception("Unexpected dialog: " + top.Text + " " + MessageText(top));
                        }
                        answer(top);
                    }
                    catch (Exception ex)
                    {
                        failure = failure ?? ex;
                        top.Close();
                    }
                }));
            };
            timer.Start();
            try
            {
                job();
            }
            finally
            {
                timer.Dispose();
            }
            if (failure != null)
            {
                throw failure;
            }
            Assert.Equal(answers.Length, iNext);
        }

        /// <summary>An answer that clicks the dialog's button of that text.</summary>
        public static Action<Form> Click(string text)
        {
            return delegate(Form form) { FindButton(form, text).PerformClick(); };
        }

        /// <summary>An answer for a message box: checks its text, then clicks the button.</summary>
        public static Action<Form> Message(string expected, string button)
        {
            return delegate(Form form)
            {
                Assert.Contains(expected, MessageText(form));
                FindButton(form, button).PerformClick();
            };
        }

        /// <summary>An answer for an open or save file dialog: types the path and accepts it.</summary>
        public static Action<Form> File(string path)
        {
            return delegate(Form form)
            {
                object dialog = Get(form, "owner");
                ((ComboBox)Get(dialog, "fileNameComboBox")).Text = path;
                ((Button)Get(dialog, "openSaveButton")).PerformClick();
            };
        }

        public static string MessageText(Form form)
        {
            FieldInfo field = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return field == null ? "" : (string)field.GetValue(form);
        }

        private static Button FindButton(Control parent, string text)
        {
            foreach (Control control in parent.Controls)
            {
                Button button = control as Button;
                if (button != null && button.Text.Replace("&", "") == text)
                {
                    return button;
                }
                Button inner = FindButton(control, text);
                if (inner != null)
                {
                    return inner;
                }
            }
            if (parent is Form)
            {
                throw new Exception("No button " + text + " on " + ((Form)parent).Text);
            }
            return null;
        }

        public static object Get(object target, string name)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (field != null)
                {
                    return field.GetValue(target);
                }
            }
            throw new MissingFieldException(target.GetType().Name, name);
        }

        public static void Set(object target, string name, object value)
        {
            target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).SetValue(target, value);
        }

        public static object Call(object target, string name, params object[] args)
        {
            try
            {
                return target.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(target, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        /// <summary>Runs an event handler of a form (a menu item, a button) as its click does.</summary>
        public static void Raise(object target, string handler)
        {
            Call(target, handler, null, EventArgs.Empty);
        }

        /// <summary>The shipped Default.WWQUE beside the exe, for a job that starts a new file.</summary>
        public static IDisposable DefaultQuestionnaire()
        {
            return BesideExe("Default.WWQUE", System.IO.File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Default.WWQUE")));
        }

        /// <summary>The main window as the program starts it: shown, with a new file.</summary>
        public static frmParent StartProgram()
        {
            using (DefaultQuestionnaire())
            {
                frmParent form = new frmParent();
                form.Show();
                Application.DoEvents();
                return form;
            }
        }

        /// <summary>Closes the main window without the unsaved-changes question.</summary>
        public static void Close(frmParent form)
        {
            Set(form, "m_SaveRequired", false);
            form.Close();
            form.Dispose();
        }

        /// <summary>
        /// Puts a file beside the exe for one test and takes it away again. Under dotnet test
        /// the exe, and so Application.StartupPath, is the test host's.
        /// </summary>
        public static IDisposable BesideExe(string name, string content)
        {
            string strPath = Path.Combine(Application.StartupPath, name);
            bool bWasThere = System.IO.File.Exists(strPath);
            System.IO.File.WriteAllText(strPath, content);
            return new Deleter(bWasThere ? null : strPath);
        }

        private sealed class Deleter : IDisposable
        {
            private readonly string m_Path;

            public Deleter(string path)
            {
                m_Path = path;
            }

            public void Dispose()
            {
                if (m_Path != null)
                {
                    System.IO.File.Delete(m_Path);
                }
            }
        }

        public static string NewFolder()
        {
            string strFolder = Path.Combine(Path.GetTempPath(), "dalravex-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strFolder);
            return strFolder;
        }
    }
}
