/*
 * Car table rows giving each car's name and icon sprite name by id.
 */
namespace Ppt
{
    public class CarData : TableData<CarData>
    {
        public string GetName(string id)
        {
            return Get(id, "name");
        }

        public string GetIcon(int id)
        {
            return Get(id, "icon");
        }
    }
}
