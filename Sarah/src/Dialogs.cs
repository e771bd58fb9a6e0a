using System.Windows.Forms;

namespace Sarah
{
    /// <summary>The size of a dialog from its caller's, with the borders Bubo's windows use.</summary>
    internal static class Dialogs
    {
        private static int Border(double dMultiplier)
        {
            return (int)(dMultiplier * 30);
        }

        internal static void Resize(Form fDialog, int iWidth, int iHeight)
        {
            fDialog.Width = iWidth > Border(6) ? iWidth - Border(3) : Border(2);
            fDialog.Height = iHeight > Border(3) ? iHeight - Border(2) : Border(1);
        }
    }
}
