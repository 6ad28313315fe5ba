/*
 * Supplies only the localized menu title and tooltip for exporting styles. The DITA import styles
 * editor recognizes this command by its type and runs the save dialog itself.
 */
using TELTATRO.AppKit;
using TELTATRO.CatapultProjectKit;
using TELTATRO.CoreKit;
using TELTATRO.XmlStylesEditorKit;
using System.Windows.Forms;
using TELTATRO.XmlStylesKit;
using TELTATRO.XmlKit;

namespace TELTATRO.CatapultDitaImportStylesEditorKit
{
    public class FileDialogExportStylesCommand : Command
    {
        public override string MenuTitle
        {
            get { return StringLookup.Get(3, "Export Styles..."); }
        }
        public override string ToolTipText
        {
            get { return StringLookup.Get(4, "Export Styles"); }
        }
    }
}
