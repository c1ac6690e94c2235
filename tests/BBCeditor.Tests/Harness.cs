using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BBCeditor;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BBCeditor.Tests
{
    /// <summary>
    /// Drives the editor in-process. Settings reads config.ini beside Application.ExecutablePath,
    /// which under dotnet test is the test host, so that folder is the program folder here.
    /// </summary>
    internal static class Harness
    {
        public static string AppDir
        {
            get { return Path.GetDirectoryName(Application.ExecutablePath); }
        }

        public static string ConfigPath
        {
            get { return Path.Combine(AppDir, "config.ini"); }
        }

        /// <summary>
        /// A fresh config.ini (written by the callback, if any), then a shown Form1.
        /// </summary>
        public static Form1 OpenEditor(Action<IniFile> configure = null)
        {
            File.Delete(ConfigPath);
            if (configure != null) configure(new IniFile(ConfigPath));
            Form1 form = new Form1();
            form.Show();
            Pump();
            return form;
        }

        public static void Close(Form1 form)
        {
            Set(form, "_ischanged", false);
            form.Close();
            form.Dispose();
            Pump();
            File.Delete(ConfigPath);
        }

        public static void Pump(int milliseconds = 50)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            do
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(5);
            } while (DateTime.Now < end);
        }

        /// <summary>
        /// Runs RefreshPreviewWB as F5 does and waits for its worker; returns ps.txthtml.
        /// </summary>
        public static string Preview(Form1 form)
        {
            Call(form, "RefreshPreviewWB");
            return WaitPreview(form);
        }

        public static string WaitPreview(Form1 form)
        {
            var bw = (System.ComponentModel.BackgroundWorker)Field(typeof(Form1), "bw").GetValue(null);
            DateTime end = DateTime.Now.AddSeconds(10);
            while (bw != null && bw.IsBusy && DateTime.Now < end) Pump(10);
            Pump();
            object ps = Get(form, "ps");
            return ps == null ? null : (string)ps.GetType().GetField("txthtml").GetValue(ps);
        }

        /// <summary>
        /// Runs the action on the first open form of type T (not the editor; matching, if given)
        /// as soon as it shows (for modal dialogs, whose ShowDialog blocks the test). Mono's file
        /// dialogs are forms of their own, titled as the dialog.
        /// </summary>
        public static void WhenShown<T>(Action<T> action, Func<T, bool> match = null) where T : Form
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && !(f is Form1) && (match == null || match(f)));
                if (dialog == null) return;
                timer.Stop();
                timer.Dispose();
                action(dialog);
            };
            timer.Start();
        }

        public static FieldInfo Field(Type type, string name)
        {
            for (Type t = type; t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                if (f != null) return f;
            }
            throw new MissingFieldException(type.Name, name);
        }

        public static object Get(object target, string name)
        {
            return Field(target.GetType(), name).GetValue(target);
        }

        public static void Set(object target, string name, object value)
        {
            Field(target.GetType(), name).SetValue(target, value);
        }

        public static object Call(object target, string name, params object[] args)
        {
            MethodInfo m = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                .First(x => x.Name == name && x.GetParameters().Length == args.Length);
            try
            {
                return m.Invoke(m.IsStatic ? null : target, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        /// <summary>
        /// Clicks a control or tool strip item found by field name, as the user would.
        /// </summary>
        public static void Click(object form, string field)
        {
            object item = Get(form, field);
            if (item is ToolStripItem) ((ToolStripItem)item).PerformClick();
            else ((Button)item).PerformClick();
            Pump();
        }

        public static RichTextBox Editor(Form1 form)
        {
            return form.codeTB;
        }

        public static Settings Sett()
        {
            return (Settings)Field(typeof(Form1), "_sett").GetValue(null);
        }
    }
}
