using System.Windows.Forms;
using System.Data;

namespace PriteVik
{
    /// <summary>
    /// Values start at 1, so an unset int of 0 matches no component type.
    /// </summary>
    public struct ControlsType // тип используемых компонентов
    {
        public const int WinFormsStandard = 1; // стандартные компоненты форм Windows Forms
        public const int WinFormsDevexpress = 2; // компоненты Devexpress для работы с Windows Forms
        public const int WPFDevexpress = 3; // компоненты Devexpress для работы с WPF 
    }   

    public interface IContext
	{// контекст выбора элемента из классификатоора
       bool BranerexLookupDatabase { get; set; } //выбираем из классификатора(БД) если "???"
       bool BranerexHasAttachement { get; set; } //есть приложения
       bool BranerexHasFiles { get; set; } //есть файлы
       bool BranerexHasExport { get; set; } //есть экспорт
       /// <summary>
       /// Only 0, 1 and 2 are described; the int property itself accepts any value.
       /// </summary>
       int BranerexFiltersType { get; set; } // вид фильтров(0 - нет, 1 - быстрые, 2 - полные)
       /// <summary>
       /// Only 0 and 1 are described, and other values are not rejected here.
       /// </summary>
       int BranerexFiltersDock { get; set; } // положение фильтров(0 - снизу, 1 - справа)
       string BranerexFieldKey { set; get; } //выходное значение - код
       string BranerexFieldDisplay { set; get; } //выходное значение - отображение
       /// <summary>
       /// This is a free string, so a command is recognised only by exact spelling, as with
       /// "SelectTreeRoot".
       /// </summary>
       string BranerexCommand { get; set; } //команда для использования различных алгоритмов:  "SelectTreeRoot" - выбор корня дерева
       string BranerexServerTableName { set; get; } //имя таблица сервера
       string BranerexParentID { get; set; } //ParentID для входа в "корень"  дерева
       string BranerexColumnSort { set; get; } //сортировка
       /// <summary>
       /// The Windows Forms SortOrder enum also has None besides Ascending and Descending.
       /// </summary>
       SortOrder BranerexSortOrder { set; get; } // направление сортировки
       DataTable BranerexTableClient { set; get; } // таблица клиента
       DataTable BranerexTableList { set; get; } // таблица списка
       DataTable BranerexTableListFilter { set; get; } // таблица списка фильтра
       string BranerexChildTableName { set; get; } //имя таблицы сервера для дочерних документов для показа приложений
       string BranerexChildFieldID { set; get; } // ключ для дочерней таблицы для связи с записями таблицы консультантов
       string BranerexChildFileName { set; get; } // имя файла сервера 
       string BranerexTypeFieldName { set; get; } //поле TypeOfField для блокировки записей источника
       string BranerexFieldDisplayIntl { set; get; } //выходное значение для мультиязычного отображения
       string BranerexAddParentCaption { set; get; } //имя папки для добавления
       string BranerexAddChildCaption { set; get; } //имя документа для добавления
       ImageList BranerexImageList { set; get; } // изображения для списка
       bool BranerexSingleEntity { set; get; } //  единичное или множественное добавление
       bool BranerexEditorInView { set; get; } // редактор формы на форме просмотра
		bool LibraryChildEntity { set; get; } // добавление из репозитория
       /// <summary>
       /// Only 0 and 1 are described for the int.
       /// </summary>
       int BranerexSaveType { set; get; } // окончание редактирования(0 - записать и остаться 1 - записать и выйти )

	}
}
