namespace PriteVik
{
    /// <summary>
    /// The value of each constant is its own identifier, so renaming one means changing both.
    /// </summary>
    public struct BranerexColumn // наименования колонокалонок 
    {
        public const string Attach = "Attach"; // наименование колонки приложений
        public const string AccessID = "AccessID"; //AccessID - доступ
        public const string AttachFile= "AttachFile"; // полное имя файла
        public const string AttachPath= "AttachPath"; // путь вложения
        public const string AttachFolderID = "AttachFolderID"; // ID папки вложения
        public const string EntityID = "EntityID"; // ID (колонка фильтра) в дереве
    }
}
