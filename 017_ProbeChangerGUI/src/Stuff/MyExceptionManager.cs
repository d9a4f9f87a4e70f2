/*
 * Shows exceptions to the user in Russian-language message boxes. Unhandled exceptions from the UI
 * thread or the application domain get a full internal-error report. Expected exceptions get only
 * their message. The instance handlers match the exact event delegate signatures. The static
 * overloads take plain EventArgs and cast them back to the specific argument type.
 */
using System;
using System.Threading;
using System.Windows.Forms;





namespace Stuff
{
    public class MyExceptionManager
    {
        public void OnThreadException(object sender, ThreadExceptionEventArgs e)
        {
            ExceptionShowInternalError(e.Exception);
        }


        public void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            ExceptionShowInternalError((Exception)e.ExceptionObject);
        }


        // The same handlers for callers that hand them over without an instance
        // (Application.ThreadException += MyExceptionManager.OnThreadException).
        public static void OnThreadException(object sender, EventArgs e)
        {
            // The cast throws InvalidCastException when e is not a ThreadExceptionEventArgs.
            ExceptionShowInternalError(((ThreadExceptionEventArgs)e).Exception);
        }


        public static void OnUnhandledException(object sender, EventArgs e)
        {
            // Here both e and its ExceptionObject are cast, so each must have the expected type.
            ExceptionShowInternalError((Exception)((UnhandledExceptionEventArgs)e).ExceptionObject);
        }


        /// <summary>
        /// The report joins the message, the exception type and the stack trace, and tells the user
        /// to save data and close the application.
        /// </summary>
        public static void ExceptionShowInternalError(Exception ex)
        {
            MessageBox.Show("Произошла внутренняя ошибка!\n\n" +
                            "Как можно скорее сохраните необходимые данные и закройте приложение.\n\n" +
                            "Сообщение:\n" + ex.Message + "\n\n\n" + "Тип ошибки: " + ex.GetType() + "\n" +
                            "Стек:\n" + ex.StackTrace,
                            "Обработка ошибок",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
        }


        /// <summary>
        /// Shows only ex.Message, with no type or stack trace.
        /// </summary>
        public static void ExceptionShowMessage(Exception ex)
        {
            MessageBox.Show(ex.Message,
                            "Исключительная ситуация",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
