// Stand-ins for namespaces the program only names in `using` lines (no member of them is used; one
// internal class each, so that the namespace exists in this assembly): SQL Server
// Management Objects, XEvent.Linq, SqlLocalDb, Metafile.Controls, Google APIs (Drive v3), WPF's System.Windows.Documents.
// Also System.Windows.MessageBox (WPF, whose PresentationFramework Mono lacks) handed on to the Windows Forms message box.
namespace Microsoft.SqlServer.Management.Smo { internal static class ImportOnly { } }
namespace Microsoft.SqlServer.Management.Smo.Wmi { internal static class ImportOnly { } }
namespace Microsoft.SqlServer.Management.Common { internal static class ImportOnly { } }
namespace Microsoft.SqlServer.XEvent.Linq { internal static class ImportOnly { } }
namespace System.Data.SqlLocalDb { internal static class ImportOnly { } }
namespace Metafile.Controls { internal static class ImportOnly { } }
namespace Google.Apis.Auth.OAuth2 { internal static class ImportOnly { } }
namespace Google.Apis.Services { internal static class ImportOnly { } }
namespace Google.Apis.Util.Store { internal static class ImportOnly { } }
namespace Google.Apis.Download { internal static class ImportOnly { } }
namespace Google.Apis.Drive.v3.Data { internal static class ImportOnly { } }
namespace Google.Apis.Drive.v3 { public sealed class DriveService { private DriveService() { } } public sealed class FilesResource { private FilesResource() { } } }
namespace Google.Apis.Requests { public sealed class BatchRequest { private BatchRequest() { } } }
namespace System.Windows.Documents { internal static class ImportOnly { } }
namespace System.Windows
{
    public enum MessageBoxResult { None = 0, OK = 1, Cancel = 2, Yes = 6, No = 7 }

    public static class MessageBox
    {
        public static MessageBoxResult Show(string messageBoxText)
        {
            return (MessageBoxResult)(int)System.Windows.Forms.MessageBox.Show(messageBoxText);
        }
    }
}
