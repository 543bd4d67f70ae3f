using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinGrid;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea;
using Velneto.RISr2.DataWindow.FormDesigner.Forms;
using Velneto.RISr2.r2Common.Login;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Velneto.RISr2.DataWindow.FormDesigner.Tests
{
    /// <summary>
    /// The program as its user meets it: the login dialog, the main window and its screens, and the
    /// dialogs they show. Everything runs on the test thread, which is the program's UI thread.
    /// </summary>
    internal static class TestSupport
    {
        private static MainShell msMainWindow;

        static TestSupport()
        {
            // An exception an event handler lets out is reported and the program goes on, as on
            // Windows; without a handler Mono closes every window.
            Application.ThreadException += (sender, e) => Console.WriteLine(e.Exception);
        }


        /// <summary>
        /// The main window, opened once through the program's start (App's login as admin).
        /// </summary>
        public static MainShell MainWindow
        {
            get
            {
                if (msMainWindow == null || msMainWindow.IsDisposed)
                {
                    msMainWindow = Start("admin", "admin", out _);
                    msMainWindow.Show();
                    Application.DoEvents();
                    // A new working folder: the first-time download of the designer files is agreed to.
                    AnswerMessages(msMainWindow.MakeSureDesignerFilesAreDown, "OK");
                }
                return msMainWindow;
            }
        }

        /// <summary>
        /// Runs App's start with the login dialog answered as a user would: the credentials are
        /// typed and OK pressed; when the dialog stays open (a refused sign-in) its message is
        /// kept and Cancel pressed. Returns the main window App created, or null.
        /// </summary>
        public static MainShell Start(string user, string password, out string loginMessage)
        {
            Type appType = typeof(MainShell).Assembly.GetType("Velneto.RISr2.DataWindow.FormDesigner.App");
            object app = Activator.CreateInstance(appType, true);
            loginMessage = AnswerLogin(() => appType.GetMethod("OnCreateMainForm", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(app, null), user, password);
            return (MainShell)appType.GetProperty("MainForm", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(app, null);
        }

        /// <summary>
        /// Runs the action, answering the login dialog it shows as Start does; returns the message
        /// of a refused sign-in, else null.
        /// </summary>
        public static string AnswerLogin(Action action, string user, string password)
        {
            string message = null;
            int attempts = 0;
            WhileDialogsOpen(action, form =>
            {
                LoginView login = form as LoginView;
                if (login == null)
                {
                    return true;
                }
                if (attempts++ == 0)
                {
                    Find<TextBox>(login, "txtUserName").Text = user;
                    Find<TextBox>(login, "txtPassword").Text = password;
                    Find<Button>(login, "btnOK").PerformClick();
                    return false;
                }
                message = Find<Label>(login, "lblMessage").Text;
                Find<Button>(login, "btnCancel").PerformClick();
                return true;
            });
            return message;
        }

        /// <summary>
        /// Signs the user in as the login dialog does, without showing it.
        /// </summary>
        public static void SignIn(string user, string password)
        {
            using (LoginView login = new LoginView())
            {
                Find<TextBox>(login, "txtUserName").Text = user;
                Find<TextBox>(login, "txtPassword").Text = password;
                typeof(LoginView).GetMethod("btnOK_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(login, new object[] { null, EventArgs.Empty });
                Assert.Equal(DialogResult.OK, login.DialogResult);
            }
        }

        /// <summary>
        /// Clicks the explorer bar item with that text; returns the screen of the selected tab.
        /// </summary>
        public static ContentAreaBase OpenScreen(string displayName)
        {
            return OpenScreen(MainWindow, displayName);
        }

        /// <summary>
        /// Clicks the explorer bar item with that text in that main window; returns the screen of the selected tab.
        /// </summary>
        public static ContentAreaBase OpenScreen(MainShell shell, string displayName)
        {
            // A user's click comes after the timers the last edit started (the explorer's refresh).
            Application.DoEvents();
            UltraExplorerBarItem item = ExplorerItems(shell).First(i => i.Text == displayName);
            Invoke(shell, "ultraExplorerBar2_ItemClick", Field<UltraExplorerBar>(shell, "ultraExplorerBar2"), new ItemEventArgs(item));
            Application.DoEvents();
            return shell.ActiveContentArea;
        }

        /// <summary>
        /// Data Windows > Sync as a user runs it: the other tabs are closed without saving, the
        /// server's forms downloaded and built into the folder's DataWindow.dll.
        /// </summary>
        public static void Sync()
        {
            AnswerMessages(() => Invoke(MainWindow, "syncToolStripMenuItem_Click", null, EventArgs.Empty), "No");
        }

        /// <summary>
        /// Every item of the main window's explorer bar.
        /// </summary>
        public static IEnumerable<UltraExplorerBarItem> ExplorerItems(MainShell shell)
        {
            foreach (UltraExplorerBarGroup group in Field<UltraExplorerBar>(shell, "ultraExplorerBar2").Groups)
            {
                foreach (UltraExplorerBarItem item in group.Items)
                {
                    yield return item;
                }
            }
        }

        /// <summary>
        /// Runs the action; each message box it shows is answered with the first of the given
        /// buttons it has (else its first button). Returns the messages shown, in order.
        /// </summary>
        public static List<string> AnswerMessages(Action action, params string[] buttons)
        {
            List<string> messages = new List<string>();
            WhileDialogsOpen(action, form =>
            {
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                if (text == null)
                {
                    return true;
                }
                messages.Add((string)text.GetValue(form));
                Press(form, buttons);
                return true;
            });
            return messages;
        }

        /// <summary>
        /// Presses the first of the given buttons the form has, else its first button.
        /// </summary>
        public static void Press(Form form, params string[] buttons)
        {
            List<Button> choices = form.Controls.OfType<Button>().ToList();
            Button choice = choices.FirstOrDefault(b => buttons.Contains(b.Text)) ?? choices.First();
            choice.PerformClick();
        }

        /// <summary>
        /// Runs the action while a timer hands every modal form that opens meanwhile to answer,
        /// again on later ticks until answer says it is done with the form.
        /// </summary>
        public static void WhileDialogsOpen(Action action, Func<Form, bool> answer)
        {
            HashSet<Form> seen = new HashSet<Form>();
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (form.Modal && form.Visible && !seen.Contains(form))
                    {
                        if (answer(form))
                        {
                            seen.Add(form);
                        }
                        return;
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
        }

        /// <summary>
        /// Clicks the cell of the column in the first row that match accepts, as the mouse would,
        /// the view's scroll bars dragged to its left end and down to the row first.
        /// </summary>
        public static void Click(UltraGrid grid, string column, Func<UltraGridRow, bool> match)
        {
            DataGridView view = grid.Controls.OfType<DataGridView>().Single();
            view.Focus();
            int index = view.Columns[column].Index;
            Invoke(view, "OnHScrollBarScroll", null, new ScrollEventArgs(ScrollEventType.ThumbPosition, 0));
            Application.DoEvents();
            for (int row = 0, above = 0; row < view.RowCount; above += view.Rows[row++].Height)
            {
                if (view.GetRowDisplayRectangle(row, true).Bottom > view.ClientSize.Height - SystemInformation.HorizontalScrollBarHeight)
                {
                    Invoke(view, "OnVScrollBarScroll", null, new ScrollEventArgs(ScrollEventType.ThumbPosition, above));
                    Application.DoEvents();
                }
                Rectangle bounds = view.GetCellDisplayRectangle(index, row, true);
                Point at = new Point(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2);
                UltraGridCell cell = grid.DisplayLayout.UIElement.ElementFromPoint(grid.PointToClient(view.PointToScreen(at))).GetContext(typeof(UltraGridCell)) as UltraGridCell;
                if (bounds.Width > 0 && cell != null && match(cell.Row))
                {
                    MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0);
                    Invoke(view, "OnMouseDown", e);
                    Invoke(view, "OnMouseUp", e);
                    Application.DoEvents();
                    return;
                }
            }
            throw new InvalidOperationException("The grid shows no such row.");
        }

        /// <summary>
        /// Presses a key in the grid: Tab as the dialog key it is, others as key strokes.
        /// </summary>
        public static void PressKey(UltraGrid grid, Keys key)
        {
            DataGridView view = grid.Controls.OfType<DataGridView>().Single();
            if (key == Keys.Tab)
            {
                Invoke(view, "ProcessDialogKey", key);
            }
            else
            {
                Invoke(view, "OnKeyDown", new KeyEventArgs(key));
            }
            Application.DoEvents();
        }

        /// <summary>
        /// Clicks the cell of the column in the row match accepts and types the texts into it and
        /// the cells after it (a text a list offers is chosen in the list), starting each edit with
        /// F2 where the click or Tab did not, and pressing Tab after each.
        /// </summary>
        public static void Type(UltraGrid grid, string column, Func<UltraGridRow, bool> match, params string[] texts)
        {
            Click(grid, column, match);
            DataGridView view = grid.Controls.OfType<DataGridView>().Single();
            foreach (string text in texts)
            {
                if (!view.IsCurrentCellInEditMode)
                {
                    PressKey(grid, Keys.F2);
                }
                ComboBox list = view.EditingControl as ComboBox;
                if (list != null)
                {
                    list.SelectedIndex = list.FindStringExact(text);
                }
                else
                {
                    view.EditingControl.Text = text;
                }
                PressKey(grid, Keys.Tab);
            }
        }

        /// <summary>
        /// The control of that name within the form.
        /// </summary>
        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// A field (private ones included) of the object.
        /// </summary>
        public static T Field<T>(object target, string name)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (field != null)
                {
                    return (T)field.GetValue(target);
                }
            }
            throw new MissingFieldException(target.GetType().Name, name);
        }

        /// <summary>
        /// Calls a method (private ones included) of the object, the way its event would.
        /// </summary>
        public static object Invoke(object target, string name, params object[] args)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
                if (method != null)
                {
                    try
                    {
                        return method.Invoke(target, args);
                    }
                    catch (TargetInvocationException e)
                    {
                        throw e.InnerException;
                    }
                }
            }
            throw new MissingMethodException(target.GetType().Name, name);
        }
    }
}
