namespace PriteVik
{
    public partial class ViewGrid
    {
        /// <summary>Folder, under the current one, where the files of the rows are downloaded (as BaseEntityFiles does).</summary>
        const string AppendFilePath = @"\PSGTMP\";
    }
}
