/*
 * Empty class with nothing but a default constructor.
 */
namespace IxroZa
{
	class PlacesCustom
	{
		public PlacesCustom()
		{
		}
	}
}
