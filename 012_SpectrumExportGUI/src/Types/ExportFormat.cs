namespace SpectrumExportGUI.Types
{
    // Формат выгрузки спектра. Каждое значение - порядковый номер пункта в
    // выпадашке выбора формата выгрузки на ленте плагина. Индекс считать с 1
    public enum ExportFormat
    {
        // Это по умолчанию - выгрузка не включена
        None = 0,
        StandardTextTables = 1,
        AppolickiyDat = 2,
        Absorption = 3
    }
}
