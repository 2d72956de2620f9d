namespace ValdaLor.Classes
{
    /// <summary>
    /// نوع دستگاه کارتخوان (فهرست Pos.PosDeviceList)
    /// </summary>
    public class PosDevice : Entity
    {
        /// <summary>
        /// Id and name go straight to the Entity base; this class adds no state.
        /// </summary>
        public PosDevice(int id, string name)
            : base(id, name)
        {
        }
    }
}
