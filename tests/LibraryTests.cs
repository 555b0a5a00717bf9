/*
 * Tests for the Melteto.GUISS library: the log and its change log window, linking a logic class to
 * a skin's form, the control registry, event forwarding, watched values, skin descriptions and the
 * required-control listing. Tests that need a skin load DefaultSkin.dll from the Skins folder
 * beside the test binaries through TextEditorTests.CreateForm. Parallel runs are turned off
 * because the tests share process-wide state: the static Log handler, Console.Out and
 * Application.OpenForms, which the timers read to find the window just opened.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows.Forms;
using Melteto.GUISS;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class LibraryTests
    {
        /// <summary>
        /// A logic class whose declarations each test sets itself.
        /// </summary>
        class Parent : FormParent
        {
            /// <summary>
            /// The default matches the skin's form, so a test only changes it to check a failed
            /// link.
            /// </summary>
            public string Name = "MainForm";
            /// <summary>
            /// Maps a control name to the type the skin's control must have; a null type still
            /// requires the name to exist.
            /// </summary>
            public Dictionary<string, Type> Required = new Dictionary<string, Type>();
            /// <summary>
            /// A SubscribedEvent with a null control name targets the form window itself.
            /// </summary>
            public List<SubscribedEvent> Events = new List<SubscribedEvent>();

            /// <summary>
            /// CreateForm finds the skin's form by this name; an unknown name gives
            /// NotLinkedException.
            /// </summary>
            public override string FormName
            {
                get { return this.Name; }
            }
            public override Dictionary<string, Type> DeclareRequiredControls()
            {
                return this.Required;
            }
            public override List<SubscribedEvent> DeclareEventsToSubscribeTo()
            {
                return this.Events;
            }
            /// <summary>
            /// A new empty dictionary on each call, so these tests declare no watched objects.
            /// </summary>
            public override Dictionary<string, WatchedObject> DeclareWatchedObjects()
            {
                return new Dictionary<string, WatchedObject>();
            }
        }

        /// <summary>
        /// An event with two arguments, used to check that Subscriber passes them on as an object
        /// array in order.
        /// </summary>
        public class Counter
        {
            public event Action<int, string> Counted;

            public void Count(int number, string name)
            {
                this.Counted(number, name);
            }
        }

        [Fact]
        public void WriteReachesTheHandlerAndChangeLogComesFromTheResource()
        {
            string received = null;
            EventHandler<LogEventArgs> handler = delegate(object sender, LogEventArgs e) { received = e.Message; };
            // Starts false only if no other test left a handler attached, which is why the handler
            // is removed again before the asserts.
            Assert.False(Log.HandlerIsSet());
            Log.OnLogEntryAdded += handler;
            Assert.True(Log.HandlerIsSet());
            Log.Write("hello");
            Log.OnLogEntryAdded -= handler;
            Assert.False(Log.HandlerIsSet());
            Assert.Equal("hello", received);
            Assert.StartsWith("Melteto.GUISS", Log.ChangeLog);

            // The change log window shows that text and is disposed once it has closed.
            Form shown = null;
            string text = null;
            // ShowChangeLog blocks until its window closes, so this timer, running on that
            // window's message loop, reads the newest open form's first control and then closes
            // it.
            Timer timer = new Timer();
            timer.Tick += delegate
            {
                timer.Stop();
                shown = Application.OpenForms[Application.OpenForms.Count - 1];
                text = shown.Controls[0].Text;
                shown.Close();
            };
            timer.Start();
            Log.ShowChangeLog();
            // text is set before ShowChangeLog returns, because the tick closes the window from
            // inside the call.
            Assert.Equal(Log.ChangeLog, text);
            Assert.True(shown.IsDisposed);
        }

        [Fact]
        public void CreateFormLinksByNameAndChecksTheRequiredControls()
        {
            Parent parent = new Parent();
            parent.Name = "NoSuchForm";
            Assert.Throws<NotLinkedException>(() => TextEditorTests.CreateForm(parent));
            parent.Name = "MainForm";
            parent.Required.Add("btn_Missing", null);
            // The exception message names the missing control.
            Assert.Contains("btn_Missing", Assert.Throws<MissingRequiredControlException>(() => TextEditorTests.CreateForm(parent)).Message);
            parent.Required.Clear();
            parent.Required.Add("btn_Open", typeof(Control));
            // btn_Open is a Button, so requiring the base type Control still fails: the type must
            // match exactly.
            Assert.Equal("btn_Open", Assert.Throws<MissingRequiredControlException>(() => TextEditorTests.CreateForm(parent)).ControlName);
            // A failed creation leaves FormParent.FormWindow unset.
            Assert.Null(parent.FormWindow);

            parent.Required["btn_Open"] = typeof(Button);
            string raised = "";
            parent.Events.Add(new SubscribedEvent(null, "TextChanged", delegate(object[] args) { raised += "form "; }));
            parent.Events.Add(new SubscribedEvent("btn_Open", "TextChanged", delegate(object[] args) { raised += "button"; }));
            // With the right type both subscriptions are made; "form " comes first because the
            // form's text is changed first.
            FormWindow window = TextEditorTests.CreateForm(parent);
            Assert.Same(window, parent.FormWindow);
            window.Text = "changed";
            TextEditorTests.GetControl(window, "btn_Open").Text = "changed";
            Assert.Equal("form button", raised);

            Skin skin = new Skin();
            string fileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Skins", "DefaultSkin.dll");
            skin.LoadSkin(fileName);
            // One Skin loads a given file only once; a second load throws.
            Assert.Throws<SkinAlreadyLoadedException>(() => skin.LoadSkin(fileName));
        }

        /// <summary>
        /// Builds a window with inner nested in a panel plus a sibling TextBox, to tell nested
        /// lookup apart from top-level lookup.
        /// </summary>
        static FormWindow NewWindow(Button inner)
        {
            FormWindow window = new FormWindow();
            Panel panel = new Panel();
            panel.Name = "panel";
            inner.Name = "inner";
            panel.Controls.Add(inner);
            TextBox other = new TextBox();
            other.Name = "other";
            window.Controls.Add(panel);
            window.Controls.Add(other);
            return window;
        }

        [Fact]
        public void RegistryFindsNestedControlsAndGuardsItsNames()
        {
            Button inner = new Button();
            FormWindow window = NewWindow(inner);
            // Excluding "panel" skips the panel and everything inside it, so inner is not
            // registered either, while other is.
            HelperFunctions.RegisterAllControls(window, new Collection<string>(new string[] { "panel" }));
            Assert.Null(window.GetRegisteredControl("panel"));
            Assert.Null(window.GetRegisteredControl("inner"));
            Assert.NotNull(window.GetRegisteredControl("other"));

            window = NewWindow(inner);
            // Without exclusions the registry descends into the panel and finds inner.
            window.RegisterAllControls();
            Assert.Same(inner, window.GetRegisteredControl("inner").ControlObject);
            // With the last argument false a name already registered throws; with true it replaces
            // the entry or adds a new one.
            Assert.Throws<ControlAlreadyRegisteredException>(() => window.RegisterControl("inner", new Button(), false));
            Button replacement = new Button();
            window.RegisterControl("other", replacement, true);
            Assert.Same(replacement, window.GetRegisteredControl("other").ControlObject);
            window.RegisterControl("added", replacement, true);
            Assert.Same(replacement, window.GetRegisteredControl("added").ControlObject);
        }

        [Fact]
        public void SubscriberPassesAnEventsArgumentsAsObjects()
        {
            Subscriber subscriber = new Subscriber();
            object[] received = null;
            subscriber.EventRaised += delegate(object[] args) { received = args; };
            Counter counter = new Counter();
            // Subscribes by event name; Count(3, "three") must reach EventRaised as { 3, "three"
            // }.
            subscriber.Subscribe(counter, "Counted");
            counter.Count(3, "three");
            Assert.Equal(new object[] { 3, "three" }, received);
            // A Type with no usable event is rejected with ArgumentException.
            Assert.Throws<ArgumentException>(() => subscriber.Subscribe(typeof(string)));
        }

        [Fact]
        public void WatchedObjectLetsHandlersDecideReadsAndSeeWrites()
        {
            WatchedObject watched = new WatchedObject("old");
            object[] seen = null;
            // OnSet receives the stored value before and after the write.
            watched.OnSet += delegate(object sender, WatchedObjectSetEventArgs e) { seen = new object[] { e.OldValue, e.NewValue }; };
            watched.Object = "new";
            Assert.Equal(new object[] { "old", "new" }, seen);
            // ValueToReturn starts as the stored value, so "new" becomes "new!"; the stored value
            // itself is unchanged.
            watched.OnGet += delegate(object sender, WatchedObjectGetEventArgs e) { e.ValueToReturn = e.ValueToReturn + "!"; };
            Assert.Equal("new!", watched.Object);
        }

        [Fact]
        public void SkinDescriptionReadsEachElement()
        {
            string fileName = Path.GetTempFileName();
            File.WriteAllText(fileName, "<Skin><Name>Plain</Name></Skin>");
            // Elements missing from the XML make the constructor throw NullReferenceException.
            Assert.Throws<NullReferenceException>(() => new SkinDescription(fileName));
            // The failed read has closed the file, so it can be written again.
            File.WriteAllText(fileName, "<Skin><Name>Plain</Name><Author>Us</Author><Description>Grey</Description><Version>1.2</Version>" +
                "<ChangeLog>First</ChangeLog><ResourceLibrary>Res.dll</ResourceLibrary><Application>TextEditor</Application></Skin>");
            SkinDescription description = new SkinDescription(fileName);
            // Version is parsed, and "1.2" must print back as "1.2".
            Assert.Equal(new string[] { "Plain", "Us", "Grey", "1.2", "First", "Res.dll", "TextEditor" },
                new string[] { description.Name, description.Author, description.Description, description.Version.ToString(),
                    description.ChangeLog, description.ResourceLibrary, description.Application });
        }

        [Fact]
        public void PrintRequiredControlsListsEveryControl()
        {
            TextEditor.MainForm editor = new TextEditor.MainForm();
            StringWriter output = new StringWriter();
            TextWriter console = Console.Out;
            // Console output is captured and restored before the asserts, so each required
            // control's line can be searched for.
            Console.SetOut(output);
            editor.PrintRequiredControls();
            Console.SetOut(console);
            foreach (string name in editor.DeclareRequiredControls().Keys)
            {
                Assert.Contains("Control Key: " + name + " - Control Type: ", output.ToString());
            }
            // The type is printed by its full name.
            Assert.Contains("rtb_Text - Control Type: System.Windows.Forms.RichTextBox", output.ToString());
        }
    }
}
