// Stand-in for the Windows API Code Pack's CommonOpenFileDialog: it hands the choice to the
// framework's own folder browser (or file dialog), with only the members the installer calls.
using System.Windows.Forms;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    public enum CommonFileDialogResult
    {
        None,
        Ok,
        Cancel
    }

    public class CommonOpenFileDialog
    {
        public bool IsFolderPicker { get; set; }
        public string InitialDirectory { get; set; }
        public string FileName { get; private set; }

        public CommonFileDialogResult ShowDialog()
        {
            if (IsFolderPicker)
            {
                using (var dialog = new FolderBrowserDialog { SelectedPath = InitialDirectory })
                {
                    return Result(dialog.ShowDialog(), dialog.SelectedPath);
                }
            }

            using (var fileDialog = new OpenFileDialog { InitialDirectory = InitialDirectory })
            {
                return Result(fileDialog.ShowDialog(), fileDialog.FileName);
            }
        }

        private CommonFileDialogResult Result(DialogResult result, string fileName)
        {
            if (result != DialogResult.OK)
            {
                return CommonFileDialogResult.Cancel;
            }
            FileName = fileName;
            return CommonFileDialogResult.Ok;
        }
    }
}
