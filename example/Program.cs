// The start: does the host application's part.
using System;
using TELTATRO.CatapultDitaImportStylesEditorKit;
using TELTATRO.CoreKit;

namespace TELTATRO.Example
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            // args[0] is required, so running without an argument throws before any editor is
            // made.
            var url = new Url(args[0]);
            var editor = CatapultDitaImportStylesEditor.CreateEditor(url);
            // A null editor means no editor accepts this URL, and the exit code is then 1.
            if (editor == null)
            {
                Console.Error.WriteLine("No editor opens " + args[0]);
                return 1;
            }
            editor.Init();
            editor.Open(url);
            // Prints the DialogResult once the modal dialog closes, for example OK or Cancel.
            Console.WriteLine(editor.ShowDialog());
            return 0;
        }
    }
}
