namespace VellaNo.Reports.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;

    /// <summary>
    /// Drives the dialogs as a user would: through their own controls, answering the message
    /// boxes that they show.
    /// </summary>
    internal static class Dialogs
    {
        public static T Control<T>(Form form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        public static IEnumerable<TreeNode> Flatten(TreeNode node)
        {
            return new[] { node }.Concat(node.Nodes.Cast<TreeNode>().SelectMany(Flatten));
        }

        public static T Show<T>(T form)
            where T : Form
        {
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Runs the action, answering each message box shown meanwhile; returns their texts.
        /// </summary>
        public static List<string> Answering(DialogResult answer, Action action)
        {
            return WhileOpen(answer, null, action);
        }

        /// <summary>
        /// Runs the action, which opens a modal dialog of type T; uses that dialog once it is
        /// open, answering any message box with OK; returns the texts of the message boxes.
        /// </summary>
        public static List<string> Using<T>(Action<T> use, Action action)
            where T : Form
        {
            return WhileOpen(DialogResult.OK, form => { if (form is T) use((T)form); }, action);
        }

        private static List<string> WhileOpen(DialogResult answer, Action<Form> use, Action action)
        {
            List<string> messages = new List<string>();
            HashSet<Form> seen = new HashSet<Form>();
            Timer timer = new Timer { Interval = 20 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !seen.Contains(f)).ToArray())
                {
                    seen.Add(form);
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text != null)
                    {
                        messages.Add((string)text.GetValue(form));
                        form.DialogResult = answer;
                    }
                    else if (use != null)
                    {
                        use(form);
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }

            return messages;
        }
    }
}
