using AtomPluginGUI.Program;

namespace AtomPluginGUI
{
	/// <summary>
	/// Этот класс хранит готовые заранее заготовленные наборы данных для упрощения выбора.
	/// </summary>
	internal class DataTypePreSet
	{
		#region Constants

		public const string CUSTOM_ID = "custom";

		#endregion


		#region Public members

		/// <summary>
		/// Идентификатор набора.
		/// </summary>
		public string ID;

		/// <summary>
		/// Отображаемая пользователю строка
		/// </summary>
		public string Name;

		/// <summary>
		/// Список данных.
		/// </summary>
		public DataType[] DataList;

		#endregion


		#region Service members

		/// <summary>
		/// Коструктор с инициализацией свойств.
		/// </summary>
		public DataTypePreSet(string id, string name, DataType[] data_list)
		{
			ID = id;
			Name = name;
			DataList = data_list;
		}

		/// <summary>
		/// Для использования с комбобоксом.
		/// </summary>
		public string ComboBoxDisplayMember
		{
			get { return Name; }
		}

		/// <summary>
		/// Для использования с комбобоксом.
		/// </summary>
		public string ComboBoxValueMember
		{
			get { return ID; }
		}

		/// <summary>
		/// Является ли пользовательским (т.е. система не должна определять какую из готовых заготовок выбирать автоматически).
		/// </summary>
		public bool IsCustom
		{
			get { return (string.Equals(ID, CUSTOM_ID)); }
		}

		#endregion
	}
}
