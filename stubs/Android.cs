// Stand-ins for the parts of Android that the game calls, which these desktop machines lack:
// the launcher, the application context, shared preferences (kept in a file), toasts (on the
// console), dialogs (answered on the console) and bundles.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android
{
    /// <summary>Starts the app's main activity, as Android's launcher does.</summary>
    static class Launcher
    {
        static void Main()
        {
            new Monster_Run.Activity1().PerformCreate(null);
        }
    }
}

namespace Android.Content
{
    public enum FileCreationMode { Private }

    public class Context
    {
        /// <summary>The named preferences, kept as key=value lines in the user's data folder.</summary>
        public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
        {
            return new SharedPreferences(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create),
                "MonsterRun", "shared_prefs", name));
        }
    }

    public interface ISharedPreferences
    {
        int GetInt(string key, int defValue);
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutInt(string key, int value);
        bool Commit();
    }

    class SharedPreferences : ISharedPreferences
    {
        readonly string file;
        readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public SharedPreferences(string file)
        {
            this.file = file;
            if (File.Exists(file))
                foreach (var line in File.ReadAllLines(file))
                {
                    var pair = line.Split('=', 2);
                    values[pair[0]] = int.Parse(pair[1]);
                }
        }

        public int GetInt(string key, int defValue)
        {
            return values.TryGetValue(key, out var value) ? value : defValue;
        }

        public ISharedPreferencesEditor Edit()
        {
            return new Editor(this);
        }

        class Editor : ISharedPreferencesEditor
        {
            readonly SharedPreferences preferences;
            readonly Dictionary<string, int> changes = new Dictionary<string, int>();

            public Editor(SharedPreferences preferences)
            {
                this.preferences = preferences;
            }

            public ISharedPreferencesEditor PutInt(string key, int value)
            {
                changes[key] = value;
                return this;
            }

            /// <summary>
            /// This always returns true and throws if the write fails, where Android's commit
            /// returns false when it cannot write; it also rewrites the whole map each time, not
            /// just the changes.
            /// </summary>
            public bool Commit()
            {
                foreach (var change in changes)
                    preferences.values[change.Key] = change.Value;
                Directory.CreateDirectory(Path.GetDirectoryName(preferences.file));
                File.WriteAllLines(preferences.file, preferences.values.Select(pair => pair.Key + "=" + pair.Value));
                return true;
            }
        }
    }
}

namespace Android.App
{
    public static class Application
    {
        public static Context Context { get; } = new Context();
    }

    /// <summary>A dialog on the console: Show writes it out and reads the answer from standard input.</summary>
    public class AlertDialog
    {
        readonly Builder builder;

        AlertDialog(Builder builder)
        {
            this.builder = builder;
        }

        /// <summary>
        /// Writes the title, message and buttons; a dialog with a text box first reads its text,
        /// then a line naming a button runs that button's handler. At the end of input, the negative button.
        /// </summary>
        public void Show()
        {
            // Unlike Android, whose Show returns at once and runs a button's handler later, this
            // Show blocks the caller until standard input names a button or ends, so the chosen
            // handler has already run by the time it returns.
            Console.WriteLine("[dialog] " + builder.title);
            if (builder.message != null)
                Console.WriteLine(builder.message);
            if (builder.view is EditText input)
            {
                Console.WriteLine("[dialog] type the text:");
                input.Text = Console.ReadLine() ?? "";
            }
            var buttons = new[] { builder.positive, builder.negative }.Where(button => button.text != null).ToList();
            Console.WriteLine("[dialog] type a button: " + string.Join(" | ", buttons.Select(button => button.text)));
            for (var line = Console.ReadLine(); line != null; line = Console.ReadLine())
            {
                var chosen = buttons.FirstOrDefault(button => string.Equals(button.text, line.Trim(), StringComparison.OrdinalIgnoreCase));
                if (chosen.text != null)
                {
                    chosen.handler(this, EventArgs.Empty);
                    return;
                }
            }
            builder.negative.handler?.Invoke(this, EventArgs.Empty);
        }

        public class Builder
        {
            internal string title, message;
            internal View view;
            internal (string text, EventHandler handler) positive, negative;

            public Builder(Context context) { }

            public Builder SetTitle(string title)
            {
                this.title = title;
                return this;
            }

            public Builder SetMessage(string message)
            {
                this.message = message;
                return this;
            }

            public Builder SetView(View view)
            {
                this.view = view;
                return this;
            }

            public Builder SetPositiveButton(string text, EventHandler handler)
            {
                positive = (text, handler);
                return this;
            }

            public Builder SetNegativeButton(string text, EventHandler handler)
            {
                negative = (text, handler);
                return this;
            }

            /// <summary>The console dialog is always answered; there is nothing to cancel.</summary>
            public Builder SetCancelable(bool cancelable)
            {
                return this;
            }

            public AlertDialog Create()
            {
                return new AlertDialog(this);
            }
        }
    }
}

namespace Android.Views
{
    public enum ViewStates { Visible, Gone }

    public class View
    {
        public View(Context context) { }
    }
}

namespace Android.Widget
{
    public enum ToastLength { Short, Long }

    public class EditText : View
    {
        public EditText(Context context) : base(context) { }

        public string Text { get; set; } = "";
    }

    /// <summary>A toast on the console.</summary>
    public class Toast
    {
        readonly string text;

        Toast(string text)
        {
            this.text = text;
        }

        /// <summary>
        /// The context and duration are ignored here: the text goes once to the console, where
        /// Android shows it for a short or long time.
        /// </summary>
        public static Toast MakeText(Context context, string text, ToastLength duration)
        {
            return new Toast(text);
        }

        public void Show()
        {
            Console.WriteLine("[toast] " + text);
        }
    }
}

namespace Android.OS
{
    public class Bundle
    {
        readonly Dictionary<string, string> strings = new Dictionary<string, string>();

        public void PutString(string key, string value)
        {
            strings[key] = value;
        }
    }
}
