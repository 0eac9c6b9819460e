using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace GarreNia.Tests
{
    // The user's answer to the modal windows a job opens on the way (message boxes, font and colour dialogs): each one
    // that shows is handed to record, then closed. Disposing the returned timer stops it.
    static class ModalForms
    {
        public static Timer CloseAsTheyShow(Action<Form> record = null)
        {
            var closer = new Timer { Interval = 200 };
            closer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                {
                    if (record != null) record(f);
                    f.Close();
                }
            };
            closer.Start();
            return closer;
        }

        // A message box's text (Mono keeps it in msgbox_text); another window's title.
        public static string Text(Form f)
        {
            FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return text == null ? f.Text : (string)text.GetValue(f);
        }
    }
}
