using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Sarah
{
    /// <summary>What the dialogs share: their size from the caller's, and their working copies.</summary>
    internal static class Dialogs
    {
        /// <summary>A deep copy through the XML the data files are kept in.</summary>
        internal static T Clone<T>(T tValue)
        {
            XmlSerializer xsSerializer = new XmlSerializer(typeof(T));
            StringWriter swWriter = new StringWriter();
            xsSerializer.Serialize(swWriter, tValue);
            return (T)xsSerializer.Deserialize(new StringReader(swWriter.ToString()));
        }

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
