// Stand-in for the host application's TELTATRO.AppKit and XmlStylesEditorKit: only the members the editor calls;
// the styles editor lists its document's styles.
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using TELTATRO.AppKit;
using TELTATRO.CoreKit;
using TELTATRO.XmlStylesKit;

namespace TELTATRO.AppKit
{
    public abstract class Editor : Form
    {
        private ToolStrip mToolStrip;
        private StatusStrip mStatusBar;

        public abstract string RegistryRoot { get; }
        public abstract string TypeLabel { get; }
        public string HelpSystemCSHID { get; set; }
        protected bool CanUsePanes { get; set; }
        protected bool SupportsBackupsFolder { get; set; }
        protected bool CanUseMenuStrip
        {
            get { return true; }
        }

        public virtual void Init()
        {
        }
        public virtual void Open(IUrl url)
        {
            Open1(url);
        }
        protected abstract void Open1(IUrl url);
        public abstract bool Opens(string openAs);
        protected virtual void BuildInfoBar()
        {
        }
        protected override void OnLoad(EventArgs e)
        {
            Text = TypeLabel;
            ClientSize = new Size(640, 400);
            mToolStrip = new ToolStrip();
            BuildStandardToolStripItems(mToolStrip);
            Controls.Add(mToolStrip);
            if (CanUseMenuStrip)
            {
                MainMenuStrip = new MenuStrip();
                BuildMainMenu(MainMenuStrip);
                Controls.Add(MainMenuStrip);
            }
            mStatusBar = new StatusStrip();
            Controls.Add(mStatusBar);
            BuildInfoBar();
            base.OnLoad(e);
        }
        protected virtual void BuildMainMenu(MenuStrip menu)
        {
            BuildFileMenu(menu);
            BuildEditMenu(menu);
            BuildViewMenu(menu);
        }
        protected void BuildFileMenu(MenuStrip menu)
        {
            BuildFileMenuItems((ToolStripMenuItem)menu.Items.Add("&File"));
        }
        protected void BuildEditMenu(MenuStrip menu)
        {
            BuildEditMenuItems((ToolStripMenuItem)menu.Items.Add("&Edit"));
        }
        protected void BuildViewMenu(MenuStrip menu)
        {
            BuildViewMenuItems((ToolStripMenuItem)menu.Items.Add("&View"));
        }
        protected virtual void BuildFileMenuItems(ToolStripMenuItem menu)
        {
        }
        protected virtual void BuildEditMenuItems(ToolStripMenuItem menu)
        {
        }
        protected virtual void BuildViewMenuItems(ToolStripMenuItem menu)
        {
        }
        protected virtual void BuildStandardToolStripItems(ToolStrip strip)
        {
        }
        protected void BuildToolbarsMenu(ToolStripMenuItem menu)
        {
            var standard = new ToolStripMenuItem("Standard") { Checked = true, CheckOnClick = true };
            standard.CheckedChanged += delegate { mToolStrip.Visible = standard.Checked; };
            menu.DropDownItems.Add(new ToolStripMenuItem("Toolbars", null, standard));
        }
        public virtual bool OnCommand(CommandContext cc)
        {
            if (!(cc.Command is FileDialogOkCommand || cc.Command is FileDialogCancelCommand || cc.Command is ViewToggleShowStatusBarCommand))
            {
                return false;
            }
            cc.Enabled = true;
            if (cc.InUpdate)
            {
                return true;
            }
            if (cc.Command is ViewToggleShowStatusBarCommand)
            {
                mStatusBar.Visible = !mStatusBar.Visible;
            }
            else
            {
                DialogResult = cc.Command is FileDialogOkCommand ? DialogResult.OK : DialogResult.Cancel;
            }
            return true;
        }
    }

    public class CommandContext
    {
        public CommandContext(Command command)
        {
            Command = command;
        }
        public Command Command { get; private set; }
        public bool InUpdate { get; set; }
        public bool Enabled { get; set; }
    }

    public abstract class Command
    {
        public abstract string MenuTitle { get; }
        public virtual string ToolTipText
        {
            get { return MenuTitle; }
        }

        private ToolStripItem Bind(Editor editor, ToolStripItem item)
        {
            var update = new CommandContext(this) { InUpdate = true };
            editor.OnCommand(update);
            item.Enabled = update.Enabled;
            item.Click += delegate { editor.OnCommand(new CommandContext(this)); };
            return item;
        }
        public void AddTo(Editor editor, ToolStripMenuItem menu)
        {
            menu.DropDownItems.Add(Bind(editor, new ToolStripMenuItem(MenuTitle)));
        }
        public void AddTo(Editor editor, ToolStrip strip)
        {
            strip.Items.Add(Bind(editor, new ToolStripButton(ToolTipText)));
        }
        public static void AddSeparatorTo(ToolStripMenuItem menu)
        {
            menu.DropDownItems.Add(new ToolStripSeparator());
        }
        public static void AddSeparatorTo(ToolStrip strip)
        {
            strip.Items.Add(new ToolStripSeparator());
        }
        public static void AddLabelTo(ToolStrip strip, string text)
        {
            strip.Items.Add(new ToolStripLabel(text));
        }
    }

    public class EditUndoCommand : Command
    {
        public override string MenuTitle
        {
            get { return "Undo"; }
        }
    }

    public class EditRedoCommand : Command
    {
        public override string MenuTitle
        {
            get { return "Redo"; }
        }
    }

    public class EditCutCommand : Command
    {
        public override string MenuTitle
        {
            get { return "Cut"; }
        }
    }

    public class EditCopyCommand : Command
    {
        public override string MenuTitle
        {
            get { return "Copy"; }
        }
    }

    public class EditPasteCommand : Command
    {
        public override string MenuTitle
        {
            get { return "Paste"; }
        }
    }

    public class EditDeleteCommand : Command
    {
        public override string MenuTitle
        {
            get { return "Delete"; }
        }
    }

    public class EditSelectAllCommand : Command
    {
        public override string MenuTitle
        {
            get { return "Select All"; }
        }
    }

    public class FileDialogOkCommand : Command
    {
        public override string MenuTitle
        {
            get { return "OK"; }
        }
    }

    public class FileDialogCancelCommand : Command
    {
        public override string MenuTitle
        {
            get { return "Cancel"; }
        }
    }

    public class ViewToggleShowStatusBarCommand : Command
    {
        public override string MenuTitle
        {
            get { return "Status Bar"; }
        }
    }

    public static class ShowOnceDialog
    {
        public static DialogResult RunOKCancelDialog(IWin32Window owner, string text, string key)
        {
            return MessageBox.Show(owner, text, Application.ProductName, MessageBoxButtons.OKCancel);
        }
    }
}

namespace TELTATRO.XmlStylesEditorKit
{
    public abstract class XmlStylesEditor : Editor
    {
        protected XmlStylesDocument mDocument;
        protected XmlComputedStylesDocument mComputedDocument;
        private ListBox mStyles = new ListBox { Dock = DockStyle.Fill };

        protected XmlStylesEditor()
        {
            Controls.Add(mStyles);
        }
        protected abstract IUrl GetMasterStyles(IUrl url);

        public override void Open(IUrl url)
        {
            base.Open(url);
            mStyles.Items.Clear();
            foreach (XmlElement style in mDocument.XmlDocument.DocumentElement.SelectNodes("*"))
            {
                mStyles.Items.Add(style.OuterXml);
            }
        }
    }
}
