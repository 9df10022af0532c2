using System.Data;

namespace PriteVik
{
	/// <summary>
	/// An interface cannot fix the call order; BranerexContext supplies the settings the other
	/// methods use.
	/// </summary>
	public interface IBranerex 
	{
        void BranerexContext(IContext context); // контекст списка
        void BranerexShow(); // показать список
        void BranerexBinding(); // связать список 
        void BranerexData(DataTable dt); // задать таблицу
        void BranerexView(); // изменить длину списка как в заказах
    }
}
