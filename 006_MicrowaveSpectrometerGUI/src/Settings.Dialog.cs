/*
 * Provides the main settings dialog. It keeps the Config passed to it and exposes Apply so the
 * caller can tell after closing whether to use the changes. OK or Enter copies the settings, sets
 * Apply and closes; Cancel or Escape closes with Apply false. Flicker is reduced with the
 * WS_EX_COMPOSITED style and with double buffering on the form and its top-level containers.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace MicrowaveSpectrometerGUI
{
    /// <summary>
    /// Форма для выбора основных настроек
    /// </summary>
    public partial class Settings : Form
    {
        #region Public Fields

        /// <summary>
        /// Конфигурация
        /// </summary>
        public Config Config
        {
            get
            {
                // This is the same object the constructor received.
                return _Config;
            }
        }

        /// <summary>
        /// Применять ли изменения
        /// </summary>
        public bool Apply
        {
            get
            {
                // Apply stays false until OK or Enter is used, so closing the window any other way
                // reports that nothing should be applied.
                return _Apply;
            }
        }

        #endregion Public Fields

        #region Private Fields

        /// <summary>
        /// Конфигурация
        /// </summary>
        private Config _Config;

        /// <summary>
        /// Применять ли, или закрыть окно без изменений
        /// </summary>
        private bool _Apply;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// Конструктор формы
        /// </summary>
        /// <param name="config">Конфигурация</param>
        public Settings(Config config)
        {
            InitializeComponent();

            // This must run after InitializeComponent, because it walks the controls that
            // InitializeComponent creates.
            this.FixControlFlickering();

            // The reference is stored as given, so changes made through it reach the caller's
            // Config.
            _Config = config;
        }

        #endregion Public Constructors

        #region Protected Properties

        /// <summary>
        /// Предотвращает мерцание
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;
                // The bitwise OR adds composited painting while keeping every extended style the
                // base class already set.
                createParams.ExStyle = createParams.ExStyle | 0x02000000; // WS_EX_COMPOSITED
                return createParams;
            }
        }

        #endregion Protected Properties

        #region Protected Methods

        /// <summary>
        /// Включает двойную буферизацию для формы и контейнеров верхнего уровня,
        /// чтобы устранить мерцание
        /// </summary>
        protected void FixControlFlickering()
        {
            // In a terminal server session the method returns early and leaves the buffering
            // settings untouched.
            if (SystemInformation.TerminalServerSession)
            {
                return;
            }

            this.DoubleBuffered = true;

            // Only direct children of the form are visited; nested containers such as tableButtons
            // inside tableMain are not reached.
            foreach (var c in this.Controls)
            {
                // The exact type is compared, so subclasses of these containers are skipped.
                if (  (c.GetType() == typeof(TableLayoutPanel))
                    ||(c.GetType() == typeof(FlowLayoutPanel))
                    ||(c.GetType() == typeof(System.Windows.Forms.Panel))
                    ||(c.GetType() == typeof(System.Windows.Forms.GroupBox))
                    ||(c.GetType() == typeof(System.Windows.Forms.SplitContainer))
                    ||(c.GetType() == typeof(System.Windows.Forms.DataGridView))
                    ||(c.GetType() == typeof(System.Windows.Forms.TabControl)) 
                    )
				{
                    // DoubleBuffered is protected on Control, so it is set through reflection with
                    // NonPublic and Instance binding.
                    typeof(Control).GetProperty(
                    "DoubleBuffered", System.Reflection.BindingFlags.NonPublic
                    | System.Reflection.BindingFlags.Instance
                    ).SetValue(c, true, null);
                }
            }
        }


        #endregion Protected Methods

        #region Private Methods

        /// <summary>
        /// Обработчик события нажатия кнопки OK
        /// </summary>
        /// <param name="sender">Отправитель</param>
        /// <param name="e">Аргументы события</param>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // The settings are copied before Apply is set and the form closes, so a caller that
            // sees Apply true finds the copied values in Config.
            _CopySettings();

            _Apply = true;
            Close();
        }

        /// <summary>
        /// Обработчик события нажатия кнопки Cancel
        /// </summary>
        /// <param name="sender">Отправитель</param>
        /// <param name="e">Аргументы события</param>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            _Apply = false;
            Close();
        }

        /// <summary>
        /// Копирует выбранные данные в конфигурацию
        /// </summary>
        private void _CopySettings()
        {
        }

        /// <summary>
        /// Округление до Int32
        /// </summary>
        /// <param name="val">С плавающей запятой</param>
        /// <returns>Целочисленное</returns>
        private int DecimalToInt(decimal val)
        {
            // Math.Round uses banker's rounding by default, so 2.5 gives 2 and 3.5 gives 4;
            // Convert.ToInt32 throws OverflowException outside the Int32 range.
            return Convert.ToInt32(Math.Round(val));
        }

        /// <summary>
        /// Событие загрузки формы
        /// </summary>
        /// <param name="sender">Отправитель</param>
        /// <param name="e">Параметры события</param>
        private void Settings_Load(object sender, EventArgs e)
        {
            // In the designer the handler returns before doing any runtime work.
            if (this.DesignMode)
            {
                return;
            }
        }

        /// <summary>
        /// Обработчик нажатий клавиш, если фокус ввода не в NumericalUpDowns
        /// </summary>
        /// <param name="sender">Отправитель</param>
        /// <param name="e">Аргументы события</param>
        private void Control_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter behaves like the OK button: copy, set Apply, then close.
            if (e.KeyChar == '\r') // Enter
            {
                _CopySettings();
                _Apply = true;
                Close();
            }
            else if (e.KeyChar == (char) Keys.Escape) // Escape
            {
                // Escape behaves like the Cancel button.
                _Apply = false;
                Close();
            }
        }

        /// <summary>
        /// Обработчик нажатий клавиш на поле редактирования
        /// </summary>
        /// <param name="sender">Отправитель</param>
        /// <param name="e">Аргументы события</param>
        private void numericUpDown_CustomMode_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar.Equals('.') || e.KeyChar.Equals(','))
            {
                // Both '.' and ',' are replaced with the first character of the current culture's
                // decimal separator; for example, under a culture that uses ',' a typed '.'
                // becomes ','.
                e.KeyChar = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToCharArray()[0];
            }
        }

        #endregion Private Methods
    }
}
