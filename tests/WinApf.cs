/*
 * Drives the WinAPF window program through scripted steps. Run starts the program on an STA
 * thread. A WinForms timer on that thread calls the current step every 100 ms and moves on only
 * when the step returns true. Press, Pick, Menu and Message find windows by type name in
 * Application.OpenForms. Check turns assertions into retried steps. The tests set licence values
 * in the redirected registry first and read them again after the program ends.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using WinAPF;
using Xunit;

/// <summary>
/// Runs WinAPF through MainForm.Main on its own thread, under the display that xvfb-run gives, with a timer that
/// plays the user: each step waits for its window, then acts. The registry goes to a temporary folder.
/// </summary>
public class WinApf
{
	/// <summary>
	/// Message steps fill this list on the program's thread; the tests compare it after Run has
	/// joined that thread.
	/// </summary>
	private readonly List<string> messages = new List<string>();

	/// <summary>
	/// Mono keeps the current user's registry under $HOME as read at start-up, so the store is pointed
	/// at a temporary folder before the first use.
	/// </summary>
	static WinApf()
	{
		typeof(Registry).Assembly.GetType("Microsoft.Win32.KeyHandler").GetField("user_store", BindingFlags.NonPublic | BindingFlags.Static)
			.SetValue(null, Samples.Temp());
	}

	private static RegistryKey Licence()
	{
		// CreateSubKey opens the key or creates it, so this also works on an empty temporary
		// store.
		return Registry.CurrentUser.CreateSubKey("Software").CreateSubKey("Aspose").CreateSubKey("Aspose.Pdf.Fo").CreateSubKey("License");
	}

	private static Form Shown(string type)
	{
		// The match is by simple type name, so the framework's own dialog types can be named as
		// strings. The last visible match is the most recently opened window.
		return Application.OpenForms.Cast<Form>().LastOrDefault(form => form.GetType().Name == type && form.Visible);
	}

	private static MainForm Main()
	{
		return Application.OpenForms.OfType<MainForm>().FirstOrDefault();
	}

	private static IEnumerable<Control> All(Control parent)
	{
		// This walks depth first, with each control followed by all its descendants, so nested
		// buttons and text boxes are found.
		return parent.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(All(child)));
	}

	private static Func<bool> Press(string type, string button, int which = 0)
	{
		return () =>
		{
			Form form = Shown(type);
			// Removing "&" lets "&Open" match "Open"; which picks the nth match in walk order, so
			// 1 means the second "Select..." button.
			Button target = form == null ? null : All(form).OfType<Button>().Where(b => b.Text.Replace("&", "") == button).ElementAtOrDefault(which);
			// A missing or disabled button makes the step return false, and the next tick tries
			// again.
			if (target == null || !target.Enabled)
				return false;
			// BeginInvoke queues the click, so a modal window it opens does not block this tick.
			form.BeginInvoke(new Action(target.PerformClick));
			return true;
		};
	}

	/// <summary>
	/// Types the path into the file dialog that Select... opened and presses Open.
	/// </summary>
	private static Func<bool> Pick(string path)
	{
		return () =>
		{
			Form dialog = Shown("DialogForm");
			if (dialog == null)
				return false;
			// This targets the editable plain ComboBox, skipping subclasses, and sets the path;
			// the Open press then happens in the same tick.
			dialog.Controls.OfType<ComboBox>().First(box => box.GetType() == typeof(ComboBox) && box.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
			return Press("DialogForm", "Open")();
		};
	}

	/// <summary>
	/// Clicks a menu item once no dialog is open.
	/// </summary>
	private static Func<bool> Menu(int menu, int item)
	{
		return () =>
		{
			MainForm main = Main();
			// The step waits while any window other than the main form and its Document children
			// is open.
			if (main == null || !main.Visible || Application.OpenForms.Cast<Form>().Any(form => !(form is MainForm || form is Document)))
				return false;
			main.BeginInvoke(new Action(main.Menu.MenuItems[menu].MenuItems[item].PerformClick));
			return true;
		};
	}

	/// <summary>
	/// Notes a message box's text and closes it.
	/// </summary>
	private Func<bool> Message()
	{
		return () =>
		{
			Form box = Shown("MessageBoxForm");
			if (box == null)
				return false;
			// The message text is read from the box's private msgbox_text field.
			messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
			return Press("MessageBoxForm", "OK")();
		};
	}

	/// <summary>
	/// The window's work may still be queued: a failing check is tried again for two seconds.
	/// </summary>
	private static Func<bool> Check(Action check)
	{
		// Each Check keeps its own counter: at 100 ms a tick, 20 tries is about two seconds. On
		// the 20th failure the filter is false and the exception reaches Run's handler. Each Check
		// instance can therefore only be used once, which is why Evaluating builds a new one on
		// every call.
		int tries = 0;
		return () =>
		{
			try
			{
				check();
				return true;
			}
			catch (Exception) when (++tries < 20)
			{
				return false;
			}
		};
	}

	/// <summary>
	/// These hold no state, so one instance can be shared by all tests.
	/// </summary>
	private static readonly Func<bool> Evaluate = Press("Lic", "Continue Evaluating");
	private static readonly Func<bool> Quit = Menu(0, 3);

	/// <summary>
	/// Runs the program until it ends, and fails unless every step was taken in turn.
	/// </summary>
	private static void Run(params Func<bool>[] steps)
	{
		int next = 0;
		Exception failure = null;
		Thread thread = new Thread(() =>
		{
			// The timer is created on the program's thread, so its ticks run on that thread's
			// message loop and steps can touch the forms directly.
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 100;
			timer.Tick += (sender, e) =>
			{
				try
				{
					if (next < steps.Length && steps[next]())
						next++;
				}
				catch (Exception exception)
				{
					// Setting next past the end stops further steps. Disposing the main form lets
					// the program end, so the exception is rethrown on the test thread.
					failure = exception;
					next = steps.Length + 1;
					Main().Dispose();
				}
			};
			timer.Start();
			MainForm.Main(new string[0]);
			timer.Dispose();
		});
		// Windows Forms needs a single-threaded apartment.
		thread.SetApartmentState(ApartmentState.STA);
		thread.Start();
		// The program gets 60 seconds to finish; the message reports how many steps had been
		// taken.
		Assert.True(thread.Join(60000), "the program did not end; steps taken: " + next);
		if (failure != null)
			throw failure;
		// Failing this means the program ended before its last step ran.
		Assert.Equal(steps.Length, next);
	}

	private static string Status()
	{
		return Main().Controls.OfType<StatusBar>().Single().Text;
	}

	private static Func<bool> Evaluating()
	{
		return Check(() =>
		{
			Assert.Equal("WinAPF (Evaluation)", Main().Text);
			Assert.Equal("WinAPF version 1.0 (Evaluation)", Status());
		});
	}

	[Fact]
	public void ContinueEvaluatingKeepsEvaluationAndQuitEnds()
	{
		// Passing false means no error when the value is already missing.
		Licence().DeleteValue("IsEvaluation", false);
		Run(Evaluate, Evaluating(), Quit);
		Assert.Equal(1, Licence().GetValue("IsEvaluation"));
	}

	[Fact]
	public void ImportedLicenceIsRefusedAndEvaluationFollows()
	{
		string file = Path.Combine(Samples.Temp(), "my.lic");
		// The program must refuse this minimal XML as a licence.
		File.WriteAllText(file, "<License/>");
		Licence().SetValue("IsEvaluation", 1);
		Run(Press("Lic", "Select..."), Pick(file), Press("Lic", "Import this license"), Message(), Evaluating(), Quit);
		Assert.Equal(new[] { "Sorry, what you selected is not a valid license file!" }, messages);
		Assert.Equal(1, Licence().GetValue("IsEvaluation"));
		Assert.Null(Licence().GetValue("LicenseFile"));
	}

	[Theory]
	[InlineData(false, "Sorry, your license file does not exist. Please re-select your license file.")]
	[InlineData(true, "Sorry, your license file seems corrupted! Please re-select your license file.")]
	public void StoredLicenceThatIsMissingOrRefusedLeadsBackToThePrompt(bool exists, string message)
	{
		string file = Path.Combine(Samples.Temp(), "stored.lic");
		if (exists)
			File.WriteAllText(file, "<License/>");
		Licence().SetValue("IsEvaluation", 0);
		Licence().SetValue("LicenseFile", file);
		// The stored licence is checked at start-up, so its message box comes before the
		// evaluation prompt.
		Run(Message(), Evaluate, Evaluating(), Quit);
		Assert.Equal(new[] { message }, messages);
		Assert.Equal(1, Licence().GetValue("IsEvaluation"));
		Assert.Null(Licence().GetValue("LicenseFile"));
	}

	private static string Sample(string name)
	{
		return Path.Combine(Samples.Root, "samples", name);
	}

	private static string Shows(Document document)
	{
		return document.Controls.OfType<TextBox>().Single().Text;
	}

	[Fact]
	public void OpenFoShowsTheFileInAChildWindow()
	{
		Run(Evaluate, Menu(0, 0), Press("Open", "Select..."), Pick(Sample("HelloWorld.fo")), Press("Open", "OK"), Check(() =>
		{
			Document document = (Document)Main().MdiChildren.Single();
			Assert.Equal(Sample("HelloWorld.fo"), document.Text);
			// The box's text is split on Environment.NewLine and compared line by line with the
			// file.
			Assert.Equal(File.ReadAllLines(Sample("HelloWorld.fo")), Shows(document).Split(new[] { Environment.NewLine }, StringSplitOptions.None));
			Assert.Equal(document.Text, Status());
		}), Quit);
	}

	private static Func<bool>[] OpenPair(params Func<bool>[] then)
	{
		// OK must stay disabled with only the XML chosen. The second "Select..." (index 1) then
		// picks the XSL, and the caller's steps run before Quit.
		return new[] { Evaluate, Menu(0, 1), Press("OpenXML", "Select..."), Pick(Sample("HelloWorld.xml")), Check(() =>
		{
			Form dialog = Shown("OpenXML");
			Assert.Equal(Sample("HelloWorld.xml"), All(dialog).OfType<TextBox>().First().Text);
			Assert.False(All(dialog).OfType<Button>().Single(b => b.Text == "OK").Enabled);
		}), Press("OpenXML", "Select...", 1), Pick(Sample("HelloWorld.xsl")), Press("OpenXML", "OK") }.Concat(then).Concat(new[] { Quit }).ToArray();
	}

	[Fact]
	public void OpenXmlAndXslShowsBothFilesInChildWindows()
	{
		Run(OpenPair(Check(() =>
		{
			Document xml = (Document)Main().MdiChildren.Single(child => child.Text == Sample("HelloWorld.xml"));
			Document xsl = (Document)Main().MdiChildren.Single(child => child.Text == Sample("HelloWorld.xsl"));
			Assert.Contains("<Text>Hello World from XML!</Text>", Shows(xml));
			Assert.Contains("xsl:stylesheet", Shows(xsl));
			Assert.Equal(Main().ActiveMdiChild.Text, Status());
		})));
	}

	[Fact]
	public void WindowMenuArrangesAndListsTheChildren()
	{
		// The children are read again on each call, so every check sees their current positions.
		Func<Form[]> children = () => Main().MdiChildren;
		Run(OpenPair(Menu(1, 1), Check(() =>
		{
			// After Menu(1, 1) the two windows must sit side by side; after Menu(1, 2) one must
			// sit above the other; after Menu(1, 0) they must differ on both axes.
			Assert.Equal(children()[0].Top, children()[1].Top);
			Assert.NotEqual(children()[0].Left, children()[1].Left);
		}), Menu(1, 2), Check(() =>
		{
			Assert.Equal(children()[0].Left, children()[1].Left);
			Assert.NotEqual(children()[0].Top, children()[1].Top);
		}), Menu(1, 0), Check(() =>
		{
			Assert.True(children()[0].Left != children()[1].Left && children()[0].Top != children()[1].Top);
			// Select is raised on the Window menu before its items are read. Items after the first
			// three must give the child titles once the text up to the first space is dropped,
			// e.g. "1 " plus the path gives the path.
			Main().Menu.MenuItems[1].PerformSelect();
			Assert.Equal(new[] { Sample("HelloWorld.xml"), Sample("HelloWorld.xsl") },
				Main().Menu.MenuItems[1].MenuItems.Cast<MenuItem>().Skip(3).Select(item => item.Text.Substring(item.Text.IndexOf(' ') + 1)).OrderBy(text => text));
		})));
	}

	[Fact]
	public void GuideOpensAChildWindowForItsAddress()
	{
		Run(Evaluate, Menu(2, 0), Check(() =>
		{
			Document guide = (Document)Main().MdiChildren.Single();
			// The guide window's title must be an http address, with one WebBrowser inside it.
			Assert.StartsWith("http://", guide.Text);
			Assert.Single(guide.Controls.OfType<WebBrowser>());
			Assert.Equal(guide.Text, Status());
		}), Quit);
	}

	[Fact]
	public void AboutNamesTheVersionAndClosesByItsButton()
	{
		// The step passes only after the About window's button has closed it.
		Run(Evaluate, Menu(2, 1), Check(() => Assert.Contains(All(Shown("About")).OfType<Label>(), label => label.Text == "WinAPF version 1.0")),
			Press("About", "OK"), Check(() => Assert.Null(Shown("About"))), Quit);
	}
}
