/*
 * Edits the import styles of a DITA import file, laid over a fixed master style sheet from
 * resources. Open1 loads the import file, or reuses one already loaded, and keeps its ImportStyles
 * as mDocument. It then joins that document and the master into a computed styles document. In
 * modal use, the menus and toolbar offer style import and export plus OK and Cancel, and OnCommand
 * sends the two style commands to handlers that show file dialogs. StringLookup supplies numbered,
 * localized strings with English fallbacks.
 */
using System;
using System.Windows.Forms;
using System.Xml;

using TELTATRO.AppKit;
using TELTATRO.CoreKit;
using TELTATRO.XmlStylesEditorKit;
using TELTATRO.XmlStylesKit;
using TELTATRO.CatapultProjectKit;
using TELTATRO.XmlKit;

namespace TELTATRO.CatapultDitaImportStylesEditorKit
{
    public class CatapultDitaImportStylesEditor : XmlStylesEditor
    {
        public override string RegistryRoot
        {
            get { return "CatapultDitaImportStylesEditor"; }
        }
        public override string TypeLabel
        {
            get { return StringLookup.Get(5, "DITA Import Styles Editor"); }
        }
        public CatapultDitaImportStylesEditor()
        {
            HelpSystemCSHID = "DITA_Import_Styles_Editor";
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        /// <summary>
        /// Left empty and without a base call, so this editor builds no info bar.
        /// </summary>
        protected override void BuildInfoBar()
        {
        }
        public override void Init()
        {
            // Both flags are set before base.Init so that the base initialization already sees
            // panes and the backups folder turned off.
            CanUsePanes = false;
            SupportsBackupsFolder = false;
            base.Init();
        }
        protected override void BuildMainMenu(MenuStrip menu)
        {
            // Modal use builds only the File, Edit and View menus; otherwise the base menu set is
            // used.
            if (Modal)
            {
                BuildFileMenu(menu);
                BuildEditMenu(menu);
                BuildViewMenu(menu);
            }
            else
            {
                base.BuildMainMenu(menu);
            }
        }
        protected override void BuildEditMenuItems(ToolStripMenuItem menu)
        {
            // The modal Edit menu has three separated groups: undo and redo, then cut, copy, paste
            // and delete, then select all.
            if (Modal)
            {
                new EditUndoCommand().AddTo(this, menu);
                new EditRedoCommand().AddTo(this, menu);
                Command.AddSeparatorTo(menu);
                new EditCutCommand().AddTo(this, menu);
                new EditCopyCommand().AddTo(this, menu);
                new EditPasteCommand().AddTo(this, menu);
                new EditDeleteCommand().AddTo(this, menu);
                Command.AddSeparatorTo(menu);
                new EditSelectAllCommand().AddTo(this, menu);
            }
            else
            {
                base.BuildEditMenuItems(menu);
            }
        }
        protected override void BuildFileMenuItems(ToolStripMenuItem menu)
        {
            // When modal, the File menu offers only style import and export, then OK and Cancel,
            // in place of the base file commands.
            if (Modal)
            {
                new FileDialogImportStylesCommand().AddTo(this, menu);
                new FileDialogExportStylesCommand().AddTo(this, menu);
                Command.AddSeparatorTo(menu);
                new FileDialogOkCommand().AddTo(this, menu);
                new FileDialogCancelCommand().AddTo(this, menu);
            }
            else
            {
                base.BuildFileMenuItems(menu);
            }
        }
        /// <summary>
        /// The same in both modes: the toolbars submenu, a separator, then the status bar toggle.
        /// </summary>
        protected override void BuildViewMenuItems(ToolStripMenuItem menu)
        {
            BuildToolbarsMenu(menu);
            Command.AddSeparatorTo(menu);
            new ViewToggleShowStatusBarCommand().AddTo(this, menu);
        }
        /// <summary>
        /// Accepts a url whose OpenAs equals the branded "flimpdita" extension, or one with no
        /// OpenAs whose own extension is in that brand's list. Any other url gets null.
        /// </summary>
        public static Editor CreateEditor(IUrl url)
        {
            if (url.OpenAs == Branding.GetExtension("flimpdita"))
            {
                return new CatapultDitaImportStylesEditor();
            }
            else if (String.IsNullOrEmpty(url.OpenAs) && url.HasExtensionIn(Branding.GetExtensionList("flimpdita")))
            {
                return new CatapultDitaImportStylesEditor();
            }

            return null;
        }
        protected override void Open1(IUrl url)
        {
            // A url whose Tag already holds a loaded import file reuses it without reading again;
            // otherwise a new one is built with null and loaded from the url.
            CatapultImportDitaFile dita;
            if (url.Tag is CatapultImportDitaFile)
            {
                dita = url.Tag as CatapultImportDitaFile;
            }
            else
            {
                dita = new CatapultImportDitaFile(null);
                dita.Load(url);
            }

            var doc = dita.ImportStyles;

            // The export handler saves mDocument's XmlDocument, so this is the document that
            // export writes out.
            mDocument = doc;

            //
            // Setup master and source
            //
            var masterUrl = GetMasterStyles(url);
            // GetMasterStyles ignores the url, so the master is always the same resource file.
            var masterDoc = new XmlStylesDocument();
            masterDoc.Load(masterUrl);

            // The computed document pairs the fixed master with the opened import styles as its
            // source.
            mComputedDocument = new XmlComputedStylesDocument();
            mComputedDocument.MasterDocument = masterDoc;
            mComputedDocument.SourceDocument = doc;
        }
        protected override IUrl GetMasterStyles(IUrl url)
        {
            // The url parameter is not used; every DITA import file is shown against this one
            // resource.
            return new Url("resources:DitaImport/MasterDitaStyles.xmlstylesdef");
        }
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
        }
        public override bool Opens(string openAs)
        {
            // Accepts a null openAs as well as the branded "flimpdita" extension; any other value
            // returns false.
            return ((openAs == null) || (openAs == Branding.GetExtension("flimpdita")));
        }
        protected override void BuildStandardToolStripItems(System.Windows.Forms.ToolStrip strip)
        {
            // Modal use puts OK and Cancel first, then import and export. In both branches the
            // type label is added only when there is no menu strip and TypeLabel is set. The
            // clipboard buttons follow after a separator in every mode.
            if (Modal)
            {
                if (!CanUseMenuStrip && TypeLabel != null)
                {
                    Command.AddLabelTo(strip, TypeLabel);
                }
                new FileDialogOkCommand().AddTo(this, strip);
                new FileDialogCancelCommand().AddTo(this, strip);
                Command.AddSeparatorTo(strip);
                new FileDialogImportStylesCommand().AddTo(this, strip);
                new FileDialogExportStylesCommand().AddTo(this, strip);
            }
            else if (!CanUseMenuStrip && TypeLabel != null)
            {
                Command.AddLabelTo(strip, TypeLabel);
            }
            Command.AddSeparatorTo(strip);
            new EditCutCommand().AddTo(this, strip);
            new EditCopyCommand().AddTo(this, strip);
            new EditPasteCommand().AddTo(this, strip);
            new EditDeleteCommand().AddTo(this, strip);
        }
        public override bool OnCommand(CommandContext cc)
        {
            // The two style commands are recognized by type and handled here; all other commands
            // go to the base editor.
            if (cc.Command is FileDialogExportStylesCommand)
            {
                return OnFileDialogExportStylesCommand(cc);
            }
            else if (cc.Command is FileDialogImportStylesCommand)
            {
                return OnFileDialogImportStylesCommand(cc);
            }
            else
            {
                return base.OnCommand(cc);
            }
        }
        protected bool OnFileDialogImportStylesCommand(CommandContext cc)
        {
            // During an update pass the handler only marks the command enabled and reports it
            // handled, without showing a dialog.
            if (cc.InUpdate)
            {
                cc.Enabled = true;
                return true;
            }

            var dlg = new OpenFileDialog();

            //
            // Filter
            //
            dlg.Filter = StringLookup.Get(6, "Import DITA Styles (*.flstydita)|*.flstydita");
            dlg.FilterIndex = 1;
            dlg.RestoreDirectory = true;

            // Any dialog result other than Cancel goes on to the warning step.
            if (dlg.ShowDialog() != DialogResult.Cancel)
            {
                //
                // Warn
                //
                if (ShowOnceDialog.RunOKCancelDialog(this, StringLookup.Get(7, "This will replace the current settings of the Conversion Styles dialog."), "ImportDitaStyles") != DialogResult.Cancel)
                {
                    //
                    // Open
                    //
                    Open(new Url(dlg.FileName));
                }
            }

            // Returns true whether or not the user cancelled, so the command counts as handled.
            return true;
        }
        protected bool OnFileDialogExportStylesCommand(CommandContext cc)
        {
            // As with import, an update pass just enables the command.
            if (cc.InUpdate)
            {
                cc.Enabled = true;
                return true;
            }

            var dlg = new SaveFileDialog();

            //
            // Filter
            //
            dlg.Filter = StringLookup.Get(6, "Import DITA Styles (*.flstydita)|*.flstydita");
            dlg.FilterIndex = 1;
            dlg.RestoreDirectory = true;

            // Only a non-Cancel result writes the current mDocument XML to the chosen path through
            // SaveAsXhtml.
            if (dlg.ShowDialog() != DialogResult.Cancel)
            {
                //
                // Export
                //
                XmlDocumentWrapper.SaveAsXhtml(mDocument.XmlDocument, new Url(dlg.FileName));
            }

            return true;
        }
    }

    /// <summary>
    /// Each lookup passes typeof(StringLookup) with a numeric id and an English fallback. Ids 1 to
    /// 7 are used across these files, and id 6 serves both file dialog filters.
    /// </summary>
    internal abstract class StringLookup : StringManager
    {
        public static string Get(int id, string s)
        {
            return StringManager.Get(typeof(StringLookup), id, s);
        }
        /// <summary>
        /// Same as Get, but looks the id up for the given list of languages.
        /// </summary>
        public static string Get(StringList langs, int id, string s)
        {
            return StringManager.Get(langs, typeof(StringLookup), id, s);
        }
        public static string GetSL(int id, string s)
        {
            return StringManager.GetSL(typeof(StringLookup), id, s);
        }
    }
}
