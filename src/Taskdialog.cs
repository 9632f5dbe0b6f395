/*
 * Shows a Windows Forms task dialog with one page: the product name as its caption, the given
 * heading, text, icon and buttons, centred on the owner. It returns the button that closed it.
 */
using System.Windows.Forms;

namespace PDFMover
{
    /// <summary>
    /// Task dialogs of the main window.
    /// </summary>
    internal static class Taskdialog
    {
        /// <returns>the button that closed the dialog</returns>
        internal static TaskDialogButton ShowTaskDialog(IWin32Window owner, string heading, string text, TaskDialogIcon icon, params TaskDialogButton[] buttons)
        {
            TaskDialogPage page = new()
            {
                Caption = Application.ProductName,
                Heading = heading,
                Text = text,
                Icon = icon,
                AllowCancel = true,
            };
            foreach (TaskDialogButton button in buttons) page.Buttons.Add(button);
            return TaskDialog.ShowDialog(owner, page, TaskDialogStartupLocation.CenterOwner);
        }
    }
}
