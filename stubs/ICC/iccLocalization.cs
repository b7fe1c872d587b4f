// Stand-in for the maker's ICC.iccLocalization (UI text localisation), which can't be had.
// UI texts are written "$NNNN English text". A locale file, when present, maps ids to texts:
//   <Locales><Locale Name="English"><String Id="1126">Solid Beams</String></Locale></Locales>
// Without a file (none ships) or without an id in it, the text after the "$NNNN " id is used.
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using ICC.Plastic;
using ICC.Popups;

namespace ICC
{
    public class iccLocalization
    {
        static readonly Regex IdPrefix = new Regex(@"^\$(\d+) ?");
        readonly Dictionary<string, string> mTable = new Dictionary<string, string>();

        public void LoadLocale(string fileName, string localeName)
        {
            mTable.Clear();
            if (!File.Exists(fileName)) return;
            var doc = new XmlDocument();
            doc.Load(fileName);
            foreach (XmlElement locale in doc.GetElementsByTagName("Locale"))
            {
                if (string.Compare(locale.GetAttribute("Name"), localeName, true) != 0) continue;
                foreach (XmlElement s in locale.GetElementsByTagName("String"))
                    mTable[s.GetAttribute("Id")] = s.InnerText;
            }
        }

        public string GetLocalizedString(string text)
        {
            if (string.IsNullOrEmpty(text)) return text;
            Match m = IdPrefix.Match(text);
            if (!m.Success) return text;
            string s;
            return mTable.TryGetValue(m.Groups[1].Value, out s) ? s : text.Substring(m.Length);
        }

        public void LocalizeControls(Control root)
        {
            LocalizeControls(root, null);
        }

        /// <summary>Texts of root and every control, tool strip item and tooltip below it.</summary>
        public void LocalizeControls(Control root, SuperTooltip toolTips)
        {
            if (root == null) return;
            string text = GetLocalizedString(root.Text);
            if (text != root.Text) root.Text = text;
            if (root is DescriptionButton)
            {
                var b = (DescriptionButton)root;
                b.Caption = GetLocalizedString(b.Caption);
                b.Description = GetLocalizedString(b.Description);
            }
            if (root is ToolStrip) LocalizeItems(((ToolStrip)root).Items);
            if (root.ContextMenuStrip != null) LocalizeItems(root.ContextMenuStrip.Items);
            foreach (Control c in root.Controls) LocalizeControls(c, null);
            if (toolTips != null) LocalizeToolTips(toolTips);
        }

        /// <summary>Menus, tool strips, tooltips and controls held in a designer container (null allowed).</summary>
        public void LocalizeComponents(IContainer components)
        {
            if (components == null) return;
            foreach (IComponent c in components.Components)
            {
                if (c is SuperTooltip) LocalizeToolTips((SuperTooltip)c);
                else if (c is ToolStripItem) LocalizeItem((ToolStripItem)c);
                else if (c is Control) LocalizeControls((Control)c);
            }
        }

        void LocalizeToolTips(SuperTooltip toolTips)
        {
            foreach (object target in toolTips.Targets)
                toolTips.SetToolTip(target, GetLocalizedString(toolTips.GetToolTip(target)));
        }

        void LocalizeItems(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items) LocalizeItem(item);
        }

        void LocalizeItem(ToolStripItem item)
        {
            if (item.Text != GetLocalizedString(item.Text)) item.Text = GetLocalizedString(item.Text);
            if (item.ToolTipText != GetLocalizedString(item.ToolTipText)) item.ToolTipText = GetLocalizedString(item.ToolTipText);
            if (item is ToolStripDropDownItem) LocalizeItems(((ToolStripDropDownItem)item).DropDownItems);
            if (item is ToolStripControlHost && ((ToolStripControlHost)item).Control != null)
                LocalizeControls(((ToolStripControlHost)item).Control);
        }
    }
}
