/*
 * Turns exceptions into modal error boxes. The two instance handlers match
 * Application.ThreadException and AppDomain.UnhandledException and both show the detailed
 * internal-error box. ExceptionShowMessage shows only the message text.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace SpectrumExportGUI.Stuff
{
    // Класс, реализующий перехват исключений
    public class MyExceptionManager
    {
        public void OnThreadException(object sender, ThreadExceptionEventArgs e)
        {
            ExceptionShowInternalError(e.Exception);
        }

        public void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject is typed as object, hence the cast to Exception.
            ExceptionShowInternalError((Exception)(e.ExceptionObject));
        }

        public static void ExceptionShowInternalError(Exception ex)
        {
            // Message text, exception type and stack trace all go into one dialog, which blocks
            // until the user presses OK.
            MessageBox.Show(
                "Произошла внутренняя ошибка!\n\nКак можно скорее сохраните необходимые данные и закройте приложение." +
                "\n\nСообщение:\n" + ex.Message +
                "\n\n\nТип ошибки: " + ex.GetType().ToString() +
                "\nСтек:\n" + ex.StackTrace,
                "Обработка ошибок",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ExceptionShowMessage(Exception ex)
        {
            MessageBox.Show(ex.Message, "Управление Лазером", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
