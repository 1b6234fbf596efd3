using System;
using System.Reflection;
using System.Windows.Forms;
using BizDraw.Controls;
using BizDraw.Objects.Editors;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BizDraw.Tests
{
    /// <summary>
    /// Drives the control as a user would: menu items and buttons are clicked, and a modal dialog
    /// is answered from a timer of its own message loop.
    /// </summary>
    static class Ui
    {
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// Runs answer on the first visible open form of type T, or whose type is named T's
        /// name (Mono's message box form is internal), once it is shown.
        /// </summary>
        public static void OnShown<T>(Action<T> answer) where T : Form
        {
            OnShown(typeof(T).Name, f => answer((T)f));
        }

        public static void OnShown(string typeName, Action<Form> answer)
        {
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f.GetType().Name == typeName && f.Visible)
                    {
                        timer.Stop();
                        timer.Dispose();
                        answer(f);
                        return;
                    }
                }
            };
            timer.Start();
        }

        /// <summary>
        /// Answers the next message box with the button of that text, and counts it.
        /// </summary>
        public static void AnswerMessage(string button, Action shown = null)
        {
            OnShown("MessageBoxForm", f =>
            {
                if (shown != null) shown();
                foreach (Control c in f.Controls)
                    if (c is Button && c.Text == button) ((Button)c).PerformClick();
            });
        }

        public static T Get<T>(object o, string field)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(field, All);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(field);
        }

        public static object Call(object o, string method, params object[] args)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(method, All);
                if (m != null) return m.Invoke(o, args);
            }
            throw new MissingMethodException(method);
        }

        public static void Click(object o, string item)
        {
            Get<ToolStripItem>(o, item).PerformClick();
        }

        /// <summary>
        /// A shown window that hosts a DocumentSpace, as the example does.
        /// </summary>
        public static DocumentSpace Space()
        {
            Form form = new Form();
            DocumentSpace space = new DocumentSpace();
            space.Dock = DockStyle.Fill;
            form.Controls.Add(space);
            form.Show();
            return space;
        }

        /// <summary>
        /// File > New, with the size typed in the properties dialog and OK.
        /// </summary>
        public static DrawArea NewDocument(DocumentSpace space, int width, int height)
        {
            OnShown<BizDraw.Core.FrmDocumentPropertiesEditor>(f =>
            {
                Get<MMUpDown>(f, "nWidth").Value = width;
                Get<MMUpDown>(f, "nHeight").Value = height;
                Get<Button>(f, "btOk").PerformClick();
            });
            Click(space, "mNewDocument");
            return Page(space);
        }

        public static DrawArea Page(DocumentSpace space)
        {
            return Get<DrawArea>(Get<DocumentArea>(space, "editor"), "drawArea1");
        }

        public static void Mouse(DrawArea page, string what, int x, int y, MouseButtons button = MouseButtons.Left)
        {
            Call(page, what, new MouseEventArgs(button, 1, x, y, 0));
        }

        /// <summary>
        /// Presses at (x1, y1), drags to (x2, y2) and releases, in page pixels.
        /// </summary>
        public static void Drag(DrawArea page, int x1, int y1, int x2, int y2)
        {
            Mouse(page, "OnMouseDown", x1, y1);
            Mouse(page, "OnMouseMove", (x1 + x2) / 2, (y1 + y2) / 2);
            Mouse(page, "OnMouseMove", x2, y2);
            Mouse(page, "OnMouseUp", x2, y2);
        }

        /// <summary>
        /// Picks the tool of the tool box with that type name.
        /// </summary>
        public static void Tool(DocumentSpace space, string name)
        {
            ToolBox box = Get<ToolBox>(space, "tTools");
            box.Items[name].PerformClick();
        }
    }
}
