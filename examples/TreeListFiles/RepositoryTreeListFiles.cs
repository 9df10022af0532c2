// Example module: the repository's files in the framework's ViewTreeListFiles (files dropped or pasted on a folder are uploaded).
using PriteVik;

namespace Examples
{
    [ViewClass]
    public class RepositoryTreeListFiles : ViewTreeListFiles
    {
        public RepositoryTreeListFiles()
        {
        }

        public RepositoryTreeListFiles(bool bView)
            : base(bView)
        {
        }
    }
}
