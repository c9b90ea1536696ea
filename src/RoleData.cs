namespace Ppt
{
    public class RoleData : TableData<RoleData>
    {
        public string GetDesc(int id)
        {
            return Get(id, "desc");
        }

        /// <summary>
        /// Unlock type: "1" coins, "2" gems, "3" a video, "4" sign-in.
        /// </summary>
        public string GetType(int id)
        {
            return Get(id, "type");
        }

        public decimal GetNum(int id)
        {
            return decimal.Parse(Get(id, "num"));
        }
    }
}
