/*
 * Supplies only the localized menu title and tooltip for importing styles. The DITA import styles
 * editor recognizes this command by its type, warns the user and opens the chosen file.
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
    public class FileDialogImportStylesCommand : Command
    {
        public override string MenuTitle
        {
            get { return StringLookup.Get(1, "Import Styles..."); }
        }
        public override string ToolTipText
        {
            get { return StringLookup.Get(2, "Import Styles"); }
        }
    }
}
