using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Syndication_Studio;

namespace Syndication_Studio.Tests
{
	/// <summary>
	/// Runs the program's own main window the way fMain.Main does once its gate has passed, clicks
	/// its menu items, and answers the modal dialogs its handlers open.
	/// </summary>
	public static class App
	{
		public static string ExeDir
		{
			get { return Path.GetDirectoryName(Application.ExecutablePath); }
		}

		/// <summary>
		/// Copies a data file the program ships beside its exe (src/bin/...) to where the program
		/// looks for it while it runs under the test host.
		/// </summary>
		public static void Ship(string name)
		{
			// CodeBase, not Location: the test runner loads the program from a shadow copy.
			string source = Path.Combine(Path.GetDirectoryName(new Uri(typeof(fMain).Assembly.CodeBase).LocalPath), name);
			string target = Path.Combine(ExeDir, name);
			File.Copy(source, target, true);
		}

		/// <summary>
		/// Starts the main window with the given command line, from a fresh settings.xml unless
		/// keepSettings is set. The tip of the day that opens at start is closed again.
		/// </summary>
		public static fMain Start(bool keepSettings, params string[] args)
		{
			if (!keepSettings)
			{
				File.Delete(Path.Combine(ExeDir, "settings.xml"));
			}
			fMain.CommandArguments = args;
			fMain.splash = new fSplash();
			fMain.splash.Show();
			fMain.wnd = new fMain();
			fMain.wnd.Show();
			Application.DoEvents();
			foreach (Form f in OpenForms())
			{
				if (f is fTipoftheDay)
				{
					f.Close();
				}
			}
			Application.DoEvents();
			return fMain.wnd;
		}

		public static fMain Start()
		{
			return Start(false);
		}

		/// <summary>
		/// Closes every window the test left open, the main window last, answering No to any
		/// "save changes" question.
		/// </summary>
		public static void Stop()
		{
			Answering(delegate
			{
				foreach (Form f in OpenForms())
				{
					if (f != fMain.wnd && f.Owner == null && !f.IsMdiChild)
					{
						f.Close();
					}
				}
				if (fMain.wnd != null && !fMain.wnd.IsDisposed)
				{
					fMain.wnd.Close();
				}
				Application.DoEvents();
			}, "No", "No", "No", "No", "No", "No");
			fMain.wnd = null;
			fMain.clipnode = null;
		}

		public static List<Form> OpenForms()
		{
			List<Form> forms = new List<Form>();
			foreach (Form f in Application.OpenForms)
			{
				forms.Add(f);
			}
			return forms;
		}

		/// <summary>
		/// A designer field of a form, by name.
		/// </summary>
		public static T Field<T>(object owner, string name)
		{
			FieldInfo field = owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return (T)field.GetValue(owner);
		}

		/// <summary>
		/// Clicks a menu item (or a toolbar button, which runs its buddy menu item) by raising the
		/// event the designer wired, so an unwired item fails.
		/// </summary>
		public static void Click(object owner, string name)
		{
			object item = Field<object>(owner, name);
			if (item is TD.SandBar.ButtonItem)
			{
				item = ((TD.SandBar.ButtonItem)item).BuddyMenu;
			}
			Raise(item, "Activate", EventArgs.Empty);
		}

		public static void Raise(object source, string eventName, EventArgs e)
		{
			Type type = source.GetType();
			FieldInfo field = null;
			while (field == null && type != null)
			{
				field = type.GetField(eventName, BindingFlags.Instance | BindingFlags.NonPublic);
				type = type.BaseType;
			}
			Delegate handler = (Delegate)field.GetValue(source);
			if (handler == null)
			{
				throw new InvalidOperationException(eventName + " is not wired on " + source);
			}
			handler.DynamicInvoke(source, e);
		}

		/// <summary>
		/// Calls a form's own (private) method, such as a handler that no menu item reaches.
		/// </summary>
		public static object Call(object owner, string name, params object[] args)
		{
			MethodInfo method = owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				return method.Invoke(owner, args);
			}
			catch (TargetInvocationException ex)
			{
				throw ex.InnerException;
			}
		}

		/// <summary>
		/// Runs act; each modal dialog it opens (a message box or one of the program's forms) is
		/// answered in turn by clicking the button with the next caption, or handed to the next
		/// Action&lt;Form&gt; given. Returns each dialog's text (title, then the texts of its
		/// labels), in order, so a test can check what the user was told.
		/// </summary>
		public static List<string> Answering(Action act, params object[] answers)
		{
			List<string> seen = new List<string>();
			List<Form> before = OpenForms();
			List<Form> busy = new List<Form>();
			int next = 0;
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				// The newest modal dialog is answered, once the answer it was last given has run.
				Form dialog = null;
				foreach (Form f in OpenForms())
				{
					if (!before.Contains(f) && f.Modal && f.Visible)
					{
						dialog = f;
					}
				}
				if (dialog == null || busy.Contains(dialog) || next >= answers.Length)
				{
					return;
				}
				seen.Add(Describe(dialog));
				object answer = answers[next++];
				busy.Add(dialog);
				// Answered after this tick returns, so that a dialog the answer opens in turn is
				// met by the next tick.
				dialog.BeginInvoke((MethodInvoker)delegate
				{
					try
					{
						if (answer is Action<Form>)
						{
							((Action<Form>)answer)(dialog);
						}
						else
						{
							Button button = FindButton(dialog, (string)answer);
							if (button == null)
							{
								seen.Add("No button " + answer);
								dialog.Close();
							}
							else
							{
								button.PerformClick();
							}
						}
					}
					finally
					{
						busy.Remove(dialog);
					}
				});
			};
			timer.Start();
			try
			{
				act();
			}
			finally
			{
				timer.Stop();
				timer.Dispose();
			}
			return seen;
		}

		public static Button FindButton(Control parent, string caption)
		{
			foreach (Control c in parent.Controls)
			{
				if (c is Button && c.Visible && c.Text.Replace("&", "") == caption)
				{
					return (Button)c;
				}
				Button inner = FindButton(c, caption);
				if (inner != null)
				{
					return inner;
				}
			}
			return null;
		}

		static string Describe(Control parent)
		{
			string text = parent.Text;
			// Mono's message box draws its text itself; it keeps it in this field.
			FieldInfo message = parent.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
			if (message != null)
			{
				text += "\n" + message.GetValue(parent);
			}
			foreach (Control c in parent.Controls)
			{
				if (!(c is Button) && !(c is TextBoxBase))
				{
					text += "\n" + Describe(c);
				}
			}
			return text.TrimEnd('\n');
		}
	}
}
