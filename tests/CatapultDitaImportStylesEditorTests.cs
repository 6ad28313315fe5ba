/*
 * Xunit tests that check the editor factory and the opened dialog against fixed expected strings,
 * running on the host classes defined under stubs. Most tests build an editor through OpenEditor,
 * which calls CreateEditor, Init and Open in the same order as Program. They then read either the
 * single styles list box or the menu and tool strips. Sample.flimpdita is given as a relative
 * path, so it is found relative to the working directory.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TELTATRO.AppKit;
using TELTATRO.CatapultProjectKit;
using TELTATRO.CoreKit;
using TELTATRO.XmlKit;
using Xunit;

namespace TELTATRO.CatapultDitaImportStylesEditorKit.Tests
{
    public class CatapultDitaImportStylesEditorTests
    {
        /// <summary>
        /// Expected list entries, compared exactly and in order, so the attribute quoting and the
        /// self-closing form must match each list entry.
        /// </summary>
        private static readonly string[] SampleStyles = { "<Style Name=\"title\" />", "<Style Name=\"p\" />", "<Style Name=\"note\" />" };

        /// <summary>
        /// There is no null check, so a URL that CreateEditor rejects fails with a
        /// NullReferenceException at Init.
        /// </summary>
        private static Editor OpenEditor(IUrl url)
        {
            var editor = CatapultDitaImportStylesEditor.CreateEditor(url);
            editor.Init();
            editor.Open(url);
            return editor;
        }
        /// <summary>
        /// Single() fails if the form holds no ListBox or more than one, and Cast&lt;string&gt;
        /// needs every entry to be a string.
        /// </summary>
        private static string[] Styles(Editor editor)
        {
            return editor.Controls.OfType<ListBox>().Single().Items.Cast<string>().ToArray();
        }
        /// <summary>
        /// Disabled items are put in parentheses, and separators have empty text, so they show as
        /// empty fields, as in "(Undo), (Redo), , (Cut)".
        /// </summary>
        private static string Items(ToolStripItemCollection items)
        {
            return string.Join(", ", items.Cast<ToolStripItem>().Select(i => i.Enabled ? i.Text : "(" + i.Text + ")"));
        }
        /// <summary>
        /// The exact type test is needed because MenuStrip and StatusStrip derive from ToolStrip,
        /// so OfType&lt;ToolStrip&gt; alone would match all three strips and Single would throw.
        /// </summary>
        private static ToolStrip Toolbar(Editor editor)
        {
            return editor.Controls.OfType<ToolStrip>().Single(s => s.GetType() == typeof(ToolStrip));
        }
        /// <summary>
        /// The project argument is null here, and Load copies the first ImportStyles element in the
        /// file into a document of its own.
        /// </summary>
        private static CatapultImportDitaFile LoadSample()
        {
            var dita = new CatapultImportDitaFile(null);
            dita.Load(new Url("Sample.flimpdita"));
            return dita;
        }

        [Fact]
        public void CreateEditorFindsDitaImportFilesOnly()
        {
            // The upper-case extension checks that the match ignores case.
            var editor = CatapultDitaImportStylesEditor.CreateEditor(new Url("Sample.FLIMPDITA"));
            Assert.IsType<CatapultDitaImportStylesEditor>(editor);
            // OpenAs takes precedence over the file's extension in both directions: an .xml file
            // opened as .flimpdita gets an editor, while a .flimpdita file forced to .flsty gets
            // none.
            Assert.NotNull(CatapultDitaImportStylesEditor.CreateEditor(new Url("Styles.xml") { OpenAs = ".flimpdita" }));
            Assert.Null(CatapultDitaImportStylesEditor.CreateEditor(new Url("Sample.flimpdita") { OpenAs = ".flsty" }));
            Assert.Null(CatapultDitaImportStylesEditor.CreateEditor(new Url("Notes.txt")));
            // Opens must accept null as well as the editor's own extension.
            Assert.True(editor.Opens(null) && editor.Opens(".flimpdita"));
            Assert.False(editor.Opens(".txt"));
        }

        [Fact]
        public void OpenListsTheStylesOfTheFileOrOfTheHandedOverOne()
        {
            Assert.Equal(SampleStyles, Styles(OpenEditor(new Url("Sample.flimpdita"))));
            // A Tag holding an already loaded import file must give the same list as reading
            // Sample.flimpdita from disk.
            Assert.Equal(SampleStyles, Styles(OpenEditor(new Url("Unsaved.flimpdita") { Tag = LoadSample() })));
        }

        [Fact]
        public void ExportedStylesOpenAsTheSameStyles()
        {
            // The name is fixed, so each run overwrites the file left by the run before.
            var path = Path.Combine(Path.GetTempPath(), "Exported.flstydita");
            XmlDocumentWrapper.SaveAsXhtml(LoadSample().ImportStyles.XmlDocument, new Url(path));
            Assert.Equal(SampleStyles, Styles(OpenEditor(new Url(path) { OpenAs = ".flimpdita" })));
        }

        [Fact]
        public void DialogBuildsItsMenusTogglesItsBarsAndClosesWithOk()
        {
            var editor = OpenEditor(new Url("Sample.flimpdita"));
            string[] menus = null;
            string toolbar = null;
            var barsShown = true;
            // The checks run in Shown because OnLoad builds the strips only when the dialog loads.
            // The last click, on File item 3 (OK), sets DialogResult so that ShowDialog returns.
            // If that click did not close the dialog, the test would block.
            editor.Shown += delegate
            {
                menus = editor.MainMenuStrip.Items.Cast<ToolStripMenuItem>().Select(m => m.Text + ": " + Items(m.DropDownItems)).ToArray();
                toolbar = Items(Toolbar(editor).Items);
                // Index 2 is View, since BuildMainMenu adds the File, Edit and View menus in that
                // order.
                var view = (ToolStripMenuItem)editor.MainMenuStrip.Items[2];
                ((ToolStripMenuItem)view.DropDownItems[0]).DropDownItems[0].PerformClick();
                // View holds Toolbars, then a separator, then Status Bar, so index 2 toggles the
                // status strip through OnCommand.
                view.DropDownItems[2].PerformClick();
                // The Standard toolbar item was unchecked just before, so both bars should now be
                // hidden and this stays false.
                barsShown = Toolbar(editor).Visible || editor.Controls.OfType<StatusStrip>().Single().Visible;
                ((ToolStripMenuItem)editor.MainMenuStrip.Items[0]).DropDownItems[3].PerformClick();
            };
            Assert.Equal(DialogResult.OK, editor.ShowDialog());
            Assert.Equal(new[]
            {
                "&File: Import Styles..., Export Styles..., , OK, Cancel",
                "&Edit: (Undo), (Redo), , (Cut), (Copy), (Paste), (Delete), , (Select All)",
                "&View: Toolbars, , Status Bar"
            }, menus);
            // The toolbar shows the same disabled-in-parentheses and empty-separator pattern as
            // the menus.
            Assert.Equal("OK, Cancel, , Import Styles, Export Styles, , (Cut), (Copy), (Paste), (Delete)", toolbar);
            Assert.False(barsShown);
        }
    }
}
