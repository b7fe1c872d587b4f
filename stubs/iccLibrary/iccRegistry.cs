// Stand-in for the maker's iccLibrary.iccRegistry (per-user settings and file associations),
// which can't be had. Settings live in Settings.xml under the user's application-data folder,
// in a folder named after the product, so they are kept between runs.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Security;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;

namespace iccLibrary
{
    public static class iccRegistry
    {
        static Dictionary<string, string> values;

        static string SettingsFile
        {
            get
            {
                return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                    Application.ProductName), "Settings.xml");
            }
        }

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    if (File.Exists(SettingsFile))
                    {
                        var doc = new XmlDocument();
                        doc.Load(SettingsFile);
                        foreach (XmlElement e in doc.DocumentElement.GetElementsByTagName("Setting"))
                            values[e.GetAttribute("Key")] = e.GetAttribute("Value");
                    }
                }
                return values;
            }
        }

        static string Read(string key, string defaultValue)
        {
            string v;
            return Values.TryGetValue(key, out v) ? v : defaultValue;
        }

        static void Write(string key, string value)
        {
            Values[key] = value ?? "";
            var doc = new XmlDocument();
            var root = doc.AppendChild(doc.CreateElement("Settings"));
            foreach (var kv in values)
            {
                var e = doc.CreateElement("Setting");
                e.SetAttribute("Key", kv.Key);
                e.SetAttribute("Value", kv.Value);
                root.AppendChild(e);
            }
            Directory.CreateDirectory(Path.GetDirectoryName(SettingsFile));
            doc.Save(SettingsFile);
        }

        public static class AppSetting
        {
            public static string Load(string key) { return Read(key, ""); }
            public static string Load(string key, string defaultValue) { return Read(key, defaultValue); }
            public static void Save(string key, string value) { Write(key, value); }
        }

        /// <summary>A form's bounds and window state, kept under the form's name.</summary>
        public static class FormSetting
        {
            public static void Load(Form form)
            {
                string[] p = Read("Form." + form.Name, "").Split(',');
                if (p.Length != 5) return;
                var ci = CultureInfo.InvariantCulture;
                form.StartPosition = FormStartPosition.Manual;
                form.Bounds = new Rectangle(int.Parse(p[0], ci), int.Parse(p[1], ci), int.Parse(p[2], ci), int.Parse(p[3], ci));
                if (p[4] == FormWindowState.Maximized.ToString()) form.WindowState = FormWindowState.Maximized;
            }

            public static void Save(Form form)
            {
                Rectangle b = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
                Write("Form." + form.Name, string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4}",
                    b.X, b.Y, b.Width, b.Height, form.WindowState));
            }
        }

        /// <summary>
        /// Registers files of the given extension to open with exePath, for the current user only
        /// (HKCU\Software\Classes), so no admin rights are needed; a refused write is skipped.
        /// </summary>
        public static void CreateAssociation(string exePath, string iconPath, string progName, string description, string extension)
        {
            try
            {
                using (RegistryKey classes = Registry.CurrentUser.CreateSubKey(@"Software\Classes"))
                {
                    using (RegistryKey ext = classes.CreateSubKey("." + extension.TrimStart('.')))
                        ext.SetValue("", progName);
                    using (RegistryKey prog = classes.CreateSubKey(progName))
                    {
                        prog.SetValue("", description);
                        using (RegistryKey icon = prog.CreateSubKey("DefaultIcon"))
                            icon.SetValue("", iconPath);
                        using (RegistryKey cmd = prog.CreateSubKey(@"shell\open\command"))
                            cmd.SetValue("", "\"" + exePath + "\" \"%1\"");
                    }
                }
            }
            catch (UnauthorizedAccessException) { }
            catch (SecurityException) { }
            catch (IOException) { }
        }
    }
}
